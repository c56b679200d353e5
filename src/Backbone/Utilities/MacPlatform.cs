using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;

namespace Backbone.Utilities
{
    ///<summary>Implements IPlatform methods for Mac.</summary>
    internal class MacPlatform : Platform
    {
        public MacPlatform()
        {
        }

        ///<summary>Returns the user's personal directory.</summary>
        protected override string UnzipRootDirectory
        {
            // Unzipping starts directly in the personal folder, not inside the app container used
            // by GUIDirectory.
            get { return Environment.GetFolderPath(Environment.SpecialFolder.Personal); }
        }

        /// <summary>Directory used by the GUI (inside the app container below the user's personal directory).</summary>
        public override string GUIDirectory
        {
            get
            {
                // Computed on every read, so a change to the personal folder is picked up without
                // caching.
                var userFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // Gives Personal/Library/Containers/<GUI_BUNDLE_ID>/Data, the per-app container
                // layout below the user's folder.
                return Path.Combine(userFolder, "Library", "Containers", GUI_BUNDLE_ID, "Data");
            }
        }

        /// <summary>Calculate IPv4 mask for unicast address.</summary>
        public override IPAddress GetIPv4Mask(UnicastIPAddressInformation uni)
        {
            // The mask calculation is delegated to IpInfoTools.
            return IpInfoTools.GetIPv4Mask(uni);
        }
    }
}
