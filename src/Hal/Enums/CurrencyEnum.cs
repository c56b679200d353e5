/*
 * Lists currencies numbered from zero in declaration order: Euro 0, PoundSterling 1, SwedishKrona
 * 2.
 */
using System.Reflection;

namespace Hal.Enums
{
    [Obfuscation(Feature = "renaming", Exclude = true)]
    public enum CurrencyEnum
    {
        Euro,
        PoundSterling,
        SwedishKrona
    }
}
