/*
 * Pairs a queued request with the delegate that receives its response.
 */
using IIpInterfaceProxy;
using IIpInterfaceProxy.IpProxyRequest;

namespace IpInterfaceProxyTcp
{
    public class RequestWorkItem
    {
        public IpProxyRequest Request { get; set; }
        public IpProxyResponseHandlerDelegate ResponseDelegate { get; set; }
    }
}
