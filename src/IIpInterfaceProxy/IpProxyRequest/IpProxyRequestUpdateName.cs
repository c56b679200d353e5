/*
 * Renames the item with the given Id to NewValue. Both values are copied into the command when
 * ToJSONString runs, so they must be set first. The device confirms with an acknowledgment event,
 * accepted only as the first message, and its result code decides success.
 */
using System.Collections.Generic;
using IIpInterfaceProxy.IpProxyResponse;
using IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.IpProxyRequest
{
    public class IpProxyRequestUpdateName : IpProxyRequest
    {
        public IpProxyRequestUpdateName()
        {
        }

        public uint Id { get; set; }
        public string NewValue { get; set; }

        public override void ValidateReceivedMessage(NhcMessage message, int validMessageIndex, out bool valid,
            out bool complete)
        {
            // Only the acknowledgment event is expected here; no bare command reply comes before
            // it, unlike in the user-data update.
            valid = (message is NhcEventResponseAck) && validMessageIndex == 0;
            complete = valid;
        }

        public override IpProxyResponse.IpProxyResponse ConstructResponse(
            List<NhcMessage> responseMessages)
        {
            if (responseMessages == null || responseMessages.Count != 1)
            {
                return null;
            }

            IpProxyResponse.IpProxyResponse response = null;

            var resp = responseMessages[0] as NhcEventResponseAck;
            if (resp != null)
            {
                // Res 0 means success; any other value is reported as failure with that code.
                response = new IpProxyResponseBasic(resp.Data.Res == 0, resp.Data.Res);
            }

            return response;
        }

        public override string ToJSONString()
        {
            var request = new NhcCommandRequestUpdateName
            {
                Id = Id,
                Name = NewValue
            };
            return request.ToJSON();
        }
    }
}
