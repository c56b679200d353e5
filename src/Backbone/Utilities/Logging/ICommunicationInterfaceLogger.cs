/*
 * Declares logging for both directions of traffic, either as a format string with parameters or as
 * a byte sequence; the overloads with dataLength take an explicit count next to the bytes.
 */
using System.Collections.Generic;

namespace Backbone.Utilities.Logging
{
    public interface ICommunicationInterfaceLogger
    {
        void Sent(string message, params object[] parameters);
        void Received(string message, params object[] parameters);
        void Sent(IEnumerable<byte> data);
        void Sent(IEnumerable<byte> data, int dataLength);
        void Received(IEnumerable<byte> data);
        void Received(IEnumerable<byte> data, int dataLength);
    }
}
