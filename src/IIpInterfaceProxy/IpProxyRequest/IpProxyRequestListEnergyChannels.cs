/*
 * Lists the energy channels: a parameterless command is sent, one channel-list reply completes the
 * exchange, and ConstructResponse maps that reply to a channel-list result. An error code above
 * zero, read through the base class's GetErrorData, short-circuits into a failed result with a new
 * empty element list.
 */
using System.Collections.Generic;
using IIpInterfaceProxy.IpProxyResponse;
using IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.IpProxyRequest
{
    public class IpProxyRequestListEnergyChannels : IpProxyRequest 
    {
        public IpProxyRequestListEnergyChannels()
        {
        }

        public override void ValidateReceivedMessage(NhcMessage message, int validMessageIndex, out bool valid,
            out bool complete)
        {
            valid = message is NhcCommandResponseListEnergyChannels && validMessageIndex == 0;
            complete = valid;
        }

        public override IpProxyResponse.IpProxyResponse ConstructResponse(
            List<NhcMessage> responseMessages)
        {
            if (responseMessages == null || responseMessages.Count != 1)
            {
                return null;
            }

            var errorMessage = GetErrorData(responseMessages[0]);
            // The check runs before the type cast, so a positive code returns a failed result even
            // when the message is not a channel-list reply.
            if (errorMessage.Error > 0)
            {
                return new IpProxyResponseListEnergyChannels(false, new List<NhcCommandResponseListEnergyChannelsDataElement>(),
                    errorMessage.Error);
            }

            IpProxyResponse.IpProxyResponse response = null;
            var resp = responseMessages[0] as NhcCommandResponseListEnergyChannels;

            if (resp != null)
            {
                var data = resp.Data;
                // Reaching this line means no positive error code was found, so success is
                // reported with code 0.
                response = new IpProxyResponseListEnergyChannels(true, data, 0);
            }

            return response;
        }

        public override string ToJSONString()
        {
            var request = new NhcCommandRequestListEnergyChannels();
            return request.ToJSON();
        }
    }
}
