/*
 * Logs traffic through GeneralMessage, with green for sent data and yellow for received data. Text
 * messages get OUT/IN prefixes, and raw bytes are shown as a hex dump with an ASCII column. The
 * length overloads log only the first dataLength bytes, or all of them when the data is shorter.
 */
using Backbone.Utilities.Elinq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Backbone.Utilities.Logging
{
    public class CommunicationInterfaceLogger : ICommunicationInterfaceLogger
    {
        public CommunicationInterfaceLogger()
        {
        }

        public void Sent(string message, params object[] parameters)
        {
            GeneralMessage.WriteLine(ConsoleColor.Green, "OUT-> " + message, parameters);
        }

        public void Received(string message, params object[] parameters)
        {
            GeneralMessage.WriteLine(ConsoleColor.Yellow, "IN <- " + message, parameters);
        }

        public void Sent(IEnumerable<byte> data)
        {
            GeneralMessage.WriteLine(ConsoleColor.Green, "-> {0}", HexDumpString(data));
        }

        public void Sent(IEnumerable<byte> data, int dataLength)
        {
            Sent(data.Take(dataLength));
        }

        public void Received(IEnumerable<byte> data)
        {
            GeneralMessage.WriteLine(ConsoleColor.Yellow, "<- {0}", HexDumpString(data));
        }

        public void Received(IEnumerable<byte> data, int dataLength)
        {
            Received(data.Take(dataLength));
        }

        static string HexDumpString(IEnumerable<byte> data)
        {
            var sb = new StringBuilder();
            var first = true;
            // Sixteen spaces match the 13-character timestamp plus the three-character arrow, so
            // later rows line up under the first.
            var indent = new string(' ', 16);
            foreach (var elements in data.Slice(32))
            {
                var formattedHex = String.Join(" ", elements.Select(b => b.ToString("X2")));
                var formatedAscii = String.Join(string.Empty, elements.Select(b => b >= 32 && b <= 127 ? Convert.ToChar(b) : '.'));
                // A row of 32 bytes gives 32 hex pairs and 31 spaces, 95 characters in all, so
                // padding to 96 keeps the ASCII text in one column.
                sb.AppendLine(String.Format("{0}{1}{2}", first ? string.Empty : indent, formattedHex.PadRight(96), formatedAscii));
                first = false;
            }

            return sb.ToString();
        }
    }
}
