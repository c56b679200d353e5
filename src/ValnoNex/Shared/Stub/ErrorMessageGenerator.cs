/*
 * Produces the replies a controller would give when communication with it fails, through the same
 * visitor double dispatch as ResponseGenerator but with no model behind it. Each request type
 * still gets a reply of its normal type, so callers follow their usual response path. Reads,
 * however, come back empty or as errors, event session and time requests report
 * TooManyEventSessions, and updates are acknowledged as failed.
 */
using System;
using System.Collections.Generic;
using IIpInterfaceProxy.NhcMessages;
using IIpInterfaceProxy.NhcMessages.Enums;
using ValnoNex.Shared.IIpInterfaceProxy.NhcMessages;

namespace ValnoNex.Shared.Stub
{
    /// <summary>
    /// Bij communicatieproblemen met de controller (TimeOut veroorzaakt door Xbee/RS232 hardwareproblemen)
    /// </summary>
    public class ErrorMessageGenerator : INhcCommandRequestVisitor
    {
        /// <summary>
        /// Replaced by a fresh list at the start of each GenerateErrorMessages call and null before
        /// the first one, so the Visit methods only work when reached through that method.
        /// </summary>
        private List<NhcMessage> _responses;

        public List<NhcMessage> GenerateErrorMessages(NhcCommandRequest request)
        {
            // The request calls back into the Visit overload for its type, which appends to this
            // fresh list.
            _responses = new List<NhcMessage>();
            request.AcceptVisitor(this);
            return _responses;
        }

        public void Visit(NhcCommandRequestGetEnergyData command)
        {
            // Listing requests get their normal reply type with empty data, the same as
            // ResponseGenerator gives.
            var data = new NhcCommandResponseGetEnergyData()
            {
                Data = new int[]{},
            };

            _responses.Add(data);
        }

        public void Visit(NhcCommandRequestListActions command)
        {
            var data = new NhcCommandResponseListActionsData[]
            {
            };

            var response = new NhcCommandResponseListActions()
            {
                Data = data,
            };

            _responses.Add(response);
        }

        public void Visit(NhcCommandRequestListEnergyChannels command)
        {
            var data = new NhcCommandResponseListEnergyChannelsDataElement[]
            {
            };

            var response = new NhcCommandResponseListEnergyChannels()
            {
                Data = data,
            };

            _responses.Add(response);
        }

        public void Visit(NhcCommandRequestReadName command)
        {
            // Unlike ResponseGenerator, no lookup happens: every name read gets the
            // NoValidResultYet error, echoing the request's command.
            var dataReadNameError = new NhcCommandResponseErrorData()
                {
                Error = (uint) ErrorType.NoValidResultYet,
                };
            var errorResponse = new NhcCommandResponseReadNameError()
            {
                Command = command.Command,
                Data = dataReadNameError,
            };
            _responses.Add(errorResponse);
        }

        public void Visit(NhcCommandRequestReadUserData command)
        {
            // Only the data event is sent here, with no leading bare reply as in
            // ResponseGenerator; it reports length 0 and an empty value for the requested id.
            var data = new NhcEventResponseReadUserDataData()
                {
                Id = command.Id,
                Length = 0,
                Value = new uint[] {},
                };
            var response = new NhcEventResponseReadUserData()
            {
                Data = data,
            };
            _responses.Add(response);
        }

        public void Visit(NhcCommandRequestStartEvents command)
        {
            // Event sessions are refused with TooManyEventSessions instead of NoError.
            var data = new NhcCommandResponseErrorData()
                {
                Error = (uint) ErrorType.TooManyEventSessions,
                };
            var response = new NhcCommandResponseStartEvents()
            {
                Data = data,
            };
            _responses.Add(response);
        }

        public void Visit(NhcCommandRequestUpdateName command)
        {
            // Res 1 marks the name update as failed; nothing is stored.
            var ack = new NhcEventResponseAckData()
            {
                Res = 1/*NOk*/,
            };
            var response = new NhcEventResponseAck()
            {
                Data = ack,
            };
            _responses.Add(response);
        }

        public void Visit(NhcCommandRequestUpdateUserData command)
        {
            // The bare reply still comes first, matching ResponseGenerator's order, followed by an
            // ack with Res 1 for a failed write.
            _responses.Add(
                new NhcCommandResponseBare
                    {
                        Command = command.Command,
                    });

            var ack = new NhcEventResponseAckData()
                {
                    Res = 1 /*NOk*/,
                };
            var response = new NhcEventResponseAck()
                {
                    Data = ack
                };
            _responses.Add(response);
        }

        public void Visit(NhcCommandRequestUserDataConfig command)
        {
            // An empty configuration of size 0 with no words, stamped with the current local time
            // as year, month and day, an underscore, then hours, minutes and seconds.
            var data = new NhcCommandResponseUserDataConfigData()
                {
                Date = DateTime.Now.ToString("yyyyMMdd_HHmmss"),
                Size = 0,
                Bytes = new uint[] {},
                };
            var response = new NhcCommandResponseUserDataConfig()
            {
                Data = data,
            };
            _responses.Add(response);
        }

        public void Visit(NhcCommandRequestSystemInfo command)
        {
            // The same fixed values as ResponseGenerator's system info reply, except that API
            // reports 1.18.
            var sysInfo = new NhcCommandResponseSystemInfoData()
            {
                Language = "NL",
                Currency = "EUR",
                SWVersion = "1.7.0.30603",
                API = "1.18",
                Time = "20131115114325",
                Units = 0,
                LastConfigDate = "20131115091237",
                LastEnegeryEraseDate = "20000101000001",
                TimeZoneOffset = 3600,
                DSTOffset = 0,
            };

            var response = new NhcCommandResponseSystemInfo()
            {
                Data = sysInfo,
            };            

            _responses.Add(response);
        }

        public void Visit(NhcCommandRequestSetTime command)
        {
            // Setting the time is refused with TooManyEventSessions, the same code used for event
            // sessions.
            var data = new NhcCommandResponseErrorData()
                {
                Error = (uint) ErrorType.TooManyEventSessions,
                };
            var response = new NhcCommandResponseSetTime()
            {
                Data = data,
            };
            _responses.Add(response);
        }

        public void Visit(NhcCommandRequestGetEnergyTariffData command)
        {
            // Tariff data is reported as an empty array.
            var response = new NhcCommandResponseGetEnergyTariffData()
            {
                Data = new string[0],
            };
            _responses.Add(response);
        }

        /// <summary>
        /// The energy channel and tariff write requests below all get an error reply (code 1, NOk),
        /// both here and in ResponseGenerator.
        /// </summary>
        public void Visit(NhcCommandRequestClearEnergyChannelData command)
        {
            var ack = new NhcCommandResponseErrorData()
            {
                Error = 1/*NOk*/,
            };
            var response = new NhcCommandResponseClearEnergyChannelData()
            {
                Data = ack,
            };
            _responses.Add(response);
        }

        public void Visit(NhcCommandRequestWriteEnergyChannelData command)
        {
            var ack = new NhcCommandResponseErrorData()
            {
                Error = 1/*NOk*/,
            };
            var response = new NhcCommandResponseWriteEnergyChannelData()
            {
                Data = ack,
            };
            _responses.Add(response);
        }

        public void Visit(NhcCommandRequestWriteTariffData command)
        {
            var ack = new NhcCommandResponseErrorData()
            {
                Error = 1/*NOk*/,
            };
            var response = new NhcCommandResponseWriteTariffData()
            {
                Data = ack,
            };
            _responses.Add(response);
        }

        public void Visit(NhcCommandRequestResetTariffData command)
        {
            var ack = new NhcCommandResponseErrorData()
            {
                Error = 1/*NOk*/,
            };
            var response = new NhcCommandResponseResetTariffData()
            {
                Data = ack,
            };
            _responses.Add(response);
        }

        public void Visit(NhcCommandRequestCommitTariffData command)
        {
            var ack = new NhcCommandResponseErrorData()
            {
                Error = 1/*NOk*/,
            };
            var response = new NhcCommandResponseCommitTariffData()
            {
                Data = ack,
            };
            _responses.Add(response);
        }
    }
}
