/*
 * Wraps one Output and adds four lists of values: on and off values plus their ConditionFalse
 * counterparts, each starting empty. Name, OutputId, OutputType and GeneralValues read through to
 * the wrapped Output, so changes to it show here.
 */
using System;
using System.Collections.Generic;
using Shared.Model.Types;
using Shared.ElvinixValues;

namespace Shared.Model
{
    public class OutputPart
    {
        /// <summary>
        /// No null check is made here; a null output makes the pass-through properties and
        /// HasConfigurableParameters throw NullReferenceException.
        /// </summary>
        public OutputPart(Output output)
        {
            _output = output;
            OnValues = new List<ElvinixValue>();
            OffValues = new List<ElvinixValue>();
            ConditionFalse_OnValues = new List<ElvinixValue>();
            ConditionFalse_OffValues = new List<ElvinixValue>();
        }

        private Output _output { get; set; }

        public List<ElvinixValue> OnValues { get; set; }

        public List<ElvinixValue> OffValues { get; set; }

        public List<ElvinixValue> ConditionFalse_OnValues { get; set; }

        public List<ElvinixValue> ConditionFalse_OffValues { get; set; }

        public string Name
        {
            get { return _output.Name; }
        }

        public List<ElvinixValue> GeneralValues
        {
            get { return _output.GeneralValues; }
        }

        public OutputType OutputType
        {
            get { return _output.Type; }
        }

        public string OutputId
        {
            get { return _output.OutputId; }
        }

        public bool HasConditions { get; set; }

        /// <summary>
        /// True when any of the five lists has an entry; GeneralValues comes from the wrapped
        /// Output, whose constructor sets it to an empty list.
        /// </summary>
        public bool HasConfigurableParameters
        {
            get
            {
                return OnValues.Count + OffValues.Count + GeneralValues.Count + ConditionFalse_OnValues.Count +
                       ConditionFalse_OffValues.Count > 0;
            }
        }
    }
}
