/*
 * Models an action that is read from XML, with more lists filled outside XML. BeginInitialize asks
 * the proxy for the action's full name, and ReadNameResponseCallback parses it into the ActionName
 * helper, sets IsInitialized and raises ModelUpdate. ChangeName keeps the tag prefix, sends the
 * new full name and raises ModelUpdate without waiting for the reply. GetElvinixValues collects
 * the values of every input, automation, condition, output and alarm part, and
 * BeginInitializeContent starts the ones still uninitialized. UpdateStateValueCallback stores the
 * latest state value and passes it to ValueChanged subscribers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;
using IIpInterfaceProxy;
using Shared.ElvinixValues;
using Shared.Model.Infra;
using Shared.Model.Types;

namespace Shared.Model
{
    /// <summary>
    /// The class that represents an action.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("UId={UniqueId},ElvinixId={ElvinixId}")]
    public class Action : ModelElement
    {
        public event StateActionChangedDelegate ValueChanged;
        /// <summary>
        /// State value that means "on" for general purpose and alarm-only actions, and the default
        /// they start with.
        /// </summary>
        public const uint ACTIONSTATE_SWITCH_VALUE_ISON = 100;

        private const uint DEFAULT_PROGRESS_PERCENTAGE = 50;
        private const uint DEFAULT_PROGRESS_TEMPERATURE = 18;
        private const uint DEFAULT_SWITCH_VALUE = 100;
        private const uint DEFAULT_VENTILATION_VALUE = 1;

        /// <summary>
        /// Splits the full name into tag prefix and short name; its parts stay null until a
        /// read-name reply initializes it, so Name returns null before then.
        /// </summary>
        private ActionName _actionName;

        [XmlAttribute("id")]
        public string ElvinixId { get; set; }

        [XmlAttribute("actionType")]
        public ActionType ActionType { get; set; }

        [XmlElement("Parameter")]
        public Parameter Parameter { get; set; }
        
        [XmlElement("Inputs")]
        public Inputs Inputs { get; set; }
        
        [XmlElement("Outputs", IsNullable = false)]
        public Outputs Outputs { get; set; }

        [XmlElement("CalendarTriggers", IsNullable = false)]
        public CalendarTriggers CalendarTriggers { get; set; }

        [XmlElement("DelayTrigger")]
        public List<DelayTrigger> DelayTriggers { get; set; }
        
        [XmlElement("Condition")]
        public Condition Condition { get; set; }
        
        [XmlElement("Behaviour")]
        public Behaviour Behaviour { get; set; }
        
        [XmlElement("BehaviourTrue")]
        public BehaviourCondition BehaviourTrue { get; set; }
        
        [XmlElement("BehaviourFalse")]
        public BehaviourCondition BehaviourFalse { get; set; }

        [XmlIgnore]
        public string Name
        {
            get { return _actionName.ShortActionName; }
        }

        [XmlIgnore]
        public List<InputPart> InputParts { get; private set; }

        [XmlIgnore]
        public List<AutomationPart> AutomationParts { get; private set; }

        [XmlIgnore]
        public List<ConditionPart> Conditions { get; private set; }

        [XmlIgnore]
        public List<OutputPart> Lights { get; private set; }

        [XmlIgnore]
        public List<OutputPart> Motors { get; private set; }

        [XmlIgnore]
        public List<OutputPart> Others { get; private set; }

        [XmlIgnore]
        public AlarmPart Alarm { get; set; }

        /// <summary>
        /// Starts at 0 until InitializeActionStateDefaultValue or UpdateStateValueCallback sets it.
        /// </summary>
        [XmlIgnore]
        private uint _latestActionStateValue1;

        public uint LatestActionStateValue
        {
            get { return _latestActionStateValue1; }
        }

        [XmlIgnore]
        public string UniqueId { get; private set; }

        public Action()
        {
            InputParts = new List<InputPart>();
            AutomationParts = new List<AutomationPart>();
            Conditions = new List<ConditionPart>();
            Lights = new List<OutputPart>();
            Motors = new List<OutputPart>();
            Others = new List<OutputPart>();
            _actionName = new ActionName();
        }

        /// <summary>
        /// Picks a starting state by action type, for example 50 for a dimmer or motor, 18 for a
        /// thermostat and 1 for ventilation; any type not listed throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal void InitializeActionStateDefaultValue()
        {
            switch (ActionType)
            {
                case ActionType.GeneralPurposeAction:
                case ActionType.OnlyAlarms:
                    _latestActionStateValue1 = ACTIONSTATE_SWITCH_VALUE_ISON;
                    break;
                case ActionType.DimControllerAction:
                case ActionType.SingleButtonDimControllerAction:
                    _latestActionStateValue1 = DEFAULT_PROGRESS_PERCENTAGE;
                    break;
                case ActionType.MotorControllerAction:
                case ActionType.SingleButtonMotorControllerAction:
                    _latestActionStateValue1 = DEFAULT_PROGRESS_PERCENTAGE;
                    break;
                case ActionType.VentilationControllerAction:
                    _latestActionStateValue1 = DEFAULT_VENTILATION_VALUE;
                    break;
                case ActionType.ThermostatAction:
                    _latestActionStateValue1 = DEFAULT_PROGRESS_TEMPERATURE;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public bool MotorControllerActionIsShutter()
        {
            // Only the type of the first output decides, so an action with no outputs is never
            // treated as a shutter or gate.
            if (Outputs.OutputList.Count > 0)
                return (ActionType == ActionType.MotorControllerAction || ActionType == ActionType.SingleButtonMotorControllerAction) && 
                    (Outputs.OutputList[0].Type == OutputType.Shutter || Outputs.OutputList[0].Type == OutputType.Gate);
            return false;
        }

        public void InitializeUniqueId()
        {
            // Prefixes the parameter id with "A", so a Parameter.Id of 12 gives "A12"; Parameter
            // must already be set.
            UniqueId = $"A{Parameter.Id}";
        }

        public override void BeginInitialize()
        {
            // With no proxy, no request is sent and IsInitialized stays false.
            if (NhcRoot.Root.Proxy != null)
            {
                NhcRoot.Root.Proxy.BeginSendRequest(
                                                        new IIpInterfaceProxy.IpProxyRequest.IpProxyRequestReadName
                                                        {
                                                            Id = Parameter.Id
                                                        },
                                                        ReadNameResponseCallback);
            }
        }

        public void BeginInitializeContent()
        {
            // Uses the combined list from GetElvinixValues; InitializeElvinixValue skips nulls,
            // values already initialized and SpecialValue instances.
            foreach (var elvinixValue in GetElvinixValues())
                InitializeElvinixValue(elvinixValue);
        }

        private void InitializeElvinixValue(ElvinixValue elvinixValue)
        {
            if (elvinixValue != null && !elvinixValue.IsInitialized && !(elvinixValue is SpecialValue))
                elvinixValue.BeginInitialize();
        }

        public void ChangeName(string newShortActionName)
        {
            // Keeps the existing tag prefix, so renaming "#CONN#off" to "on" sends "#CONN#on";
            // listeners are told before the proxy answers.
            _actionName.UpdateShortName(newShortActionName);

            NhcRoot.Root.Proxy.BeginSendRequest(
                new IIpInterfaceProxy.IpProxyRequest.IpProxyRequestUpdateName
                {
                    Id = Parameter.Id,
                    NewValue = _actionName.FullActionName
                },
                UpdateNameResponseCallback);

            OnModelUpdate();
        }

        /// <summary>
        /// Subtracts the tag prefix from a 54-character limit once the name is known, so the prefix
        /// "#CONN#" (6 characters) leaves 48, never less than 0; before initialization the full 54
        /// applies.
        /// </summary>
        public int MaxNameLength
        {
            get
            {
                int maxLength;
            
                if (IsInitialized)
                {
                    maxLength = 54 - _actionName.TagPrefix.Length;
                    maxLength = Math.Max(0, maxLength);
                }
                else
                    maxLength = 54;
            
                return maxLength;
            }
        }

        /// <summary>
        /// On success the action counts as initialized even if the response is not a read-name
        /// response and the name stays unset; on failure it only reports a communication error and
        /// stays uninitialized.
        /// </summary>
        void ReadNameResponseCallback(IIpInterfaceProxy.IpProxyResponse.IpProxyResponse response)
        {
            if (response.Success)
            {
                var result = response as IIpInterfaceProxy.IpProxyResponse.IpProxyResponseReadName;
                if (result != null)
                    _actionName.InitializeWithFullName(result.Name);

                InitializationDone();
            }
            else
                NhcRoot.Root.NotifyCommunicationError();
        }

        /// <summary>
        /// A failed rename is only reported; the local name set by ChangeName is kept.
        /// </summary>
        void UpdateNameResponseCallback(IIpInterfaceProxy.IpProxyResponse.IpProxyResponse response)
        {
            if (!response.Success)
                NhcRoot.Root.NotifyCommunicationError();
        }

        void InitializationDone()
        {
            IsInitialized = true;
            OnModelUpdate();
        }

        /// <summary>
        /// Only value1 is stored and sent to ValueChanged; value2 and value3 are ignored.
        /// </summary>
        internal void UpdateStateValueCallback(uint value1, uint value2 = 0, uint value3 = 0)
        {
            //Extender proxy callback uses only value one with CMD200.
            _latestActionStateValue1 = value1;

            if (ValueChanged != null)
                ValueChanged(this, value1);
        }

        /// <summary>
        /// Builds a new list on each call in a fixed order: input general values, automation
        /// values, condition values, then lights, motors and others, then alarm texts; entries may
        /// be null.
        /// </summary>
        public IEnumerable<ElvinixValue> GetElvinixValues()
        {
            var elvinixValues = new List<ElvinixValue>();

            foreach (var inputPart in InputParts)
                foreach (var notificationValue in inputPart.GeneralValues)
                    elvinixValues.Add(notificationValue);

            foreach (var automationPart in AutomationParts)
                elvinixValues.Add(automationPart.ElvinixValue);

            foreach (var conditionPart in Conditions)
                foreach (var conditionValue in conditionPart.GeneralValues)
                    elvinixValues.Add(conditionValue);

            GetOutputPartElvinixValues(Lights, elvinixValues);
            GetOutputPartElvinixValues(Motors, elvinixValues);
            GetOutputPartElvinixValues(Others, elvinixValues);

            GetAlarmPartElvinixValues(Alarm, elvinixValues);

            return elvinixValues;
        }

        /// <summary>
        /// Adds the TextValue of each alarm that is set (on, off and their condition-false
        /// versions); a null AlarmPart adds nothing.
        /// </summary>
        private void GetAlarmPartElvinixValues(AlarmPart alarm, List<ElvinixValue> elvinixValues)
        {
            if (alarm == null)
                return;

            if (alarm.OnAlarm != null)
                elvinixValues.Add(alarm.OnAlarm.TextValue);
            if (alarm.OffAlarm != null)
                elvinixValues.Add(alarm.OffAlarm.TextValue);

            if (alarm.ConditionFalse_OnAlarm != null)
                elvinixValues.Add(alarm.ConditionFalse_OnAlarm.TextValue);
            if (alarm.ConditionFalse_OffAlarm != null)
                elvinixValues.Add(alarm.ConditionFalse_OffAlarm.TextValue);
        }

        /// <summary>
        /// For each output part, adds on, off, general, condition-false-on and condition-false-off
        /// values in that order.
        /// </summary>
        private void GetOutputPartElvinixValues(IEnumerable<OutputPart> outputParts, List<ElvinixValue> elvinixValues)
        {
            foreach (var outputPart in outputParts)
            {
                foreach (var onValue in outputPart.OnValues)
                    elvinixValues.Add(onValue);

                foreach (var offValue in outputPart.OffValues)
                    elvinixValues.Add(offValue);
                
                foreach (var generalValue in outputPart.GeneralValues)
                    elvinixValues.Add(generalValue);

                foreach (var onValueIfConditionFalse in outputPart.ConditionFalse_OnValues)
                    elvinixValues.Add(onValueIfConditionFalse);

                foreach (var onValueIfConditionFalse in outputPart.ConditionFalse_OffValues)
                    elvinixValues.Add(onValueIfConditionFalse);
            }
        }
    }
}
