/*
 * Event data for a proxy notification: the error that occurred and whether the application should
 * close in response.
 */
#region Using

using System;
using ValnoNex.Shared.IIpInterfaceProxy;

#endregion

namespace IIpInterfaceProxy
{
    public class IpProxyNotificationEventArgs: EventArgs
    {
        #region Properties

        public IpProxyNotificationEventArgs()
        {
        }

        public ErrorEnum Error { get; set; }
        public bool CloseApp { get; set; }

        #endregion
    }
}
