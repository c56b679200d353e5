/*
 * Numbers message types 0 to 12 consecutively, then Reserved at 15, leaving 13 and 14 unassigned.
 */
namespace Hal.Enums
{
    public enum MessageTypeEnum { 
        Action_ack = 0,
        Management_ack = 1,
        InputAction = 2,
        OutputCommand = 3,
        BroadcastAnswer = 4,
        Management = 5,
        Broadcast = 6,
        Answer = 7,
        Question = 8,
        Dummy = 9,
        ButtonId = 10,
        TunnelData = 11,
        FlashEngine = 12,
        Reserved = 15
    }
}
