namespace IIpInterfaceProxy
{
    /// <summary>
    /// State of the proxy
    /// </summary>
    public enum ProxyState
    {
        /// <summary>
        /// Not connected to a Controller
        /// </summary>
        Disconnected,

        /// <summary>
        /// In the process of initializing
        /// </summary>
        Initializing,

        /// <summary>
        /// In the process of discovering the BUS
        /// </summary>
        Discovering,

        /// <summary>
        /// Verifying system information
        /// </summary>
        Verifying,

        /// <summary>
        /// Loading and initializing owned software
        /// </summary>
        Connected,

        /// <summary>
        /// Generic Error Status
        /// </summary>
        ConnectionError,

        /// <summary>
        /// Compatibility between the proxy and the Controller was not possible
        /// </summary>
        VersionMismatch,

        /// <summary>
        /// Currently in simulation mode
        /// </summary>
        Simulation,

        /// <summary>
        /// Disconnecting from Controller
        /// </summary>
        Disconnecting
    }
}
