/*
 * Prefixes a message with DEBUG and passes it, with dark magenta, to GeneralMessage.
 */
using System;

namespace Backbone.Utilities.Logging
{
    public static class Debug
    {
        public static void WriteLine(string message, params object[] parameters)
        {
            GeneralMessage.WriteLine(ConsoleColor.DarkMagenta, "DEBUG: " + message, parameters);
        }
    }
}
