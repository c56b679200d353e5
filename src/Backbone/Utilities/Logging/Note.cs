/*
 * Prefixes a message with NOTE and passes it, with gray, to GeneralMessage.
 */
using System;

namespace Backbone.Utilities.Logging
{
    public static class Note
    {
        public static void WriteLine(string message, params object[] parameters)
        {
            GeneralMessage.WriteLine(ConsoleColor.Gray, "NOTE: " + message, parameters);
        }
    }
}
