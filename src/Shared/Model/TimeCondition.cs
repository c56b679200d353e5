/*
 * Maps a time condition as a list of its Parameter child elements.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Shared.Model
{
    [Serializable]
    public class TimeCondition
    {
        public TimeCondition()
        {

        }

        [XmlElement(ElementName = "Parameter")]
        public List<Parameter> Parameters { get; set; }
    }
}
