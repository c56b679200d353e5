/*
 * Process-wide ILog singleton. It prefixes each message with a timestamp and its type, then pushes
 * the text into a shared LogBuffer. Until Initialize supplies a buffer, or after Close, every
 * write is discarded. The static WriteLog methods forward to Instance.
 */
using System;
using System.Text;

namespace ValnoNex.Utilities.Logging
{
    public class Log : ILog
    {
        /// <summary>
        /// Lazy creates the single instance on first access to Instance.
        /// </summary>
        private static readonly Lazy<Log> Lazy = new Lazy<Log>(() => new Log());

        private static LogBuffer _logBuffer = null;

        private Log()
        {            
        }

        public static ILog Instance {
            get { 
                return Lazy.Value; 
            }
        }

        public static void WriteLog(LogMsgType logMessageType, string formatString, params object[] args)
        {
            Instance.Write(logMessageType, formatString, args);
        }

        public static void WriteLog(Exception e)
        {
            Instance.Write(e);
        }

        public void Write(LogMsgType logMessageType, string formatString, params object[] args)
        {
            // With no args, formatString is used verbatim, so braces in it are not parsed. The
            // prefix is the local time to milliseconds followed by the type name, upper-cased and
            // padded to 10 characters. For example, Warning becomes "WARNING   : ".
            string msg = LogPrefix(logMessageType) + (args.Length == 0 ? formatString : string.Format(formatString, args));

            // Debug messages never reach the buffer; every other type does once a buffer is set.
            if (_logBuffer != null && logMessageType != LogMsgType.Debug)
            {
                _logBuffer.Log(msg);
            }
        }

		private string LogPrefix(LogMsgType logMessage)
		{
			var sb = new StringBuilder(DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss.fff "));
            sb.Append(logMessage.ToString().ToUpper().PadRight(10));
			sb.Append(": ");
			return sb.ToString();
		}

        public void Write(Exception e)
        { 
            var currentException = e;
            var sb = new StringBuilder(LogPrefix(LogMsgType.Exception));

            // Walks the inner-exception chain, appending the message and stack trace of each
            // exception, outermost first.
            while (currentException != null)
            {
                sb.AppendLine(currentException.Message);
                sb.AppendLine(currentException.StackTrace);

                currentException = currentException.InnerException;
            }
 
            if (_logBuffer != null)
            {
                _logBuffer.Log(sb.ToString());
            }
            
        }

        public static void Initialize(LogBuffer logBuffer)
        {
            _logBuffer = logBuffer;
        }

        /// <summary>
        /// Disposes the buffer and clears it, so later writes become no-ops until Initialize is
        /// called again.
        /// </summary>
        public static void Close()
        {
            if (_logBuffer != null)
            {
                _logBuffer.Dispose();
                _logBuffer = null;
            }
        }
    }
}
