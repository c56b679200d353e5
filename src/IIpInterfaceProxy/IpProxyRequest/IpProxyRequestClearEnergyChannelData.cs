/*
 * Wraps a request to clear one energy channel: ToJSONString puts the channel id into the matching
 * command message, ValidateReceivedMessage accepts exactly one reply of the clear-channel response
 * type, and ConstructResponse turns that reply into a basic result with a success flag and an
 * error code. FromRequest rebuilds the wrapper from an already decoded command and keeps only its
 * channel.
 */
using System.Collections.Generic;
using IIpInterfaceProxy.IpProxyResponse;
using IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.IpProxyRequest
{
    public class IpProxyRequestClearEnergyChannelData : IpProxyRequest
    {
        /// <summary>
        /// Channel number sent in the command; it is set once in the constructor, so one instance
        /// always targets the same channel.
        /// </summary>
        private readonly int _channelId;

        public IpProxyRequestClearEnergyChannelData(int channelId)
        {
            _channelId = channelId;
        }

        public override void ValidateReceivedMessage(NhcMessage message, int validMessageIndex, out bool valid,
            out bool complete)
        {
            // Only the first accepted message can match, and that match ends the exchange at once,
            // so complete mirrors valid.
            valid = message is NhcCommandResponseClearEnergyChannelData && validMessageIndex == 0;
            complete = valid;
        }

        public override IpProxyResponse.IpProxyResponse ConstructResponse(
            List<NhcMessage> responseMessages)
        {
            // A missing list, or any count other than one, yields null rather than a partial
            // result.
            if (responseMessages == null || responseMessages.Count != 1)
            {
                return null;
            }

            IpProxyResponse.IpProxyResponse response = null;

            var resp = responseMessages[0] as NhcCommandResponseClearEnergyChannelData;
            if (resp != null)
            {
                // The success flag comes from the reply itself and the error code from its data
                // block; both are passed through unchanged.
                response = new IpProxyResponseBasic(resp.Success, resp.Data.Error);
            }

            return response;
        }

        public override string ToJSONString()
        {
            var request = new NhcCommandRequestClearEnergyChannelData
            {
                Channel = _channelId
            };
            return request.ToJSON();
        }

        public static IpProxyRequestClearEnergyChannelData FromRequest(
            NhcCommandRequestClearEnergyChannelData request)
        {
            return new IpProxyRequestClearEnergyChannelData(request.Channel);
        }
    }
}
