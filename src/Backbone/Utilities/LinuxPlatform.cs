/*
 * Linux values for the platform: the system temp directory as the unzip root, a Local Store folder
 * under the application data folder for the GUI, and a netmask lookup done through libc interface
 * data.
 */
using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;

namespace Backbone.Utilities
{
    class LinuxPlatform : Platform
    {
        public LinuxPlatform()
        {
        }

        protected override string UnzipRootDirectory
        {
            get { return Path.GetTempPath(); }
        }

        public override string GUIDirectory
        {
            get
            {
                // This is the application data directory.
                var localAppDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // Return the path to the Local Store
                return Path.Combine(localAppDir, GUI_BUNDLE_ID, "Local Store");
            }
        }

        public override IPAddress GetIPv4Mask(UnicastIPAddressInformation uni)
        {
            return IpInfoTools.GetIPv4Mask(uni);
        }
    }
}
