/*
 * Declares the connection contract for a proxy. BeginConnect takes an adapter for running work on
 * the UI thread. Requests go out through BeginSendRequest with a callback that receives the
 * response, and state changes and notifications arrive as events.
 */
namespace IIpInterfaceProxy
{
    using System;
    using DispatchAdapter;
    using ValnoNex.Shared.IIpInterfaceProxy;

    public delegate void IpProxyResponseHandlerDelegate(global::IIpInterfaceProxy.IpProxyResponse.IpProxyResponse response);

    public interface IIpInterfaceProxy
    {
        ProxyState State { get; }

        bool IsInitialized { get; }

        bool IsConnectedToConnectedController { get; }

        event System.EventHandler<ValueChangedEventArgs<ProxyState>> ProxyStateChanged;

        event System.EventHandler<IpProxyNotificationEventArgs> ProxyNotificationOccurred;

        void BeginConnect(IDispatchOnUiThread dispatchAdapter);

        void BeginDisconnect();

        void Disconnect();

        void BeginSendRequest(global::IIpInterfaceProxy.IpProxyRequest.IpProxyRequest request, IpProxyResponseHandlerDelegate responseHandlerDelegate);
    }
}
