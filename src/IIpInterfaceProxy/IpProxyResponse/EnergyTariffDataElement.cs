/*
 * Holds one string of energy tariff content, fixed once constructed.
 */
namespace IIpInterfaceProxy.IpProxyResponse
{
    public class EnergyTariffDataElement
    {

        public EnergyTariffDataElement(string content)
        {
            Content = content;
        }

        public string Content { private set; get; }
    }
}
