/*
 * Wraps one Behaviour element, used for the condition-true and condition-false branches of an
 * action.
 */
using System;
using System.Xml.Serialization;

namespace Shared.Model
{
    [Serializable]
    public class BehaviourCondition
    {
        public BehaviourCondition()
        {
        }

        [XmlElement("Behaviour")]
        public Behaviour Behaviour { get; set; }
    }
}
