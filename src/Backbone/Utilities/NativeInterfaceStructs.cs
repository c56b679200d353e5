/*
 * Mirrors the native getifaddrs list node and the IPv4, IPv6 and link-layer socket address
 * structures for marshalling, so field order and sizes must match the native layouts.
 */
using System;
using System.Runtime.InteropServices;

namespace Backbone.Utilities
{
    /// <summary>
    /// Explicit layout with both fields at offset 0 makes this a union: the one pointer is read
    /// either as a broadcast or as a destination address.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    internal struct ifa_ifu
    {
        [FieldOffset(0)]
        public IntPtr ifu_broadaddr;
        [FieldOffset(0)]
        public IntPtr ifu_dstaddr;
    }

    internal struct ifaddrs
    {
        public IntPtr ifa_next;
        public string ifa_name;
        public uint ifa_flags;
        public IntPtr ifa_addr;
        public IntPtr ifa_netmask;
        public ifa_ifu ifa_ifu;
        public IntPtr ifa_data;
    }

    internal struct in6_addr
    {
        /// <summary>
        /// ByValArray with SizeConst 16 marshals the 16 address bytes inline in the struct rather
        /// than as a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] u6_addr8;
    }

    internal struct sockaddr_in
    {
        public ushort sin_family;
        public ushort sin_port;
        public uint sin_addr;
    }

    internal struct sockaddr_in6
    {
        public ushort sin6_family;
        public ushort sin6_port;
        public uint sin6_flowinfo;
        public in6_addr sin6_addr;
        public uint sin6_scope_id;
    }

    internal struct sockaddr_ll
    {
        public ushort sll_family;
        public ushort sll_protocol;
        public int sll_ifindex;
        public ushort sll_hatype;
        public byte sll_pkttype;
        public byte sll_halen;
        /// <summary>
        /// SizeConst 8 embeds an 8-byte hardware address buffer inline; sll_halen holds how many of
        /// its bytes are in use.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] sll_addr;
    }
}
