namespace IIpInterfaceProxy.NhcMessages.Enums
{
    /// <summary>
    /// Error codes a controller puts in the "error" field of a reply; zero is success.
    /// </summary>
    public enum ErrorType : uint
    {
        NoError = 0,
        NoValidResultYet,
        TooManyEventSessions,
    }
}
