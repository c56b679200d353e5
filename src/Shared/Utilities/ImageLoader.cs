/*
 * Builds location icon file names and paths from numeric icon ids, and opens location images
 * embedded in the executing assembly. Windows names carry an @2x suffix, while iOS names are
 * joined to the shared LocationImages folder path.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Shared.Utilities
{
    public static class ImageLoader
    {
        public static string GetLocationImageNameForIconIdWindows(uint id)
        {
            return string.Format("{0}{1}@2x.png", Constants.LOCATION_ICON_PREFIX, id);
        }

        public static string GetLocationImageNameForIconIdIOS(uint id)
        {
            var imageName = string.Format("{0}{1}.png", Constants.LOCATION_ICON_PREFIX, id);
            return Path.Combine(Constants.LOCATIONIMAGES_RESOURCE_PATH_IOS, imageName);
        }

        public static Stream LoadLocationImageStreamFromEmbeddedResource(string name)
        {
            // The resource name joins three parts with dots: the assembly's simple name,
            // Shared.Resources.LocationImages and the given file name.
            var assembly = Assembly.GetExecutingAssembly();

            // generated resources don't seem to follow the namespace naming convention, so this is how we access them:
            var resourceName = string.Format(
                "{0}.{1}.{2}",
                Assembly.GetExecutingAssembly().GetName().Name,
                Constants.LOCATIONIMAGES_RESOURCE_LOCATION,
                name);

            // GetManifestResourceStream returns null when no resource has that name. The caller
            // owns the returned stream and must dispose it.
            return assembly.GetManifestResourceStream(resourceName);
        }

        public static List<string> LoadLocationIconFromResourceIOS()
        {
            var icons = new List<string>();

            // Ids 0 to 87 produce 88 paths, the same range that the modulo 88 fallback in
            // LocationIconManager can yield.
            for (uint id = 0; id < 88; id++)
            {
                var imageName = Constants.LOCATION_ICON_PREFIX + id + Constants.LOCATION_ICON_EXTENSION;
                icons.Add(Path.Combine(Constants.LOCATIONIMAGES_RESOURCE_PATH_IOS, imageName));
            }

            return icons;
        }
    }
}
