/*
 * Writes a block of user data for Id. ToJSONString converts NewValue's bytes into a word array
 * through NhcMessageHelper and sends them together with Id and Length. The device answers in two
 * stages: a bare command reply naming updateuserdata, then an acknowledgment event.
 * ConstructResponse requires both messages and derives success from the second one's result code.
 */
using System.Collections.Generic;
using IIpInterfaceProxy.IpProxyResponse;
using IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.IpProxyRequest
{
    public class IpProxyRequestUpdateUserData : IpProxyRequest
    {
        public IpProxyRequestUpdateUserData()
        {
        }

        public uint Id { get; set; }
        /// <summary>
        /// Sent as given; it is not derived from the length of NewValue's bytes.
        /// </summary>
        public uint Length { get; set; }
        /// <summary>
        /// Must be non-null before ToJSONString runs, because that method reads DataBytes directly
        /// and would throw NullReferenceException otherwise.
        /// </summary>
        public UserDataDTO NewValue { get; set; }

        public override void ValidateReceivedMessage(NhcMessage message, int validMessageIndex, out bool valid,
            out bool complete)
        {
            valid = false;
            complete = false;

            // Index 0 must be the updateuserdata bare reply and keeps the exchange open; index 1
            // must be the acknowledgment event and closes it; later indices are rejected.
            switch (validMessageIndex)
            {
                case 0:
                    valid = (message is NhcCommandResponseBare) &&
                            ((message as NhcCommandResponseBare).Command == "updateuserdata");
                    complete = false;
                    break;
                case 1:
                    valid = message is NhcEventResponseAck;
                    complete = true;
                    break;
                default:
                    break;
            }
        }

        public override IpProxyResponse.IpProxyResponse ConstructResponse(
            List<NhcMessage> responseMessages)
        {
            if (responseMessages == null || responseMessages.Count != 2)
            {
                return null;
            }

            IpProxyResponse.IpProxyResponse response = null;

            // Only the second message is inspected; the first is not used here.
            var resp = responseMessages[1] as NhcEventResponseAck;
            if (resp != null)
            {
                // Res 0 is success; any other value becomes failure with that code.
                response = new IpProxyResponseBasic(resp.Data.Res == 0, resp.Data.Res);
            }

            return response;
        }

        public override string ToJSONString()
        {
            var convertedBytes = NhcMessageHelper.ConvertByteArrayToUIntWordArray(NewValue.DataBytes);
            var request = new NhcCommandRequestUpdateUserData
            {
                Id = Id,
                Length = Length,
                Value = convertedBytes
            };
            return request.ToJSON();
        }
    }
}
