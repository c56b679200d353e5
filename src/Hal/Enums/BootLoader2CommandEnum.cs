/*
 * Lists bootloader commands numbered implicitly from zero, so ClearBlock is 0 and Exit is 9;
 * inserting a member shifts every later value.
 */
namespace Hal.Enums
{
    public enum BootLoader2CommandEnum
    {
        ClearBlock,
        ShadowBlock,
        GetFlashBlockSize,
        GetMissedCommands,
        PatchCurrentBlock,
        CommitCurrentBlock,
        EraseRange,
        Init,
        Check,
        Exit
    }
}
