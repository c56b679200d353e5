using System;
using System.Collections.Generic;
using System.Linq;

namespace Backbone.Utilities
{
    /// <summary>
    /// Utility class for converting different formats of mac addressing
    /// </summary>
	public static class MacAddressConverter
	{
        /// <summary>
        /// Convert IEnumerable<byte> Mac address to MacAddress without changing the order of the input bytes
        /// </summary>
        /// <param name="address">The address that should be converted</param>
        public static MacAddress Convert(IEnumerable<byte> address)
        {
            return Convert(address, 0);
        }
        /// <summary>
        /// Convert IEnumerable<byte> Mac address to MacAddress without changing the order of the input bytes
        /// </summary>
        /// <param name="address">The address that should be converted</param>
        /// <param name="startIndex">Index at which to start reading address</param>
        public static MacAddress Convert(IEnumerable<byte> address, UInt32 startIndex)
        {
        // An array is used as is, anything else is copied once with ToArray; a null address throws
        // ArgumentNullException here, before the null test below.
        var bytes = address as byte[] ?? address.ToArray();
        // Only the total length is checked, not startIndex + 4, so a non-zero startIndex near the
        // end throws IndexOutOfRangeException.
        if(address == null || bytes.Length < 4)
                throw new ArgumentException("Expected array of 4 bytes");
            // The first byte becomes the most significant: bytes 0x0A,0x0B,0x0C,0x0D give
            // 0x0A0B0C0D.
            return new MacAddress((uint)(bytes[startIndex] << 24
                                                  | bytes[startIndex + 1] << 16
                                                  | bytes[startIndex + 2] << 8
                                                  | bytes[startIndex + 3]));
        }
        /// <summary>
        /// Converts the byte array to a MacAddress while reversing the byte order of the array
        /// </summary>
        /// <param name="address">The byte array containing the mac address in little endian format</param>
        public static MacAddress ConvertReverseOrder(byte[] address)
        {
            return ConvertReverseOrder(address, 0);
        }
        /// <summary>
        /// Converts the byte array to a MacAddress while reversing the byte order of the array
        /// </summary>
        /// <param name="address">The byte array containing the mac address in little endian format</param>
        /// <param name="startIndex">Index at which to start reading address</param>
        public static MacAddress ConvertReverseOrder(byte[] address, UInt32 startIndex)
        {
            // As in Convert, the length test ignores startIndex; a short remainder throws
            // IndexOutOfRangeException.
            if(address == null || address.Length < 4)
                throw new ArgumentException("Expected array of 4 bytes");
            // The last of the four bytes becomes the most significant: bytes 0x0A,0x0B,0x0C,0x0D
            // give 0x0D0C0B0A.
            return new MacAddress((uint)(address[startIndex + 3] << 24
                                                  | address[startIndex + 2] << 16
                                                  | address[startIndex + 1] << 8
                                                  | address[startIndex]));
        }
	}
}
