/*
 * Starts the event stream with a parameterless command, and InternalRequest is overridden to true.
 * The generic reply for startevents at index 0 completes the exchange, and its error code becomes
 * a basic result, with zero meaning success.
 */
using System.Collections.Generic;
using IIpInterfaceProxy.IpProxyResponse;
using IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.IpProxyRequest
{
    public class IpProxyRequestStartEvents : IpProxyRequest
    {
        public IpProxyRequestStartEvents()
        {
        }

        public override bool InternalRequest { get { return true; } }

        public override void ValidateReceivedMessage(NhcMessage message, int validMessageIndex, out bool valid,
            out bool complete)
        {
            // Because the generic reply type serves several commands, the Command text must equal
            // startevents; a settime reply is not accepted here.
            valid = (message is NhcCommandResponseRegular) &&
                    ((message as NhcCommandResponseRegular).Command == "startevents" && validMessageIndex == 0);
            complete = valid;
        }

        public override IpProxyResponse.IpProxyResponse ConstructResponse(
            List<NhcMessage> responseMessages)
        {
            if (responseMessages == null || responseMessages.Count != 1)
            {
                return null;
            }

            IpProxyResponse.IpProxyResponse response = null;

            var resp = responseMessages[0] as NhcCommandResponseRegular;
            if (resp != null)
            {
                // A zero code is reported as success; any non-zero code is passed through as
                // failure.
                response = new IpProxyResponseBasic(resp.Data.Error == 0, resp.Data.Error);
            }

            return response;
        }

        public override string ToJSONString()
        {
            var request = new NhcCommandRequestStartEvents();
            return request.ToJSON();
        }
    }
}
