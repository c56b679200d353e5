/*
 * Two motor kinds with implicit values: deadman is 0, stepping is 1.
 */
namespace Hal.Enums
{
    [System.Reflection.ObfuscationAttribute(Feature = "renaming", Exclude = true)]
    public enum MotorType
    {
        deadman,
        stepping        
    }
}
