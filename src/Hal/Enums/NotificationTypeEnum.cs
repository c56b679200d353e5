/*
 * Three notification kinds, numbered 0 to 2 in declaration order.
 */
namespace Hal.Enums
{
    public enum NotificationTypeEnum
    {
        UserAlarm,
        UserNotification,
        SystemNotification
    };
}
