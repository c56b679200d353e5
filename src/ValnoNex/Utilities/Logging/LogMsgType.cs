/*
 * Five message kinds, ordered Debug (0) through Exception (4).
 */
namespace ValnoNex.Utilities.Logging
{
    using System;
    using System.Net.Http;

    public enum LogMsgType
    {
        Debug,
        Note,
        Warning,
        Error,
        Exception
    }
}
