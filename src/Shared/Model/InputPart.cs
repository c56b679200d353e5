/*
 * Forwards the properties of an optional Input and returns fixed defaults when none is wrapped.
 * The second constructor carries smartphone and touch flags instead of an Input.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Model.Types;
using Shared.ElvinixValues;


namespace Shared.Model
{
    public class InputPart
    {

        Input _input;

        public InputPart(Input input)
        {
            _input = input;
        }
        /// <summary>
        /// With no Input, every forwarding property returns its default. The flags are set only
        /// here, so the first constructor leaves them false.
        /// </summary>
        public InputPart(bool isSmartPhone, bool isTouch)
        {
            IsSmartPhone = isSmartPhone;
            IsTouch = isTouch;
            _input = null;
        }


        public bool IsTouch { get; private set; }
        public bool IsSmartPhone { get; private set; }
        public string Name { get { return _input == null ? null : _input.Name; } }
        public InputType Type { get { return _input == null ? InputType.PushButtonx1 : _input.Type; } }
        /// <summary>
        /// With no Input, each call returns a new empty list, so items added to it are lost.
        /// </summary>
        public List<ElvinixValue> GeneralValues { get { return _input != null ? _input.GeneralValues : new List<ElvinixValue>(); } }
        public uint Index { get { return _input == null ? 0 : _input.Index; } }
        public MoodButtonIcon MoodButtonIcon { get { return (_input == null) ? MoodButtonIcon.General : _input.Icon; } }
        public SjiekType SjiekType { get { return _input == null ? SjiekType.MotorController : _input.SjiekType; }/*Only relevant for shutter and vanes*/ }

        public bool HasConfigurableParameters
        {
            get
            {
                // This is always false when no Input is wrapped, because the fallback list is
                // empty.
                return GeneralValues.Count > 0;
            }
        }
    }
}
