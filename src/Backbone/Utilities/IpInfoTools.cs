/*
 * Finds the IPv4 netmask of a given unicast address by walking the interface list that libc's
 * getifaddrs returns and taking the netmask from the entry whose address matches. It returns null
 * when no entry matches and throws SystemException when getifaddrs reports failure. The finally
 * block frees the list whether the method returns a mask, finds nothing or throws.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace Backbone.Utilities
{
    public static class IpInfoTools
    {
        /// <summary>
        /// Address family values as Linux defines them, used to sort entries by sin_family.
        /// </summary>
        const int AF_INET = 2;
        const int AF_INET6 = 10;
        const int AF_PACKET = 17;

        [DllImport("libc")]
        static extern int getifaddrs(out IntPtr ifap);

        [DllImport("libc")]
        static extern void freeifaddrs(IntPtr ifap);

        public static IPAddress GetIPv4Mask(UnicastIPAddressInformation uni)
        {
            IntPtr ifap;
            if (getifaddrs(out ifap) != 0)
            {
                throw new SystemException("getifaddrs() failed");
            }

            try
            {
                IntPtr ifaptr = ifap;
                while (ifaptr != IntPtr.Zero)
                {
                    ifaddrs ifa = (ifaddrs)Marshal.PtrToStructure(ifaptr, typeof(ifaddrs));
                    if (ifa.ifa_addr != IntPtr.Zero)
                    {
                        // Every address is first read as sockaddr_in only to get its family field,
                        // which then decides how the entry is treated.
                        var sockInet = (sockaddr_in)Marshal.PtrToStructure(ifa.ifa_addr, typeof(sockaddr_in));
                        switch (sockInet.sin_family)
                        {
                            case AF_INET6:
                                break;
                            case AF_INET:
                            case 528:
                                var addressInet = (sockaddr_in)Marshal.PtrToStructure(ifa.ifa_addr, typeof(sockaddr_in));
                                var address = new IPAddress(addressInet.sin_addr);
                                // IPAddress.Equals compares the address bytes, and on a match the
                                // netmask field of the same entry gives the mask.
                                if (Equals(address, uni.Address))
                                {
                                    var maskInet = (sockaddr_in)Marshal.PtrToStructure(ifa.ifa_netmask, typeof(sockaddr_in));
                                    return new IPAddress(maskInet.sin_addr);
                                }
                                break;
                            case AF_PACKET:
                                break;
                            default:
                                // unrecognised data; ignore silently
                                break;
                        }
                    }

                    // ifa_next links the entries, and a zero pointer ends the list.
                    ifaptr = ifa.ifa_next;
                }
            }
            finally
            {
                freeifaddrs(ifap);
            }

            // might return NULL if not found, which is also valid
            return null;
        }
    }
}
