/*
 * Asks the device to commit tariff data with a command that has no parameters, waits for a single
 * commit-tariff reply and maps it to a basic result holding the reply's success flag and error
 * code.
 */
using System.Collections.Generic;
using IIpInterfaceProxy.IpProxyResponse;
using IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.IpProxyRequest
{
    public class IpProxyRequestCommitTariffData : IpProxyRequest
    {
        public IpProxyRequestCommitTariffData()
        {
        }

        public override void ValidateReceivedMessage(NhcMessage message, int validMessageIndex, out bool valid,
            out bool complete)
        {
            // A reply of any other type, or one arriving after the first accepted message, is
            // rejected; the first match also completes the exchange.
            valid = message is NhcCommandResponseCommitTariffData && validMessageIndex == 0;
            complete = valid;
        }

        public override IpProxyResponse.IpProxyResponse ConstructResponse(
            List<NhcMessage> responseMessages)
        {
            // Null, or a list whose size is not exactly one, produces null; a single element of
            // the wrong type also falls through to null below.
            if (responseMessages == null || responseMessages.Count != 1)
            {
                return null;
            }

            IpProxyResponse.IpProxyResponse response = null;

            var resp = responseMessages[0] as NhcCommandResponseCommitTariffData;
            if (resp != null)
            {
                response = new IpProxyResponseBasic(resp.Success, resp.Data.Error);
            }

            return response;
        }

        public override string ToJSONString()
        {
            var request = new NhcCommandRequestCommitTariffData();
            return request.ToJSON();
        }
    }
}
