/*
 * Stop is 0 and Start is 1, following declaration order.
 */
namespace Hal.Enums
{
    public enum StartStopEnum
    {
        Stop,
        Start
    }
}
