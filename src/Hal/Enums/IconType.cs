/*
 * Lists icon kinds numbered implicitly from zero, Party 0 through ReadingLamp 21, so adding a
 * member anywhere but the end renumbers those after it.
 */
using System.Reflection;

namespace Hal.Enums
{
    [Obfuscation(Feature = "renaming", Exclude = true)]
    public enum IconType
    {
        Party,
        General,
        WatchingTv,
        Cosy,
        Reading,
        Dining,
        Relax,
        Shower,
        Garden,
        Terrace,
        Play,
        Cleaning,
        WakeUp,
        Breakfast,
        Asleep,
        KidsAsleep,
        Holiday,
        Timer,
        Off,
        Day,
        Night,
        ReadingLamp
    }
}
