namespace ValnoNex.Shared.IpInterfaceProxyTcp
{
    /// <summary>
    /// Ip interface configuration.
    /// Holds the values used
    /// </summary>
    public class IpInterfaceProxyTcpConfig
    {
        public IpInterfaceProxyTcpConfig()
        {
        }

        /// <summary>
        /// Use this IP to connect directly to the ip interface without discovering it first. 
        /// Needed for demo, debug and (some) test and emulator use.
        /// </summary>
        public string CustomRemoteAddress { get; set; }
        
        /// <summary>
        /// Used with local Ip Interface emulator.
        /// </summary>
        public bool SimulationMode { get; set; }
    }
}
