/*
 * Requests the list of actions with a parameterless command; the first action-list reply completes
 * the exchange, and its data becomes a successful result.
 */
using System.Collections.Generic;
using IIpInterfaceProxy.IpProxyResponse;
using IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.IpProxyRequest
{
    public class IpProxyRequestListActions : IpProxyRequest
    {
        public IpProxyRequestListActions()
        {
        }

        public override void ValidateReceivedMessage(NhcMessage message, int validMessageIndex, out bool valid,
            out bool complete)
        {
            valid = message is NhcCommandResponseListActions && validMessageIndex == 0;
            complete = valid;
        }

        public override IpProxyResponse.IpProxyResponse ConstructResponse(List<NhcMessage> responseMessages)
        {
            if (responseMessages == null || responseMessages.Count != 1)
            {
                return null;
            }

            IpProxyResponse.IpProxyResponse response = null;

            // A single message of another type leaves the result null.
            var resp = responseMessages[0] as NhcCommandResponseListActions;
            if (resp != null)
            {
                // No error code is inspected here; any reply of the right type is reported as
                // success with code 0.
                response = new IpProxyResponseListActions(true, resp.Data, 0);
            }

            return response;
        }

        public override string ToJSONString()
        {
            var request = new NhcCommandRequestListActions();
            return request.ToJSON();
        }
    }
}
