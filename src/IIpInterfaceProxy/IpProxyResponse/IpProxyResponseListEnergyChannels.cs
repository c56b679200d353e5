/*
 * Builds EnergyChannel objects from raw channel list elements. Date strings are parsed from the
 * twelve-digit minute format. The live flag becomes a bool.
 */
using System;
using System.Collections.Generic;
using ValnoNex.Shared.Model;
using Backbone.Utilities.Elinq;
using IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.IpProxyResponse
{
    public class IpProxyResponseListEnergyChannels : IpProxyResponse
    {
        public List<EnergyChannel> EnergyChannels { get; private set; }

        public IpProxyResponseListEnergyChannels(bool success, IEnumerable<NhcCommandResponseListEnergyChannelsDataElement> data, uint errorCode = 0)
            : base(success, errorCode)
        {
            EnergyChannels = new List<EnergyChannel>();
            foreach (var element in data)
            {
                DateTime start = DateTime.MinValue;
                DateTime end = DateTime.MinValue;

                // Both dates are parsed only when neither string is empty. If either is empty,
                // both stay DateTime.MinValue, even when the other was filled in.
                if (!element.StartDate.IsEmpty() && !element.EndDate.IsEmpty())
                {
                    // A non-empty date in any other format throws FormatException and aborts the
                    // whole conversion.
                    start = DateTime.ParseExact(element.StartDate, "yyyyMMddHHmm", null);
                    end = DateTime.ParseExact(element.EndDate, "yyyyMMddHHmm", null);
                }

                // Live counts as true only for the value 1. Zero, 2 and every other value give
                // false.
                EnergyChannels.Add(new EnergyChannel(element.Channel, element.Name, element.Type, element.Energy, element.Live == 1, start, end));
            }
        }
    }
}
