/*
 * Supplies the folders used for logs and settings. LogPath prefers the app's external files
 * directory and falls back to the personal documents folder when that directory is null.
 * SettingsPath always uses the documents folder.
 */
using System;
using System.IO;
using Android.App;
using Java.IO;

namespace ValnoNex.Utilities
{
    /// <summary>
    /// Helper for path
    /// </summary>
    public static class PathHelper 
    {
        public static string LogPath 
        {
            get
            {
                 Java.IO.File externalFolderPath = Application.Context.GetExternalFilesDir(null);
                 if (externalFolderPath != null)
                 {
                     return  externalFolderPath.AbsolutePath;
                 }

                return ResourcesPath;
            }
                
        }

        public static string SettingsPath 
        {
            get
            {
                return ResourcesPath;
            }
        }

        private static string ResourcesPath 
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }
        }
    }
}
