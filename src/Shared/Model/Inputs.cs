/*
 * Collects the Input elements into InputList and keeps the Touch and SmartPhone elements as plain
 * strings.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Shared.Model
{
  public class Inputs
  {
    public Inputs()
    {
    }

    [XmlElement("Input")]
    public List<Input> InputList { get; set; }

    [XmlElement("Touch")]
    public string Touch { get; set; }

    [XmlElement("SmartPhone")]
    public string SmartPhone { get; set; }
    
  }
}
