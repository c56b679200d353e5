/*
 * Logging contract for formatted messages tagged with a LogMsgType, or for an exception.
 */
namespace ValnoNex.Utilities.Logging
{
    using System;
    using System.Net.Http;

    public interface ILog
    {
        void Write(LogMsgType msgType, string formatString, params object[] args);

        void Write(Exception e);
    }
}
