/*
 * Holds app-wide static state: foreground and background flags, the latest background time, and a
 * buffered root notification that is null when none is held.
 */
using System;
using Android.App;
using ValnoNex.Shared;

namespace ValnoNex
{
    public static class ApplicationRunningState
    {
        public static bool AnActivityIsInForeground = false;
        public static bool AppWentToBackground = true;
        public static DateTime LatestBackgroundTimeStamp = DateTime.Now;

        public static IIpInterfaceProxy.IpProxyNotificationEventArgs BufferedRootNotification = null;
    }
}
