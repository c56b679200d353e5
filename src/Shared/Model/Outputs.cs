/*
 * Wraps the Output elements of an XML document in OutputList, one entry per Output element.
 */
using Shared.Model;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Shared.Model
{
    public class Outputs
    {
        public Outputs()
        {
        }

        [XmlElement(ElementName = "Output")]
        public List<Output> OutputList { get; set; }
    }
}
