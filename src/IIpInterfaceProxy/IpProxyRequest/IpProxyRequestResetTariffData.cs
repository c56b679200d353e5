/*
 * Asks the device to reset its tariff data with a parameterless command, accepts one reset-tariff
 * reply as the complete answer and reports that reply's success flag and error code as a basic
 * result.
 */
using System.Collections.Generic;
using IIpInterfaceProxy.IpProxyResponse;
using IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.IpProxyRequest
{
    public class IpProxyRequestResetTariffData : IpProxyRequest
    {
        public IpProxyRequestResetTariffData()
        {
        }

        public override void ValidateReceivedMessage(NhcMessage message, int validMessageIndex, out bool valid,
            out bool complete)
        {
            // Any other message type, or a second message, is rejected.
            valid = message is NhcCommandResponseResetTariffData && validMessageIndex == 0;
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

            // A single message of the wrong type leaves the result null; a null list or a count
            // other than one has already returned null above.
            var resp = responseMessages[0] as NhcCommandResponseResetTariffData;
            if (resp != null)
            {
                response = new IpProxyResponseBasic(resp.Success, resp.Data.Error);
            }

            return response;
        }

        public override string ToJSONString()
        {
            var request = new NhcCommandRequestResetTariffData();
            return request.ToJSON();
        }
    }
}
