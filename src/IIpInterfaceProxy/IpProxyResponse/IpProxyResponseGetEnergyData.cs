/*
 * Energy values returned for a request. The constructor copies them into an array, so later
 * changes to the source sequence do not show.
 */
using System.Collections.Generic;
using System.Linq;

namespace IIpInterfaceProxy.IpProxyResponse
{
    public class IpProxyResponseGetEnergyData : IpProxyResponse
    {
        public int[] Values { get; private set; }

        public IpProxyResponseGetEnergyData(bool success, IEnumerable<int> data, uint errorCode = 0)
            : base(success, errorCode)
        {
            // ToArray throws ArgumentNullException when data is null.
            Values = data.ToArray();
        }
    }
}
