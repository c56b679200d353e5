/*
 * Tariff data returned as strings, each wrapped on construction in an EnergyTariffDataElement. The
 * wrappers keep the order in which the strings arrive.
 */
using System.Collections.Generic;

namespace IIpInterfaceProxy.IpProxyResponse
{
    public class IpProxyResponseGetEnergyTariffData : IpProxyResponse
    {
        public List<EnergyTariffDataElement> EnergyTariffData { get; private set; }

        public IpProxyResponseGetEnergyTariffData(bool success, IEnumerable<string> data, uint errorCode = 0)
            : base(success, errorCode)
        {
            EnergyTariffData = new List<EnergyTariffDataElement>();
            
            // A null data sequence throws here. An empty one leaves an empty list.
            foreach (var element in data)
            {
                EnergyTariffData.Add(new EnergyTariffDataElement(element));
            }
        }
    }
}
