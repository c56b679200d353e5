/*
 * Maps one module element for XmlSerializer: the name and type attributes, plus each Input and
 * Output child element collected straight into its list without a wrapping element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Shared.Model
{
    [Serializable]
    public class Module
    {
        public Module()
        {
        }

        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }

        [XmlAttribute(AttributeName = "type")]
        public string Type { get; set; }

        [XmlElement(ElementName = "Input")]
        public List<Input> Inputs { get; set; }

        [XmlElement(ElementName = "Output")]
        public List<Output> Outputs { get; set; }
    }
}
