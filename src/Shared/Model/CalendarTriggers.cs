/*
 * Holds the CalendarTrigger elements that appear directly under one calendar triggers element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Shared.Model
{
    [Serializable]
    public class CalendarTriggers
    {
        public CalendarTriggers()
        {
        }

        [XmlElement("CalendarTrigger")]
        public List<CalendarTrigger> CalendarTriggerList { get; set; }
    }
}
