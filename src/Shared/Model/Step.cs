/*
 * Maps a step element holding one ActionStep child element.
 */
using System;
using System.Xml.Serialization;

namespace Shared.Model
{
    [Serializable]
    public class Step
    {
        public Step()
        {
        }

        [XmlElement(ElementName = "ActionStep")]
        public ActionStep ActionStep { get; set; }
    }
}
