/*
 * Base for simulator behaviours: subclasses turn each command into messages with the shared
 * response generator and emit each one through OnIncomingRequestHandled.
 */
using IIpInterfaceProxy.NhcMessages;
namespace Stub
{
    /// <summary>
    /// Common functionality for <see cref="IStubBehaviourStrategy"/> implementations.
    /// </summary>
    public abstract class AbstractStubBehaviourStrategy : IStubBehaviourStrategy
    {
        protected readonly ResponseGenerator _responseGenerator;

        protected AbstractStubBehaviourStrategy(ISimModelFactory modelFactory)
        {
            _responseGenerator = new ResponseGenerator(modelFactory);
        }
        public abstract void HandleIncomingRequest(NhcCommandRequest cmd);
        public event IncomingRequestDone IncomingRequestHandled;
        protected void OnIncomingRequestHandled(NhcMessage message)
        {
            // A local copy keeps a handler removed after the null check from being invoked as
            // null; with no subscribers nothing happens.
            IncomingRequestDone ev = IncomingRequestHandled;
            if (ev != null)
            {
                ev(this, message);
            }
        }
    }
}
