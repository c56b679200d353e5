/*
 * Lists language codes numbered from zero; pl_DELETED holds 4, so de is 5 and sv is 6.
 */
using System.Reflection;

namespace Hal.Enums
{
    [Obfuscation(Feature = "renaming", Exclude = true)]
    public enum LanguageEnum
    { 
        nl,
        fr,
        en,
        sk,
        pl_DELETED,
        de,
        sv
    }
}
