/*
 * Holds a MAC address as a 64-bit integer, built from a number or a bare hex string. Equality,
 * hashing, ordering and formatting all work on that one Address value.
 */
using System;
using System.Globalization;
namespace Backbone.Utilities
{
    public class MacAddress
    {
        public MacAddress(long address)
        {
            Address = address;
        }

        public MacAddress(string address)
        {
            // AllowHexSpecifier accepts only hex digits, with no "0x" prefix, separators or
            // surrounding spaces. For example, "1A2B" gives 6699, and "00:1A" throws
            // FormatException.
            Address = long.Parse(address, NumberStyles.AllowHexSpecifier);
        }

        public long Address { get; private set; }

        protected bool Equals(MacAddress other)
        {
            return Address == other.Address;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact type check means a subclass instance never equals a base instance, even
            // when both hold the same Address.
            if (obj.GetType() != GetType()) return false;
            return Equals((MacAddress)obj);
        }

        public override int GetHashCode()
        {
            return Address.GetHashCode();
        }

        public override string ToString()
        {
            // "x8" gives lowercase hex padded to at least eight digits, so 6699 prints as
            // "00001a2b". Longer values print in full.
            return ToString("x8");
        }
        public string ToString(string format)
        {
            // A null or empty format falls back to plain decimal output.
            var formatString = string.IsNullOrEmpty(format) ? "{0}" : "{0:" + format + "}";
            return string.Format(formatString, Address);
        }
        #region operators
        public static bool operator ==(MacAddress left, MacAddress right)
        {
            return Object.Equals(left, right);
        }

        public static bool operator !=(MacAddress left, MacAddress right)
        {
            return !Object.Equals(left, right);
        }

        public static bool operator <(MacAddress left, MacAddress right)
        {
            // A null operand makes each ordering operator return false, so a<b and a>=b can both
            // be false.
            if (left == null) return false;
            if (right == null) return false;
            return left.Address < right.Address;
        }
        public static bool operator <=(MacAddress left, MacAddress right)
        {
            if (left == null) return false;
            if (right == null) return false;
            return left.Address <= right.Address;
        }
        public static bool operator >(MacAddress left, MacAddress right)
        {
            if (left == null) return false;
            if (right == null) return false;
            return left.Address > right.Address;
        }
        public static bool operator >=(MacAddress left, MacAddress right)
        {
            if (left == null) return false;
            if (right == null) return false;
            return left.Address >= right.Address;
        }
        public static implicit operator uint(MacAddress a)
        {
            // The cast keeps only the low 32 bits, so 0x100000005 becomes 5.
            return (uint)a.Address;
        }

        public static implicit operator MacAddress(uint i)
        {
            return new MacAddress((long)i);
        }
        #endregion
    }
}
