/*
 * Requests energy readings for one channel over a time window. The channel and both bounds are
 * fixed at construction, and ToJSONString writes the bounds as compact timestamps; one energy-data
 * reply completes the exchange. ConstructResponse first asks the base class's GetErrorData for an
 * error code. When that code is positive, it returns a failed result with an empty reading list
 * before it looks at the reply's type.
 */
using System;
using System.Collections.Generic;
using IIpInterfaceProxy.IpProxyResponse;
using IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.IpProxyRequest
{
    public class IpProxyRequestGetEnergyData : IpProxyRequest
    {
        private readonly int _channelId;
        /// <summary>
        /// Window bounds; they are formatted exactly as stored, with no time-zone conversion, so
        /// the caller decides which zone they express.
        /// </summary>
        private readonly DateTime _startDate;
        private readonly DateTime _endDate;

        public IpProxyRequestGetEnergyData(int channelId, DateTime startDate, DateTime endDate)
        {
            _channelId = channelId;
            _startDate = startDate;
            _endDate = endDate;
        }

        public override void ValidateReceivedMessage(NhcMessage message, int validMessageIndex, out bool valid,
            out bool complete)
        {
            valid = message is NhcCommandResponseGetEnergyData && validMessageIndex == 0;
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
            // Only a positive code counts as failure; a zero or negative code continues to the
            // normal path, which reports success with code 0.
            if (errorMessage.Error > 0)
            {
                return new IpProxyResponseGetEnergyData(false, new List<int>(), errorMessage.Error);
            }

            IpProxyResponse.IpProxyResponse response = null;

            var resp = responseMessages[0] as NhcCommandResponseGetEnergyData;
            if (resp != null)
            {
                // Success is fixed to true and the error code to 0 here, because the error case
                // has already returned above.
                response = new IpProxyResponseGetEnergyData(true, resp.Data, 0);
            }

            return response;
        }

        public override string ToJSONString()
        {
            // Each bound becomes twelve digits with no separators: year, month, day, hour in
            // 24-hour form, then minute. Seconds are dropped, so two bounds within the same minute
            // produce the same text.
            var request = new NhcCommandRequestGetEnergyData
            {
                Channel = _channelId,
                Start = _startDate.ToString("yyyyMMddHHmm"),
                End = _endDate.ToString("yyyyMMddHHmm")
            };
            return request.ToJSON();
        }
    }
}
