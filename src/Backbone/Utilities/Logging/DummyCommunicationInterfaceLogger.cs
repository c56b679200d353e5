using System.Collections.Generic;

namespace Backbone.Utilities.Logging
{
    /// <summary>
    /// Every member is empty, so this can stand wherever an ICommunicationInterfaceLogger is
    /// required without producing any output.
    /// </summary>
    public class DummyCommunicationInterfaceLogger : ICommunicationInterfaceLogger
    {
        public DummyCommunicationInterfaceLogger()
        {
        }

        public void Sent(string message, params object[] parameters)
        {
            //Don't do anything
        }

        public void Received(string message, params object[] parameters)
        {
            //Don't do anything
        }

        public void Sent(IEnumerable<byte> data)
        {
            //Don't do anything
        }

        public void Sent(IEnumerable<byte> data, int dataLength)
        {
            //Don't do anything
        }

        public void Received(IEnumerable<byte> data)
        {
            //Don't do anything
        }

        public void Received(IEnumerable<byte> data, int dataLength)
        {
            //Don't do anything
        }
    }
}
