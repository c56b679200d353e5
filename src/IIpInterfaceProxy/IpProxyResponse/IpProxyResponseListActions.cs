/*
 * Action list response. It keeps the array it is given as is, with no copy made, so callers share
 * the same elements.
 */
using IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.IpProxyResponse
{
    public class IpProxyResponseListActions : IpProxyResponse
    {
        public NhcCommandResponseListActionsData[] Data { get; private set; }

        public IpProxyResponseListActions(bool success, NhcCommandResponseListActionsData[] data, uint errorCode = 0)
            : base(success, errorCode)
        {
            Data = data;
        }
    }
}
