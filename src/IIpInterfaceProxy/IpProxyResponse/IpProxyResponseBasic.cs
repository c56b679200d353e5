/*
 * Proxy response with no payload beyond success and error code.
 */
namespace IIpInterfaceProxy.IpProxyResponse
{
    public class IpProxyResponseBasic : IpProxyResponse
    {
        public IpProxyResponseBasic(bool success, uint errorCode = 0)
            : base (success, errorCode)
        { }
    }
}
