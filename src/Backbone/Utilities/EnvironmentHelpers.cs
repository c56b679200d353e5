using System;
using System.IO;

namespace Backbone.Utilities
{
    /// <summary>
    /// Helpful functions about the running environment.
    /// </summary>
    public static class EnvironmentHelpers
    {
        /// <summary>
        /// uses Environment.OSVersion to deduce whether we're using windows, unix, or mac, and returns the appropriate platform
        /// </summary>
        public static Platform RunningPlatform
        {
            get
            {
                var platform = Environment.OSVersion.Platform;
                switch (platform)
                {
                    // A Unix ID also covers macOS here, so the four macOS root folders tell it
                    // apart; missing any one of them means Linux.
                    case PlatformID.Unix:
                        // This method is suggested by MS. http://www.mono-project.com/FAQ:_Technical#How_to_detect_the_execution_platform_.3F
                        if (Directory.Exists("/Applications")
                            && Directory.Exists("/System")
                            && Directory.Exists("/Users")
                            && Directory.Exists("/Volumes"))
                            return Platform.Mac;
                        return Platform.Linux; // else

                    case PlatformID.MacOSX:
                        return Platform.Mac;

                    // Every other platform ID counts as Windows.
                    default:
                        return Platform.Windows;
                    }
            }
        }
    }
}
