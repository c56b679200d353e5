/*
 * Reads the name of one item selected by Id, which must be set before ToJSONString runs. The
 * device answers with either an error reply or a name event, and whichever arrives as the first
 * accepted message completes the exchange. ConstructResponse turns the error into a failed result
 * carrying the requested Id and an empty name. It turns the event into a success carrying the id
 * and name from the reply.
 */
using System.Collections.Generic;
using IIpInterfaceProxy.IpProxyResponse;
using IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.IpProxyRequest
{
    public class IpProxyRequestReadName : IpProxyRequest
    {
        public IpProxyRequestReadName()
        {
        }

        public uint Id { get; set; }

        public override void ValidateReceivedMessage(NhcMessage message, int validMessageIndex, out bool valid,
            out bool complete)
        {
            // Two reply types are acceptable, but still only at index 0.
            valid = (message is NhcCommandResponseReadNameError || message is NhcEventResponseReadName) &&
                    validMessageIndex == 0;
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

            var errResp = responseMessages[0] as NhcCommandResponseReadNameError;
            if (errResp != null)
            {
                // The requested Id is echoed back here, since only the error code is read from the
                // error reply.
                response = new IpProxyResponseReadName(false, Id, string.Empty, errResp.Data.Error);
            }
            else
            {
                var resp = responseMessages[0] as NhcEventResponseReadName;
                if (resp != null)
                {
                    // The id comes from the event, not from Id, so the result shows what the
                    // device reports.
                    response = new IpProxyResponseReadName(true, resp.Data.Id, resp.Data.Name, 0);
                }
            }
            return response;
        }

        public override string ToJSONString()
        {
            var request = new NhcCommandRequestReadName
            {
                Id = Id
            };
            return request.ToJSON();
        }
    }
}
