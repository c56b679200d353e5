/*
 * A strategy takes a command request and raises IncomingRequestHandled with a message once it is
 * handled.
 */
namespace Stub
{
    using IIpInterfaceProxy.NhcMessages;

    public delegate void IncomingRequestDone(object sender, NhcMessage message);

    public interface IStubBehaviourStrategy
    {
        void HandleIncomingRequest(NhcCommandRequest cmd);

        event IncomingRequestDone IncomingRequestHandled;
    }
}
