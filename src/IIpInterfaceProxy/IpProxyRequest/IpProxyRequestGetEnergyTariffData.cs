/*
 * Fetches the list of energy tariffs with a parameterless command. One tariff reply completes the
 * exchange. ConstructResponse first checks the base class's GetErrorData and turns a positive
 * error code into a failed result with an empty string list. Otherwise it wraps the reply's tariff
 * strings in a successful result with code 0.
 */
using System.Collections.Generic;
using IIpInterfaceProxy.IpProxyResponse;
using IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.IpProxyRequest
{
    public class IpProxyRequestGetEnergyTariffData : IpProxyRequest
    {
        public IpProxyRequestGetEnergyTariffData()
        {
        }

        public override void ValidateReceivedMessage(NhcMessage message, int validMessageIndex, out bool valid,
            out bool complete)
        {
            valid = message is NhcCommandResponseGetEnergyTariffData && validMessageIndex == 0;
            complete = valid;
        }

        public override IpProxyResponse.IpProxyResponse ConstructResponse(
            List<NhcMessage> responseMessages)
        {
            if (responseMessages == null || responseMessages.Count != 1)
            {
                return null;
            }

            var errorMessage = GetErrorData(responseMessages[0]);
            // A positive code takes precedence over the reply type: the failed result is returned
            // before the cast below is attempted.
            if (errorMessage.Error > 0)
            {
                return new IpProxyResponseGetEnergyTariffData(false, new List<string>(), errorMessage.Error);
            }

            IpProxyResponse.IpProxyResponse response = null;

            // If the single message is not a tariff reply and carried no positive error, the
            // method returns null.
            var resp = responseMessages[0] as NhcCommandResponseGetEnergyTariffData;
            if (resp != null)
            {
                var tariffs = resp.Data;
                response = new IpProxyResponseGetEnergyTariffData(true, tariffs, 0);
            }

            return response;
        }

        public override string ToJSONString()
        {
            var request = new NhcCommandRequestGetEnergyTariffData();
            return request.ToJSON();
        }
    }
}
