/*
 * Keeps the parts of a loaded user configuration that the app uses: its locations, version and the
 * raw XML it came from. It also loads the location icon streams from embedded resources on first
 * use.
 */
using System.IO;
using System.Collections.Generic;
using Shared.Utilities;

namespace Shared.Model.Infra
{
    public class NhcModel
    {
        /// <summary>
        /// Icon ids 0 through 87 are loaded, one stream for each id.
        /// </summary>
        public const int LOCATION_ICON_COUNT = 88;
        
        private readonly List<Stream> _locationIcons = new List<Stream>();

        public NhcModel(UserConfig userConfig, string rawXmlData)
        {
            Locations = userConfig.Locations;
            RawXMLData = rawXmlData;

            VersionNumber = userConfig.Version;
        }

        public string VersionNumber { get; private set; }
       
        public string RawXMLData { get; private set; }
       
        public Locations Locations { get; private set; }
       
        internal IEnumerable<Stream> LocationIcons
        {
            get
            {
                // The lock keeps concurrent first calls from filling the list twice. The first
                // access loads all 88 streams, and later calls return the same list and streams.
                lock (_locationIcons)
                {
                    if (_locationIcons.Count == 0)
                    {
                        for (uint iconIndex = 0; iconIndex < LOCATION_ICON_COUNT; iconIndex++)
                            _locationIcons.Add(ImageLoader.LoadLocationImageStreamFromEmbeddedResource(ImageLoader.GetLocationImageNameForIconIdWindows(iconIndex)));
                    }

                    return _locationIcons;
                }
            }
        }
    }
}
