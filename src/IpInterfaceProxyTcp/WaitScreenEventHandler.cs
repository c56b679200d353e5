namespace IpInterfaceProxyTcp
{
    using System;

    /// <summary>
    /// Takes no arguments and returns nothing.
    /// </summary>
    internal delegate void WaitScreenEventHandler();
}
