/*
 * Converts a uint to upper-case hex with no prefix or padding, and parses hex text back; for
 * example, 255 becomes "FF". Parsing throws on text that is not valid hex or that overflows a
 * uint.
 */
namespace ValnoNex.Utilities
{
    public static class NumeralHelper
    {
        public static string ConvertDecimalToHexadecimalString(uint decValue)
        {
            return decValue.ToString("X");
        }

        public static uint ConvertHexadecimalStringToDecimal(string hexValue)
        {
            return uint.Parse(hexValue, System.Globalization.NumberStyles.HexNumber);
        }
    }
}
