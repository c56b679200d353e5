namespace IpInterfaceProxyTcp
{
    using System;

    /// <summary>
    /// Takes no arguments and returns nothing; it is internal, so it shares its name with
    /// System.EventHandler only inside this namespace.
    /// </summary>
    internal delegate void EventHandler();
}
