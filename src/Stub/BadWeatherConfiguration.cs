/*
 * Mutable fault settings for the bad weather simulator, with methods that roll one shared Random
 * against them.
 */
using System;
namespace Stub
{
    public class BadWeatherConfiguration
    {
        private readonly Random _random;

        public BadWeatherConfiguration()
        {
            _random = new Random();
        }

        public bool AccuteConnectionFailure { get; set; }
        public bool RandomConnectionFailure { get; set; }
        public int RandomConnectionFailureRate { get; set; }
        public bool PacketDelay { get; set; }
        public int MaxPacketDelayTimeInMs { get; set; }
        public bool RandomCommandFailure { get; set; }
        public int RandomCommandFailureRate { get; set; }
        public bool InsertRandomReply { get; set; }
        public int InsertRandomReplyRate { get; set; }

        public bool DropPacket()
        {
            // Acute failure drops every packet. Otherwise, with a rate of 20, Next(100) returns 0
            // to 99 and the values 0 to 19 drop, about 20 percent.
            return (AccuteConnectionFailure || (RandomConnectionFailure && _random.Next(100) < RandomConnectionFailureRate));
        }

        public int GetPacketDelay()
        {
            // Returns 0 to MaxPacketDelayTimeInMs minus 1, or 0 when delays are off.
            return PacketDelay ? _random.Next(MaxPacketDelayTimeInMs) : 0;
        }

        public bool CommandFailed()
        {
            return ((RandomCommandFailure && _random.Next(100) < RandomCommandFailureRate));
        }

        public bool AddRandomReply()
        {
            return InsertRandomReply && _random.Next(100) < InsertRandomReplyRate;
        }
    }
}
