/*
 * Holds an API version as a major and minor number, formats it as text such as v2.5 or 2.5, and
 * parses that text back. Versions are compared by packing both numbers into one 64-bit value.
 */
#region Using directives

using System;

#endregion

namespace IIpInterfaceProxy
{
    public class APIVersion
    {
        public APIVersion(uint major, uint minor)
        {
            Major = major;
            Minor = minor;
        }

        public override string ToString()
        {
            return ToString(true);
        }

        public string ToString(Boolean extended)
        {
            return string.Format("{0}{1}.{2}", extended ? "v"  : string.Empty, Major, Minor);
        }

        /// <summary>
        /// Strips leading 'v' characters and splits on dots, so "v1.4" gives 1.4. At least two
        /// numeric parts are required; extra parts are ignored, and a missing or non-numeric part
        /// throws.
        /// </summary>
        public static APIVersion Parse(string str)
        {
            str = str.TrimStart(new[] { 'v' });
            string[] components = str.Split(new[] { '.' });
            return new APIVersion(uint.Parse(components[0]), uint.Parse(components[1]));
        }

        public uint Major { get; private set; }
        public uint Minor { get; private set; }

        public override bool Equals(object obj)
        {
            if ((obj != null) && (obj is APIVersion))
            {
                return toOneNumber() == (obj as APIVersion).toOneNumber();
            }
            return false;
        }

        public override int GetHashCode()
        {
            return (int)(toOneNumber());
        }

        /// <summary>
        /// Major takes the high 32 bits and Minor the low ones, so the major number dominates. v1.9
        /// packs to 4294967305 and v2.0 to 8589934592, hence v1.9 &lt; v2.0.
        /// </summary>
        private ulong toOneNumber()
        {
            return ((ulong)Major << 32) + (ulong)Minor;
        }

        public static bool operator >(APIVersion v1, APIVersion v2)
        {
            return (v1.toOneNumber() > v2.toOneNumber());
        }

        public static bool operator ==(APIVersion v1, APIVersion v2)
        {
            return (v1.toOneNumber() == v2.toOneNumber());
        }

        public static bool operator !=(APIVersion v1, APIVersion v2)
        {
            return ! (v1.toOneNumber() == v2.toOneNumber());
        }

        public static bool operator <(APIVersion v1, APIVersion v2)
        {
            return (v1.toOneNumber() < v2.toOneNumber());
        }

        public static bool operator >=(APIVersion v1, APIVersion v2)
        {
            return (v1.toOneNumber() >= v2.toOneNumber());
        }

        public static bool operator <=(APIVersion v1, APIVersion v2)
        {
            return (v1.toOneNumber() <= v2.toOneNumber());
        }
    }
}
