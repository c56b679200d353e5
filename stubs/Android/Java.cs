// Stands in for Mono.Android: the Java.* types the app uses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject
    {
        /// <summary>
        /// Nothing is released here, unlike Mono.Android, where Dispose drops the JNI reference to
        /// the Java peer.
        /// </summary>
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
        protected virtual void Dispose(bool disposing) { }
        public static implicit operator Object(int value) => new Boxed(value);
        public static explicit operator int(Object value) => (int)((Boxed)value).Value;
    }

    internal sealed class Boxed : Object
    {
        internal readonly object Value;
        internal Boxed(object value) { Value = value; }
        public override string ToString() => Value?.ToString();
    }

    public interface ICharSequence : IJavaObject { }
    public interface IRunnable : IJavaObject { void Run(); }

    public class Runnable : Object, IRunnable
    {
        readonly Action handler;
        public Runnable(Action handler) { this.handler = handler; }
        public void Run() => handler?.Invoke();
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path) { AbsolutePath = System.IO.Path.GetFullPath(path); }
        public string AbsolutePath { get; }
    }
}

namespace Java.Security
{
    internal static class Placeholder { }
}

namespace Java.Util
{
    public interface IEnumeration : IJavaObject
    {
        bool HasMoreElements { get; }
        Java.Lang.Object NextElement();
    }

    internal sealed class Enumeration : Java.Lang.Object, IEnumeration
    {
        readonly Queue<Java.Lang.Object> items;
        internal Enumeration(IEnumerable<Java.Lang.Object> items) { this.items = new Queue<Java.Lang.Object>(items); }
        public bool HasMoreElements => items.Count > 0;
        /// <summary>
        /// An empty queue throws InvalidOperationException, where Java throws
        /// NoSuchElementException.
        /// </summary>
        public Java.Lang.Object NextElement() => items.Dequeue();
    }
}

namespace Java.Net
{
    public class InetAddress : Java.Lang.Object
    {
        internal InetAddress(string hostAddress) { HostAddress = hostAddress; }
        public string HostAddress { get; }
    }

    public class InterfaceAddress : Java.Lang.Object
    {
        internal InterfaceAddress(InetAddress address, short prefix) { Address = address; NetworkPrefixLength = prefix; }
        public InetAddress Address { get; }
        public short NetworkPrefixLength { get; }
    }

    public sealed class NetworkInterface : Java.Lang.Object
    {
        public string Name { get; private set; }
        public bool IsUp { get; private set; }
        public bool IsLoopback { get; private set; }
        public IList<InterfaceAddress> InterfaceAddresses { get; private set; }

        /// <summary>
        /// Each read builds a new list from .NET's interfaces, and an Unknown operational status
        /// counts as up, unlike Java's isUp.
        /// </summary>
        public static Java.Util.IEnumeration NetworkInterfaces =>
            new Java.Util.Enumeration(System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces().Select(n => new NetworkInterface
            {
                Name = n.Name,
                IsUp = n.OperationalStatus == OperationalStatus.Up || n.OperationalStatus == OperationalStatus.Unknown,
                IsLoopback = n.NetworkInterfaceType == NetworkInterfaceType.Loopback,
                InterfaceAddresses = n.GetIPProperties().UnicastAddresses
                    .Select(a => new InterfaceAddress(new InetAddress(a.Address.ToString()), (short)a.PrefixLength)).ToList()
            }));
    }
}
