/*
 * Builds the replies a simulated controller would send for each command request, using double
 * dispatch: GenerateResponses hands itself to the request, which calls back the matching Visit
 * overload, and that overload appends one or more messages to the current list. Reads and writes
 * of names, user data and the user data configuration go to the model factory, whose model is
 * loaded at construction. Energy and action listings come back empty, system info is fixed, and
 * energy channel or tariff writes are refused.
 */
using System.Collections.Generic;
using System.IO.Compression;
using Backbone.Utilities;
using IIpInterfaceProxy.NhcMessages;
using IIpInterfaceProxy.NhcMessages.Enums;
using ValnoNex.Shared.IIpInterfaceProxy.NhcMessages;

namespace Stub
{
    /// <summary>
    /// Een simulator voor het communiceren met de Elvinix controller Logiboxx II
    /// </summary>
    public class ResponseGenerator : INhcCommandRequestVisitor
    {
        /// <summary>
        /// Collects the replies for the request being handled; it is replaced at the start of each
        /// GenerateResponses call and is null before the first one, so calling a Visit method
        /// directly before that throws.
        /// </summary>
        private List<NhcMessage> _responses;
        private readonly ISimModelFactory _modelFactory;

        public ResponseGenerator(ISimModelFactory modelFactory)
        {
            _modelFactory = modelFactory;
            // Loads the model up front so the lookups in the Visit methods find it populated;
            // SimModelFactory skips the load when a model already exists.
            _modelFactory.CreateModel();
        }

        public List<NhcMessage> GenerateResponses(NhcCommandRequest request)
        {
            // A fresh list per call keeps a list returned earlier from gaining later replies;
            // since the list lives in a field, overlapping calls on one instance would share it.
            _responses = new List<NhcMessage>();
            request.AcceptVisitor(this);
            return _responses;
        }

        public void Visit(NhcCommandRequestGetEnergyData command)
        {
            // Energy data, action lists and energy channel lists are not simulated, so each of
            // these three requests gets its normal reply type with an empty data array.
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
            var name = _modelFactory.ReadName(command.Id);
            // A known id yields a name event carrying the id and name; an unknown id, signalled by
            // a null name, yields a read name error with NoValidResultYet that echoes the
            // request's command.
            if (name != null)
            {
                var data = new NhcEventResponseReadNameData()
                    {
                    Id = command.Id,
                    Name = name,
                    };
                var eventResponseReadName = new NhcEventResponseReadName()
                {
                    Data = data,
                };
                _responses.Add(eventResponseReadName);
            }
            else
            {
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
        }

        public void Visit(NhcCommandRequestReadUserData command)
        {
            // SimModelFactory returns an empty array for an unknown id, and that case is still
            // answered rather than treated as an error.
            var value = _modelFactory.ReadUserData(command.Id, command.Length);
            
            // The bare reply acknowledging the command is added before the data event, so
            // receivers see the acknowledgement first.
            var commandResponse = new NhcCommandResponseBare()
            {
                Command = command.Command
            };
            _responses.Add(commandResponse);

            // Length echoes the requested length only when some data came back: a request for 4
            // with a match reports 4, while an empty result reports 0 alongside the empty value.
            var data = new NhcEventResponseReadUserDataData()
                {
                Id = command.Id,
                Length = value.Length>0 ? command.Length : 0,
                Value = value,
                };
            var response = new NhcEventResponseReadUserData()
            {
                Data = data,
            };
            _responses.Add(response);
        }

        public void Visit(NhcCommandRequestStartEvents command)
        {
            // Event sessions are granted with NoError; no session state is kept.
            var data = new NhcCommandResponseErrorData()
                {
                Error = (uint) ErrorType.NoError,
                };
            var response = new NhcCommandResponseStartEvents()
            {
                Data = data,
            };
            _responses.Add(response);
        }

        public void Visit(NhcCommandRequestUpdateName command)
        {
            // UpdateName maps to a single ack event with no bare command reply, unlike
            // UpdateUserData below; Res is 0 on success and 1 on failure.
            var changeResult = _modelFactory.UpdateName(command.Id, command.Name);
            var ack = new NhcEventResponseAckData()
                {
                Res = (uint)(changeResult ? 0 /*OK*/: 1/*NOk*/),
                };
            var response = new NhcEventResponseAck()
            {
                Data = ack,
            };
            _responses.Add(response);
        }

        public void Visit(NhcCommandRequestUpdateUserData command)
        {
            var changeResult = _modelFactory.UpdateUserData(command.Id, command.Length, command.Value);

            // As in the read, the bare reply echoing the command goes first, then the ack event
            // with Res 0 when the model accepted the write and 1 when it did not.
            _responses.Add(
                new NhcCommandResponseBare
                    {
                        Command = command.Command,
                    });

            var ack = new NhcEventResponseAckData()
                {
                    Res = (uint) (changeResult ? 0 /*OK*/ : 1 /*NOk*/),
                };
            var response = new NhcEventResponseAck()
                {
                    Data = ack
                };
            _responses.Add(response);
        }

        public void Visit(NhcCommandRequestUserDataConfig command)
        {
            // The configuration payload, including its compressed words and byte size, is built
            // entirely by the model factory.
            NhcCommandResponseUserDataConfigData userDataConfig = _modelFactory.GetUserDataConfig();
            var response = new NhcCommandResponseUserDataConfig()
            {
                Data = userDataConfig,
            };
            _responses.Add(response);
        }

        public void Visit(NhcCommandRequestSystemInfo command)
        {
            // Every field is a fixed value, so repeated requests get identical answers whatever
            // the real time or settings.
            var sysInfo = new NhcCommandResponseSystemInfoData()
            {
                Language = "NL",
                Currency = "EUR",
                SWVersion = "1.7.0.30603",
                API = "1.19",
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
            // The time is not stored; the request is only acknowledged with NoError.
            var data = new NhcCommandResponseErrorData()
                {
                Error = (uint) ErrorType.NoError,
                };
            var response = new NhcCommandResponseSetTime()
            {
                Data = data,
            };
            _responses.Add(response);
        }

        public void Visit(NhcCommandRequestGetEnergyTariffData command)
        {
            NhcCommandResponseGetEnergyTariffData response;
            // No tariff data is kept, so the reply carries an empty array.
            string[] resultSet = new string[]{};
            response = new NhcCommandResponseGetEnergyTariffData()
                    {
                    Data = resultSet,
                    };            
            
            _responses.Add(response);
        }

        public void Visit(NhcCommandRequestClearEnergyChannelData command)
        {
            // Clearing energy channel data, like the write and tariff requests that follow, is
            // refused with error code 1 and changes nothing.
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
