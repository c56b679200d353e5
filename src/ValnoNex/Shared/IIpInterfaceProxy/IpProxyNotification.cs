/*
 * Carries only the error of a proxy notification.
 */
namespace ValnoNex.Shared.IIpInterfaceProxy
{
    public class IpProxyNotification
    {
        public ErrorEnum Error { get; set; }
    }
}
