/*
 * Wraps the list of ActionStep XML elements read directly under one steps element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Shared.Model
{
    [Serializable]
    public class ActionSteps
    {
        public ActionSteps()
        {
        }

        [XmlElement("ActionStep")]
        public List<ActionStep> ActionStepList { get; set; }
    }
}
