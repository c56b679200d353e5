/*
 * An ILog that discards every message and every exception.
 */
namespace ValnoNex.Utilities.Logging
{
    public class NoLogger : ILog
    {
        public void Write(LogMsgType msgType, string formatString, params object[] args)
        {
        }

        public void Write(System.Exception e)
        {
        }
    }
}
