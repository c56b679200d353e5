/*
 * Splits locations into a single DefaultLocation element and any number of repeated Location
 * elements, which are read into NormalLocations.
 */
using Shared.Model.Types;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Shared.Model
{
    [Serializable]
    public class Locations
    {
        public Locations()
        {
        }

        [XmlElement("DefaultLocation")]
        public Location DefaultLocation { get; set; }

        [XmlElement("Location")]
        public List<Location> NormalLocations { get; set; }
    }
}
