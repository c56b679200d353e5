/*
 * Simulator behaviour that answers requests like the normal response generator but, following a
 * shared configuration, can insert extra replies, swap the reply for error messages, and delay or
 * drop packets. The constructor starts with every fault switched off and hands the configuration
 * and the device tree to a stub UI on the UI thread. The settings can then be changed live while
 * HandleIncomingRequest reads them on each request.
 */
using System.Collections.Generic;
using System.Threading;
using IIpInterfaceProxy.DispatchAdapter;
using IIpInterfaceProxy.NhcMessages;
using ValnoNex.Shared.Stub;
using ValnoNex.Utilities.Logging;

namespace Stub
{
    public class BadWeatherBehaviour : AbstractStubBehaviourStrategy
    {
        private readonly BadWeatherConfiguration _configuration;
        private readonly ErrorMessageGenerator _errorMessageGenerator;

        public BadWeatherBehaviour(IDispatchOnUiThread dispatchAdapter, ISimModelFactory modelFactory, IStubHelperFactory stubHelperFactory)
            : base(modelFactory)
        {
            // All faults start disabled; the rates are percentages out of 100 and take effect only
            // once the matching switch is on.
            _configuration = new BadWeatherConfiguration
            {
                AccuteConnectionFailure = false,
                RandomConnectionFailure = false,
                RandomConnectionFailureRate = 20,
                RandomCommandFailure = false,
                RandomCommandFailureRate = 20,
                PacketDelay = false,
                MaxPacketDelayTimeInMs = 1000,
                InsertRandomReply = false,
                InsertRandomReplyRate = 20
            };

            List<IElvinixNode> treeViewModel = modelFactory.GetHierarchicalModel();

            // Runs on the UI thread. The UI gets this same configuration object, so its changes
            // apply to later requests; without a helper factory no UI is shown and faults stay
            // off.
            dispatchAdapter.Invoke(() =>
                                   {
                                       if (stubHelperFactory != null)
                                       {
                                           IStubHelper stubHelper = stubHelperFactory.CreateStubHelper();
                                           stubHelper.ShowStubUI(_configuration, treeViewModel);
                                       }
                                   });


            _errorMessageGenerator = new ErrorMessageGenerator();
        }

        public override void HandleIncomingRequest(NhcCommandRequest cmd)
        {
            var messages = new List<NhcMessage>();
            // An extra reply to a read-user-data request with Id 0 may be placed before the real
            // response. Each AddRandomReply call rolls separately, so zero, one or two extras can
            // appear.
            if (_configuration.AddRandomReply())
            {
                var readUserDataCommand = new NhcCommandRequestReadUserData
                {
                    Id = 0,
                    Length = 1
                };

                Log.WriteLog(LogMsgType.Debug, "[BADWEATHER] Inserting unknown command (before): {0}.", readUserDataCommand.ToJSON());

                messages.AddRange(_responseGenerator.GenerateResponses(readUserDataCommand));
            }

            if (!_configuration.CommandFailed())
            {
                messages.AddRange(_responseGenerator.GenerateResponses(cmd));
            }
            else
            {
                Log.WriteLog(LogMsgType.Debug, "[BADWEATHER] Sending error reply to command: {0}.", cmd.ToJSON());
                messages.AddRange(_errorMessageGenerator.GenerateErrorMessages(cmd));
            }

            if (_configuration.AddRandomReply())
            {
                var readUserDataCommand = new NhcCommandRequestReadUserData
                {
                    Id = 0,
                    Length = 1
                };

                Log.WriteLog(LogMsgType.Debug, "[BADWEATHER] Inserting unknown command (after): {0}.", readUserDataCommand.ToJSON());

                messages.AddRange(_responseGenerator.GenerateResponses(readUserDataCommand));
            }

            // Each message is rolled for dropping and delay separately, and Thread.Sleep blocks
            // the calling thread, so later messages of this request wait too. Example: with a 1000
            // ms maximum, each kept packet waits 0 to 999 ms.
            foreach (NhcMessage message in messages)
            {
                string json = message.ToJSON();

                if (!_configuration.DropPacket())
                {
                    int delay = _configuration.GetPacketDelay();

                    if (delay > 0)
                    {
                        Log.WriteLog(LogMsgType.Debug, "[BADWEATHER] Adding {0} ms delay to packet: {1}.", delay, json);
                        Thread.Sleep(delay);
                    }

                    OnIncomingRequestHandled(message);
                }
                else
                {
                    Log.WriteLog(LogMsgType.Debug, "[BADWEATHER] Dropping packet: {0}.", json);
                }
            }
        }
    }
}
