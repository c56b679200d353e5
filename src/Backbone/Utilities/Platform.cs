/*
 * Class-based enumeration with one instance per operating system. Each subclass supplies its unzip
 * root and GUI directory. UnzipDirectory adds a fixed subfolder to the subclass's root. Path
 * encoding, path decoding and IPv4 mask lookup pass values through unchanged unless a subclass
 * overrides them.
 */
using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using Backbone.Utilities.Logging;
using Backbone.Utilities.NhcExceptions;

namespace Backbone.Utilities
{
	public abstract class Platform : ClassBasedEnum<Platform>
	{
		protected const string GUI_BUNDLE_ID = "be.elvinix.homecontrol.configurator";
		public static readonly Platform Windows = new WindowsPlatform();
		public static readonly Platform Linux = new LinuxPlatform();
		public static readonly Platform Mac = new MacPlatform();

		protected abstract string UnzipRootDirectory { get; }

		public abstract string GUIDirectory { get; }

		public string UnzipDirectory
		{
			get
			{
				// Logs the detected OS every time this property is read, not just once.
				Debug.WriteLine("Detected operating system {0} (platform Id = {1}, value {2}).", ToString(),
				                Environment.OSVersion.Platform, ((int) Environment.OSVersion.Platform));
				string unzipRoot = UnzipRootDirectory;
				// A null or empty root throws InternalErrorException before any path is built.
				if (string.IsNullOrEmpty(unzipRoot))
				{
					throw new InternalErrorException("Could not start unzipping binaries.");
				}
				return Path.Combine(unzipRoot, "1AVG727");
			}
		}

		public virtual IPAddress GetIPv4Mask(UnicastIPAddressInformation uni)
		{
			return uni.IPv4Mask;
		}

		public virtual string EncodePath(string path)
		{
			return path;
		}

		public virtual string DecodePath(string path)
		{
			return path;
		}
	}
}
