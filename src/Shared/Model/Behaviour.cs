using System;
using System.Xml.Serialization;

namespace Shared.Model
{
    [Serializable]
    public class Behaviour
    {
        /// <summary>
        /// Parameterless constructor required by XmlSerializer.
        /// </summary>
        public Behaviour()
        {
        }

        /// <summary>
        /// Gets or sets the steps to be done to all outputs when turned on.
        /// </summary>
        [XmlElement("StepsOn", IsNullable = false)]
        public ActionSteps StepsOn { get; set; }

        /// <summary>
        /// Gets or sets the steps to be done to all outputs when turned off.
        /// </summary>
        [XmlElement("StepsOff", IsNullable = false)]
        public ActionSteps StepsOff { get; set; }

        /// <summary>
        /// Gets or sets the alarm to be created when turned on.
        /// </summary>
        [XmlElement("OnStepsAlarm")]
        public Alarm OnStepsAlarm { get; set; }

        /// <summary>
        /// Gets or sets the alarm to be created when turned off.
        /// </summary>
        [XmlElement("OffStepsAlarm")]
        public Alarm OffStepsAlarm { get; set; }
    }
}
