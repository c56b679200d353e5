/*
 * Prefixes a message with ERROR and passes it, with red, to GeneralMessage.
 */
using System;

namespace Backbone.Utilities.Logging
{
    public static class Error
    {
        public static void WriteLine(string message, params object[] parameters)
        {
            GeneralMessage.WriteLine(ConsoleColor.Red, "ERROR: " + message, parameters);
        }
    }
}
