/*
 * Pairs one automation value with its type and a position number, and builds a display name from
 * the localized type text.
 */
using Shared.Localization;
using Shared.ElvinixValues;
using Shared.Model.Types;

namespace Shared.Model
{
    public class AutomationPart
    {
        int _index;

        public AutomationPart(AutomationPartType type, ElvinixValue elvinixValue, ParameterType paramType, int index)
        {
            ElvinixValue = elvinixValue;
            AutomationType = type;

            _index = index;
        }

        private string LocalizedBaseName
        {
            get { return Localizer.GetText(AutomationType.ToString()); }
        }

        public string Name
        {
            get
            {
                // Joins the localized text for the type name with the index; when the key is
                // missing, Localizer returns an empty string, so index 2 gives " 2".
                return LocalizedBaseName + " " + _index;
            }
        }

        public ElvinixValue ElvinixValue { get; private set; }

        public AutomationPartType AutomationType { get; private set; }

        public bool HasConfigurableParameters
        {
            get
            {
                return true;
            }
        }
    }
}
