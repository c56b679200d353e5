namespace ValnoNex.Shared.IIpInterfaceProxy
{
    using System;
    using System.Linq;

    /// <summary>
    /// Enumeration for the error source system
    /// </summary>
    public enum ErrorEnum
    {
        /// <summary>
        /// The NHC Software Version is higer than the system version
        /// </summary>
        AppVersionGreaterThanSystemVersion,

        /// <summary>
        /// The NHC Software Version is lower than the system version
        /// </summary>
        AppVersionLessThanSystemVersion,

        /// <summary>
        /// A generic connection error with fixed error code as detail
        /// </summary>
        ConnectionError,

        /// <summary>
        /// The connection to NHC was lost 
        /// </summary>
        ConnectionLostError,

        /// <summary>
        /// A generic communication warning, not user relevant
        /// </summary>
        CommunicationWarning,

        /// <summary>
        /// A generic fatal error that cannot be recovered from
        /// </summary>
        Fatal,

        /// <summary>
        /// No timer interface available
        /// </summary>
        NoIpInterface
    }
}
