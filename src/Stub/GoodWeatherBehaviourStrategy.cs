/*
 * Forwards each command request to the inherited response generator and raises the handled event
 * once per generated message, in the order the messages were generated.
 */
using IIpInterfaceProxy.NhcMessages;

namespace Stub
{
    public class GoodWeatherBehaviourStrategy : AbstractStubBehaviourStrategy
    {
        public GoodWeatherBehaviourStrategy(ISimModelFactory modelFactory)
            : base(modelFactory)
        {
        }

        public override void HandleIncomingRequest(NhcCommandRequest cmd)
        {
            var responses = _responseGenerator.GenerateResponses(cmd);
            foreach (var message in responses)
            {
                OnIncomingRequestHandled(message);
            }
        }
    }
}
