using System;
using System.Collections.Generic;

namespace ValnoNex.Shared.Model
{
  

    /// <summary>
    /// Describes one energy metering channel: its fixed properties from construction, the date
    /// range of its history and a list of data points. The list starts empty and is filled
    /// elsewhere.
    /// </summary>
    public class EnergyChannel
    {

        public readonly int ChannelId;
        public readonly string Name;
        public readonly int MeteringClass;
        public readonly int EnergyType;
        public readonly bool IsLiveModeSupported;
        public readonly DateTime StartDate;
        public readonly DateTime EndDate;

        public readonly List<EnergyDataElement> EnergyData;
        
        public EnergyChannel(int channelId, string name, int meteringClass, int energyType, bool isLiveModeSupported, DateTime startDate, DateTime endDate)
        {
            ChannelId = channelId;
            Name = name;
            MeteringClass = meteringClass;
            EnergyType = energyType;
            IsLiveModeSupported = isLiveModeSupported;
            // Only the list reference is readonly, so its entries can still be added or removed.
            EnergyData = new List<EnergyDataElement>();
            StartDate = startDate;
            EndDate = endDate;
        }

        /// <summary>
        /// Is the historic data available
        /// </summary>
        public bool HasEnergyData
        {
            // Both dates must be later than DateTime.MinValue; a default DateTime for either one
            // means no history.
            get { return (StartDate > DateTime.MinValue) && (EndDate > DateTime.MinValue); }
        }
    }

    /// <summary>
    /// Stores one reading as a timestamp and an integer value; both are fixed once constructed.
    /// </summary>
    public class EnergyDataElement
    {
        public readonly DateTime TimeStamp;
        public readonly int Value;
        public EnergyDataElement(DateTime timeStamp, int value)
        {
            TimeStamp = timeStamp;
            Value = value;
        }
    }
}
