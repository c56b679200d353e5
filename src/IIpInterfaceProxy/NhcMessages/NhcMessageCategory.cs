namespace IIpInterfaceProxy.NhcMessages
{
    using System;

    /// <summary>
    /// <para>Command has 3 different categories :
    /// - command request, used when client send request to NHC
    /// - command response, used when NHC send answer after the command request.
    /// - event response, used when NHC generate event</para>
    /// <para>
    /// A little warning, this enum is really helpfull to make switch case.
    /// Not change index !!!
    /// </para>
    /// </summary>
    public enum NhcMessageCategory
    {
        /// <summary> Nhc Category Single Command Request </summary>
        CommandRequest = 0,
        /// <summary> Nhc Category Single Command Response </summary>
        CommandResponse = 1,
        /// <summary> Nhc Category Single Event Response </summary>
        EventResponse = 2
    }
}
