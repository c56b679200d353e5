/*
 * Windows platform: it unzips under the user's temp path, keeps GUI data under the roaming
 * application data folder, and converts between backslash and forward-slash separators.
 */
using System;
using System.IO;

namespace Backbone.Utilities
{
	internal class WindowsPlatform : Platform
	{
		protected override string UnzipRootDirectory
		{
			get { return Path.GetTempPath(); }
		}

		public override string GUIDirectory
		{
			get
			{
				string myAppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				return Path.Combine(myAppData, GUI_BUNDLE_ID, "Local Store");
			}
		}

		public override string EncodePath(string path)
		{
			// EncodePath turns backslashes into forward slashes and DecodePath turns them back, so
			// a\b becomes a/b and back again.
			return path.Replace('\\', '/');
		}

		public override string DecodePath(string path)
		{
			return path.Replace('/', '\\');
		}
	}
}
