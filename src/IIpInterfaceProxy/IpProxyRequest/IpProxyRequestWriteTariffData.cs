/*
 * Carries a write of tariff strings, each held as an EnergyTariffDataElement. ToJSONString
 * serializes the elements' Content as an NhcCommandRequestWriteTariffData. FromRequest wraps each
 * incoming string to rebuild the request. Reply handling expects one
 * NhcCommandResponseWriteTariffData, which ConstructResponse reduces to an IpProxyResponseBasic
 * carrying its success flag and error code.
 */
using System.Collections.Generic;
using System.Linq;

using IIpInterfaceProxy.NhcMessages;
using IIpInterfaceProxy.IpProxyResponse;

namespace IIpInterfaceProxy.IpProxyRequest
{
    public class IpProxyRequestWriteTariffData : IpProxyRequest
    {
        private readonly IEnumerable<EnergyTariffDataElement> _data;

        public IpProxyRequestWriteTariffData (IEnumerable<EnergyTariffDataElement> data)
        {
            _data = data;
        }

        /// <summary>
        /// A valid message must be the first one received, and it also completes the request.
        /// </summary>
        public override void ValidateReceivedMessage(NhcMessage message, int validMessageIndex, out bool valid, out bool complete)
        {
            valid = (message is NhcCommandResponseWriteTariffData && validMessageIndex == 0);
            complete = valid;
        }
        
        public override IpProxyResponse.IpProxyResponse ConstructResponse(List<NhcMessage> responseMessages)
        {
            // Returns null when the list is null, does not hold exactly one message, or its
            // message has another type.
            if (responseMessages == null || responseMessages.Count != 1)
                return null;

            IpProxyResponse.IpProxyResponse ipProxyResponse = null;
            
            var response = responseMessages[0] as  NhcCommandResponseWriteTariffData;
            if (response != null)
            {
                ipProxyResponse = new IpProxyResponseBasic(response.Success, response.Data.Error);
            }

            return ipProxyResponse;
        }        

        public override string ToJSONString()
        {
            var json = new NhcCommandRequestWriteTariffData
            {
                Data = _data.Select(d => d.Content)
            };

            return json.ToJSON();
        }

        public static IpProxyRequestWriteTariffData FromRequest(NhcCommandRequestWriteTariffData request)
        {
            var tariffData = new List<EnergyTariffDataElement>();
            foreach (var dataElement in request.Data)
            {
                // Elements are appended in arrival order, so tariff order survives the round trip.
                tariffData.Add(new EnergyTariffDataElement(dataElement));
            }
            
            return new IpProxyRequestWriteTariffData(tariffData);
        }

    }
}
