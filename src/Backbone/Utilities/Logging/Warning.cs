/*
 * Prefixes a message with WARNING and passes it, with dark yellow, to GeneralMessage.
 */
using System;

namespace Backbone.Utilities.Logging
{
    public static class Warning
    {
        public static void WriteLine(string message, params object[] parameters)
        {
            GeneralMessage.WriteLine(ConsoleColor.DarkYellow, "WARNING: " + message, parameters);
        }
    }
}
