/*
 * Reads a block of user data identified by Id and Length. The exchange has two stages: first a
 * bare command reply naming readuserdata, then a read-user-data event carrying the payload.
 * ConstructResponse needs both messages but ignores the first. It converts the event's word array
 * into bytes through NhcMessageHelper and packages them with the requested Id as the parameter id.
 */
using System.Collections.Generic;
using IIpInterfaceProxy.IpProxyResponse;
using IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.IpProxyRequest
{
    public class IpProxyRequestReadUserData : IpProxyRequest
    {
        public IpProxyRequestReadUserData()
        {
        }

        public uint Id { get; set; }
        public uint Length { get; set; }

        public override void ValidateReceivedMessage(NhcMessage message, int validMessageIndex, out bool valid,
            out bool complete)
        {
            valid = false;
            complete = false;

            // validMessageIndex selects the stage. Index 0 expects the bare reply and leaves the
            // exchange open; index 1 expects the event and closes it; any later index is rejected.
            switch (validMessageIndex)
            {
                case 0:
                    // The command text must equal readuserdata exactly; string == in C# is ordinal
                    // and case-sensitive.
                    valid = (message is NhcCommandResponseBare) &&
                            ((message as NhcCommandResponseBare).Command == "readuserdata");
                    complete = false;
                    break;
                case 1:
                    valid = message is NhcEventResponseReadUserData;
                    complete = true;
                    break;
                default:
                    break;
            }
        }

        public override IpProxyResponse.IpProxyResponse ConstructResponse(
            List<NhcMessage> responseMessages)
        {
            // Exactly two messages are required, so a list holding only the first reply yields
            // null.
            if (responseMessages == null || responseMessages.Count != 2)
            {
                return null;
            }

            IpProxyResponse.IpProxyResponse response = null;

            var resp = responseMessages[1] as NhcEventResponseReadUserData;
            if (resp != null)
            {
                // The reply's own Length is passed, not the requested one, so the conversion
                // follows what the device returned.
                byte[] data = NhcMessageHelper.ConvertUIntWordArrayToByteArray(resp.Data.Value, resp.Data.Length);
                UserDataDTO userDataDTO = new UserDataDTO
                {
                    DataBytes = data,
                    ParameterId = Id
                };

                // The result id comes from the event, while the DTO's ParameterId keeps the
                // requested Id.
                response = new IpProxyResponseReadUserData(true, resp.Data.Id, userDataDTO, 0);
            }

            return response;
        }

        public override string ToJSONString()
        {
            var request = new NhcCommandRequestReadUserData
            {
                Id = Id,
                Length = Length
            };
            return request.ToJSON();
        }
    }
}
