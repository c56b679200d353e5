/*
 * Sets the device clock to Time. ToJSONString converts Time to the local zone of the running
 * machine and sends it as fourteen digits, from year through second. The device's generic reply
 * for the settime command, accepted at index 0, completes the exchange, and its error code decides
 * success, with zero meaning success.
 */
using System;
using System.Collections.Generic;
using IIpInterfaceProxy.IpProxyResponse;
using IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.IpProxyRequest
{
    public class IpProxyRequestSetTime : IpProxyRequest
    {
        public IpProxyRequestSetTime()
        {
        }

        public DateTime Time { get; set; }

        public override void ValidateReceivedMessage(NhcMessage message, int validMessageIndex, out bool valid,
            out bool complete)
        {
            // The generic reply type is shared by several commands, so the Command text must also
            // equal settime.
            valid = (message is NhcCommandResponseRegular) &&
                    ((message as NhcCommandResponseRegular).Command == "settime") && validMessageIndex == 0;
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

            var resp = responseMessages[0] as NhcCommandResponseRegular;
            if (resp != null)
            {
                // Success is derived from the error code rather than from a separate flag: 0 gives
                // success, and any other value gives failure with that code.
                response = new IpProxyResponseBasic(resp.Data.Error == 0, resp.Data.Error);
            }

            return response;
        }

        public override string ToJSONString()
        {
            // ToLocalTime treats a Kind of Utc or Unspecified as UTC and leaves a Local value
            // unchanged, so callers should set Kind deliberately.
            var localTime = Time.ToLocalTime();

            var request = new NhcCommandRequestSetTime
            {
                Time = localTime.ToString("yyyyMMddHHmmss")
            };
            return request.ToJSON();
        }
    }
}
