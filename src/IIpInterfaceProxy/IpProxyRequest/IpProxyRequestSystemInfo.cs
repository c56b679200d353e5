/*
 * Queries system information with a parameterless command and is marked as an internal request
 * through the InternalRequest override. The first system-info reply completes the exchange, and
 * its data is wrapped in a successful result with code 0; no error field is examined.
 */
using System.Collections.Generic;
using IIpInterfaceProxy.IpProxyResponse;
using IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.IpProxyRequest
{
    public class IpProxyRequestSystemInfo : IpProxyRequest
    {
        public IpProxyRequestSystemInfo()
        {
        }

        public override bool InternalRequest { get { return true; } }

        public override void ValidateReceivedMessage(NhcMessage message, int validMessageIndex, out bool valid,
            out bool complete)
        {
            valid = (message is NhcCommandResponseSystemInfo) && validMessageIndex == 0;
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

            // A single message of another type leaves the result null.
            var resp = responseMessages[0] as NhcCommandResponseSystemInfo;
            if (resp != null)
            {
                var data = resp.Data;
                response = new IpProxyResponseSystemInfo(true, data, 0);
            }

            return response;
        }

        public override string ToJSONString()
        {
            var request = new NhcCommandRequestSystemInfo();
            return request.ToJSON();
        }
    }
}
