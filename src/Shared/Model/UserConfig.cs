/*
 * Root of the user configuration XML: the UserConfig element, with its version attribute and one
 * Locations child element.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Shared.Model
{
    [Serializable]
    [XmlRoot("UserConfig")]
    public class UserConfig
    {
        public UserConfig()
        {
        }

        [XmlElement(ElementName = "Locations")]
        public Locations Locations { get; set; }

        [XmlAttribute(AttributeName = "version")]
        public string Version { get; set; }
    }
}
