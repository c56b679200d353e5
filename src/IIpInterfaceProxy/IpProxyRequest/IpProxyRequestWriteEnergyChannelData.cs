/*
 * Carries a write of timestamped energy values for one channel. ToJSONString builds an
 * NhcCommandRequestWriteEnergyChannelData and serializes it. FromRequest goes the other way,
 * rebuilding the request from such a message, and both directions use the same twelve-digit time
 * format. When replies arrive, ValidateReceivedMessage accepts a single matching reply, and
 * ConstructResponse turns that reply into an IpProxyResponseBasic.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using IIpInterfaceProxy.NhcMessages;
using IIpInterfaceProxy.IpProxyResponse;
using ValnoNex.Shared.Model;

namespace IIpInterfaceProxy.IpProxyRequest
{
    public class IpProxyRequestWriteEnergyChannelData : IpProxyRequest
    {
        private readonly int _channelId;

        private readonly IEnumerable<EnergyDataElement> _data;

        public IpProxyRequestWriteEnergyChannelData (int channelId, IEnumerable<EnergyDataElement> data)
        {
            _channelId = channelId;
            _data = data;
        }

        /// <summary>
        /// Only the message at index 0 can be valid, and a valid message also completes the
        /// request, so exactly one reply is expected.
        /// </summary>
        public override void ValidateReceivedMessage(NhcMessage message, int validMessageIndex, out bool valid, out bool complete) 
        {
            valid = (message is NhcCommandResponseWriteEnergyChannelData && validMessageIndex == 0);
            complete = valid;
        }
        
        public override IpProxyResponse.IpProxyResponse ConstructResponse(List<NhcMessage> responseMessages)
        {
            // A list that is null, empty or longer than one yields null, and so does a single
            // reply of another type.
            if (responseMessages == null || responseMessages.Count != 1)
                return null;

            IpProxyResponse.IpProxyResponse ipProxyResponse = null;
            
            var response = responseMessages[0] as  NhcCommandResponseWriteEnergyChannelData;
            if (response != null)
            {
                ipProxyResponse = new IpProxyResponseBasic(response.Success, response.Data.Error);
            }

            return ipProxyResponse;
        }        

        public override string ToJSONString()
        {
            var json = new NhcCommandRequestWriteEnergyChannelData
            {
                Channel = _channelId,
                Data = _data.Select(d => new EnergyDataElementJson(d.TimeStamp, d.Value))
            };

            return json.ToJSON();
        }

        public static IpProxyRequestWriteEnergyChannelData FromRequest(NhcCommandRequestWriteEnergyChannelData request)
        {
            var energyData = new List<EnergyDataElement>();
            foreach (var dto in request.Data)
            {
                // ParseExact throws FormatException unless the text is exactly four year digits
                // followed by two digits each for month, day, hour and minute.
                DateTime time = DateTime.ParseExact(dto.Time, "yyyyMMddHHmm", null);
                energyData.Add(new EnergyDataElement(time, dto.Value));
            }

            return new IpProxyRequestWriteEnergyChannelData(request.Channel, energyData);
        }

    }
}
