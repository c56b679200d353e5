/*
 * Describes one input as an XML-serializable record. Its scalar settings map to attributes, and
 * each repeated Parameter element becomes one entry of Parameters.
 */
using Shared.Localization;
using Shared.Model.Types;
using Shared.ElvinixValues;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Shared.Model
{
  [Serializable]
  public class Input
  {
    public Input()
    {
      // Starting GeneralValues empty lets callers add values without a null check. Parameters gets
      // no such start and stays null until something assigns it.
      GeneralValues = new List<ElvinixValue>();
    }
    

    [XmlAttribute("name")]
    public string Name { get; set; }

    [XmlAttribute("type")]
    public InputType Type { get; set; }

    [XmlAttribute("index")]
    public uint Index { get; set; }

    [XmlAttribute("sjiekType")]
    public SjiekType SjiekType { get; set; }

    [XmlAttribute("icon")]
    public MoodButtonIcon Icon { get; set; }

    [XmlElement("Parameter")]
    public List<Parameter> Parameters { get; set; }

    [XmlAttribute("min")]
    public int Min { get; set; }

    [XmlAttribute("max")]
    public int Max { get; set; }    


    [XmlAttribute("inputId")]
    public string InputId { get; set; }    

    public List<ElvinixValue> GeneralValues { get; set; }   
  }
}
