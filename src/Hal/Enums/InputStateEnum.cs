/*
 * Input states as bit flags; SeeInput, 240, covers bits 16, 32, 64 and 128.
 */
using System;
namespace Hal.Enums
{
    [Flags]
    public enum InputStateEnum
    {
        Nop = 1,
        Released = 2,
        Pressed = 4,
        LongPressed1 = 8,
        SendData = 16,
        Triggered = 32,
        LongPressed2 = 64,
        SeeInput = 240
    }
}
