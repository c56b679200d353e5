/*
 * Central log sink: each message gets a millisecond timestamp and goes to the console and, when
 * enabled, to a file. The file logger is created on the first file write, using the log directory
 * set by then. A lock serialises the logger's creation, its writes and its closing. Setting LogDir
 * after that first write does not move the open file.
 */
using System;

namespace Backbone.Utilities.Logging
{
    public static class GeneralMessage
    {
        private static readonly object FileLoggerLock = new object();
        private static bool _writeToStandardOut = true;
        private static bool _writeToFile = false;
        private static string _logDir = null;
        private static FileLogger _fileLogger = null;

        public static bool WriteToStandardOut { set { _writeToStandardOut = value; } }
        public static bool WriteToFile { set { _writeToFile = value; } }
        public static string LogDir { set { _logDir = value; } }

        public static void Close()
        {
            lock (FileLoggerLock)
            {
                if (_fileLogger != null)
                {
                    // The logger is kept after closing, so later file writes reach a closed logger
                    // and are dropped.
                    _fileLogger.Close();
                }
            }
        }

        public static void WriteLine(ConsoleColor color, string message, params object[] parameters)
        {
            string formatedMessage;
            var now = DateTime.Now;
            // String.Format runs only when parameters are given, so a message holding braces, such
            // as "a {b}", passes through unchanged when it is called without them.
            formatedMessage = now.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture) + " " + (parameters != null && parameters.Length > 0
                ? String.Format(message, parameters) : message);

            if (_writeToStandardOut)
                Console.WriteLine(formatedMessage);

            if (_writeToFile)
            {
                lock (FileLoggerLock)
                {
                    if (_fileLogger == null)
                    {
                        _fileLogger = new FileLogger(_logDir, AssemblyTools.ProductName,
                            AssemblyTools.AssemblyVersion, false);
                    }
                    _fileLogger.WriteLine(formatedMessage);
                }
            }
        }
    }
}
