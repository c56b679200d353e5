/*
 * Implements ILog by sending each message type to its matching writer: Debug, Note, Warning or
 * Error. Error and Exception share the Error writer, and any other message type is dropped.
 */
using Backbone.Utilities.Logging;

namespace ValnoNex.Utilities.Logging
{
    public class ConsoleLogger : ILog
    {
        public void Write(LogMsgType msgType, string formatString, params object[] args)
        {
            switch (msgType)
            {
                case LogMsgType.Debug:
                    Debug.WriteLine(formatString, args);
                    break;
                case LogMsgType.Note:
                    Note.WriteLine(formatString, args);
                    break;
                case LogMsgType.Warning:
                    Warning.WriteLine(formatString, args);
                    break;
                case LogMsgType.Error:
                case LogMsgType.Exception:
                    Error.WriteLine(formatString, args);
                    break;
            }
        }

        public void Write(System.Exception e)
        {
            // An exception is written with its Message only; no stack trace or inner exception is
            // included.
            Write(LogMsgType.Exception, e.Message);
        }
    }
}
