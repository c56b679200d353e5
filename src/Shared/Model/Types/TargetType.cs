/*
 * Start and stop targets, written to XML as start and stop.
 */
namespace Shared.Model.Types
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public enum TargetType
    {
        [XmlEnum("start")]
        Start,

        [XmlEnum("stop")]
        Stop
    }
}
