/*
 * Turns an XML user configuration string into an NhcModel. The string is encoded as UTF-8, loaded
 * into an XmlDocument and deserialized into a UserConfig. CreateModel then marks the default
 * location, assigns unique ids and action-state defaults, builds the editable values, and finally
 * begins initialization of the locations. Value building walks every action of every location and
 * turns its behaviours into OutputParts, sorted into the action's Lights, Motors or Others lists.
 * It then adds alarm, input, automation, output and condition parts, and registers each value with
 * Root.Registrar under the action's UniqueId. Values are shared by Parameter.Id through
 * dictionaries: one per behaviour side, one for output parameters across the whole build, and the
 * static condition cache.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using ValnoNex.Utilities;
using Shared.Model.Infra;
using Shared.Model.Types;
using Shared.NhcRoot;
using Shared.ElvinixValues;

namespace Shared.Model
{
    /// <summary>
    /// Holds no state except _parsedConditionParameters, so every build starts by clearing that
    /// cache and otherwise works only on the model it is given.
    /// </summary>
    public static class ModelFactory
    {
        /// <summary>
        /// Condition values keyed by Parameter.Id, shared across all actions and locations of one
        /// build. Two conditions with the same parameter Id, even in different actions, therefore
        /// get one value object. It is static, so every Create call uses the same dictionary.
        /// BuildElvinixValues clears it before each build and Dispose clears it afterwards.
        /// </summary>
        private static  Dictionary<uint, ElvinixValue> _parsedConditionParameters = new Dictionary<uint, ElvinixValue>(); 

        /// <summary>
        /// Step values 0, 100 and 255 on motor outputs become MotorClosed, MotorOpen and Stop
        /// special values in ParseSpecialValues. The value 0 also marks a SpeedValue as belonging
        /// to a closing movement.
        /// </summary>
        private const int MOTOR_SPECIAL_CLOSED_VALUE = 0;
        private const int MOTOR_SPECIAL_OPEN_VALUE = 100;
        private const int MOTOR_SPECIAL_STOP_VALUE = 255;

        /// <summary>
        /// Thermostat step values 254 and 255 become EcoSaveOn and EcoSaveOff special values in
        /// ParseSpecialValues.
        /// </summary>
        private const int THERMOSTAT_SPECIAL_ECOSAVEON_VALUE = 254;
        private const int THERMOSTAT_SPECIAL_ECOSAVEOFF_VALUE = 255;

        private const int DIMMER_SPECIAL_FIXED_TO_OFF_VALUE = 0;

        /// <summary>
        /// Entry point. A null xmlData is turned into an empty stream, so XmlDocument.Load raises
        /// an XmlException rather than a null-reference error. The raw XML is also handed to the
        /// model together with the deserialized configuration.
        /// </summary>
        public static NhcModel Create(string xmlData)
        {
            var userConfig = Deserialize(GenerateStreamFromString(xmlData));
            return CreateModel(userConfig, xmlData);

        }

        /// <summary>
        /// Loads the whole stream into a DOM first, so malformed XML fails in Load before
        /// Serializer.Deserialize is reached.
        /// </summary>
        internal static UserConfig Deserialize(Stream inputStream)
        {
            var doc = new XmlDocument();
            doc.Load(inputStream);
            return ValnoNex.Utilities.Serializer.Deserialize<UserConfig>(doc);
        }

        /// <summary>
        /// A fresh MemoryStream starts at position 0, so Load reads from the first byte without any
        /// rewinding. GetBytes never writes a byte-order mark, so the stream holds exactly the
        /// encoded characters.
        /// </summary>
        private static Stream GenerateStreamFromString(string value)
        {
            var encoding = new UTF8Encoding();
            var byteArray = encoding.GetBytes(value ?? string.Empty);
            return new MemoryStream(byteArray);
        }


        /// <summary>
        /// The order of steps matters. Unique ids are assigned before BuildElvinixValues because
        /// every registration uses a.UniqueId, and action registration happens there too.
        /// BeginInitialize runs last, so each location starts with its output, input, automation
        /// and condition parts already in place.
        /// </summary>
        private static NhcModel CreateModel(UserConfig userConfig, string xmlData)
        {
           
            var model = new NhcModel(userConfig, xmlData);
            
            SetDefaultLocation(model);
            AssignUniqueIdsAndInitializeDefaults(model);
            BuildElvinixValues(model);

            // The default location is started without the IsInitialized check that the normal
            // locations get below.
            model.Locations.DefaultLocation.BeginInitialize();
            if (model.Locations.NormalLocations != null)
            {
                foreach (var location in model.Locations.NormalLocations)
                {
                    if (!location.IsInitialized)
                    {
                        location.BeginInitialize();
                    }
                }
            }
            return model;
        }

        /// <summary>
        /// Clearing the static cache first keeps condition values from an earlier build out of this
        /// model. A single output-parameter dictionary is passed to every location. For example, if
        /// actions in two locations list an output parameter with Id 12, the first action creates
        /// and registers the value. The second reuses that same object and does not register it
        /// again.
        /// </summary>
        private static void BuildElvinixValues(NhcModel model)
        {
            if (model.Locations != null)
            {
                _parsedConditionParameters.Clear();

                var parsedGeneralOutputParameters = new Dictionary<uint, ElvinixValue>();
                ParseActions(model.Locations.DefaultLocation , parsedGeneralOutputParameters);
                if (model.Locations.NormalLocations != null)
                {
                    foreach (var location in model.Locations.NormalLocations)
                    {
                        ParseActions(location , parsedGeneralOutputParameters);
                    }
                }
            }
        }

        /// <summary>
        /// For each action the steps run in a fixed order: behaviours, alarm, inputs, automation,
        /// outputs, then conditions. ParseOutputs must follow the behaviours, because it only adds
        /// an OutputPart for outputs the behaviours did not already place in the action's lists.
        /// Helper actions (no ElvinixId) are not registered as actions, but their values are still
        /// built and registered.
        /// </summary>
        private static void ParseActions(Location location , Dictionary<uint, ElvinixValue> parsedGeneralOutputParameters)
        {
            if (location.Actions != null)
            {
                foreach (var a in location.Actions)
                {
                    //actions that do not have a elvinix id are helper actions that should not be part of the core model
                    //but we still need to create some elvinix values for calculation their conditions and triggers and so on
                    if (!string.IsNullOrEmpty(a.ElvinixId))
                    {
                        Root.Registrar.RegisterAction(a);
                    }

                    // Holds one queue per OutputId of the parts created by the true branch, so the
                    // false branch can attach its values to the same parts. A new dictionary is
                    // made for each action, so parts are never paired across actions.
                    var trueOutputParts = new Dictionary<string, List<OutputPart>>();
                    if (a.Behaviour != null)
                    {
                        ParseBehaviour(a, a.Behaviour, ConditionEnum.Unconditional, trueOutputParts);
                    }
                    else
                    {
                        //when there is a condition
                        if (a.BehaviourTrue != null)
                        {
                            // The true branch must be parsed before the false branch, because
                            // MatchOutputPart takes from the queues that the true branch fills.
                            ParseBehaviour(a, a.BehaviourTrue.Behaviour, ConditionEnum.ConditionIsTrue, trueOutputParts);
                        }

                        if (a.BehaviourFalse != null)
                        {
                            ParseBehaviour(a, a.BehaviourFalse.Behaviour, ConditionEnum.ConditionIsFalse, trueOutputParts);
                        }
                    }

                    // ParseAlarm reads the same Behaviour/BehaviourTrue/BehaviourFalse split as
                    // above, independently of the output parsing.
                    ParseAlarm(a);
                    ParseInputs(a);
                    ParseAutomation(a);
                    // Receives the model-wide dictionary, so output parameter values are shared
                    // across actions, unlike step parameters, which are shared only within one
                    // behaviour side.
                    ParseOutputs(a , parsedGeneralOutputParameters);

                    // check if there are condition to this action, if true parse them
                    if (a.Condition != null)
                    {
                        // ParseConditions reads the sub-lists of a.Condition, so it only runs when
                        // the action has a condition object.
                        ParseConditions(a);
                    }
                }
            }
        }

        /// <summary>
        /// Unconditional behaviours fill OnAlarm and OffAlarm. With conditions, the true branch
        /// fills the same two slots and the false branch fills the ConditionFalse_ slots.
        /// HasConditions is set whenever Behaviour is null, even if neither branch exists. a.Alarm
        /// is assigned only when the part reports configurable parameters; otherwise a.Alarm is
        /// left untouched.
        /// </summary>
        private static void ParseAlarm(Action a)
        {
            var alarmPart = new AlarmPart();
            if (a.Behaviour != null)
            {
                // ParseBehaviourAlarm does not check for null; this branch is only taken when
                // a.Behaviour is non-null.
                ParseBehaviourAlarm(a.Behaviour, alarmPart);
            }
            else
            {
                if (a.BehaviourTrue != null)
                {
                    ParseBehaviourTrueAlarm(a.BehaviourTrue.Behaviour, alarmPart);
                }

                if (a.BehaviourFalse != null)
                {
                    ParseBehaviourFalseAlarm(a.BehaviourFalse.Behaviour, alarmPart);
                }
                //when there are conditionparts
                alarmPart.HasConditions = true;
            }

            if (alarmPart.HasConfigurableParameters)
            {
                a.Alarm = alarmPart;
            }
        }

        /// <summary>
        /// The step alarm object itself is stored on the part, not a new one, and it gets a
        /// TextValue built from its own Parameter. A null behaviour leaves the part unchanged.
        /// </summary>
        private static void ParseBehaviourFalseAlarm(Behaviour b, AlarmPart alarmPart)
        {
            if (b != null)
            {
                if (b.OnStepsAlarm != null)
                {
                    alarmPart.ConditionFalse_OnAlarm = b.OnStepsAlarm;
                    alarmPart.ConditionFalse_OnAlarm.TextValue = new TextValue(b.OnStepsAlarm.Parameter);
                }
                if (b.OffStepsAlarm != null)
                {
                    alarmPart.ConditionFalse_OffAlarm = b.OffStepsAlarm;
                    alarmPart.ConditionFalse_OffAlarm.TextValue = new TextValue(b.OffStepsAlarm.Parameter);
                }
            }
        }

        /// <summary>
        /// The true branch writes to the same OnAlarm and OffAlarm slots used for an unconditional
        /// behaviour; only HasConditions, set by the caller, tells them apart.
        /// </summary>
        private static void ParseBehaviourTrueAlarm(Behaviour b, AlarmPart alarmPart)
        {
            if (b != null)
            {
                if (b.OnStepsAlarm != null)
                {
                    alarmPart.OnAlarm = b.OnStepsAlarm;
                    alarmPart.OnAlarm.TextValue = new TextValue(b.OnStepsAlarm.Parameter);
                }
                if (b.OffStepsAlarm != null)
                {
                    alarmPart.OffAlarm = b.OffStepsAlarm;
                    alarmPart.OffAlarm.TextValue = new TextValue(b.OffStepsAlarm.Parameter);
                }
            }
        }

        /// <summary>
        /// Same as ParseBehaviourTrueAlarm but without the null check, because the caller already
        /// knows b is non-null.
        /// </summary>
        private static void ParseBehaviourAlarm(Behaviour b, AlarmPart alarmPart)
        {
            if (b.OnStepsAlarm != null)
            {
                alarmPart.OnAlarm = b.OnStepsAlarm;
                alarmPart.OnAlarm.TextValue = new TextValue(b.OnStepsAlarm.Parameter);
            }
            if (b.OffStepsAlarm != null)
            {
                alarmPart.OffAlarm = b.OffStepsAlarm;
                alarmPart.OffAlarm.TextValue = new TextValue(b.OffStepsAlarm.Parameter);
            }
        }


        /// <summary>
        /// Appends to the end of the per-output queue, so MatchOutputPart later hands parts out in
        /// the order the true branch created them.
        /// </summary>
        private static void AddToOutputPartList(Dictionary<string, List<OutputPart>> trueOutputParts, string outputId, OutputPart op)
        {
            if (!trueOutputParts.ContainsKey(outputId))
            {
                trueOutputParts.Add(outputId , new List<OutputPart>());
            }
            trueOutputParts[outputId].Add(op);
        }

        /// <summary>
        /// Takes the oldest queued true-branch part for the output's id, so the false branch's
        /// values land on the same OutputPart. For example, if the true branch has two steps on
        /// output A, it queues P1 and P2; the false branch's steps on A then get P1, then P2, and a
        /// third step gets a new part with HasConditions set. An emptied queue stays in the
        /// dictionary, so the Count check covers both an unknown id and an exhausted one.
        /// </summary>
        private static OutputPart MatchOutputPart(Dictionary<string, List<OutputPart>> trueOutputParts, Output o)
        {
            OutputPart op = null;
            string id = o.OutputId;

            if (trueOutputParts.ContainsKey(id))
            {
                if (trueOutputParts[id] != null && trueOutputParts[id].Count > 0)
                {
                    op = trueOutputParts[id][0];
                    trueOutputParts[id].RemoveAt(0);
                }
                else
                {
                    op = new OutputPart(o) { HasConditions = true };
                }
   
            }
            else
            {
                op = new OutputPart(o) { HasConditions = true };
            }

            return op;
        }

        /// <summary>
        /// Each on step gets an OutputPart chosen by conditionEnum and added to the action's list
        /// for its output type. Its parameters and special values go to OnValues, or to
        /// ConditionFalse_OnValues for the false branch. The first unparsed off step with the same
        /// OutputId is then merged into that same part as off values. Off steps left without a
        /// partner are handled after the loop, each with its own part. Everything sits inside the
        /// StepsOn check, so a behaviour without an on-step list produces no parts, not even for
        /// its off steps.
        /// </summary>
        private static void ParseBehaviour(Action a, Behaviour b, ConditionEnum conditionEnum, Dictionary<string , List<OutputPart>> trueOutputParts)
        {
            //Behaviours op basis van ConditionEnum kunnen hergebruikt worden vb bij geactiveerd met aan uit stappen -> een behaviour met enkel deze stappen

            if (b.StepsOn != null && b.StepsOn.ActionStepList != null)
            {
                // On and off sides keep separate dictionaries. A parameter Id shared by two on
                // steps gives one value, but the same Id on an on step and an off step gives two
                // distinct values.
                var parsedOnParameters = new Dictionary<uint, ElvinixValue>();
                var parsedOffParameters = new Dictionary<uint, ElvinixValue>();

                foreach (var actionStep in b.StepsOn.ActionStepList)
                {
                    var output = FindOutput(actionStep, a);
                    OutputPart op;

                    switch (conditionEnum)
                    {
                        //op basis van de conditie een gepast outputpart zoeken in de gepaste lijst en de nieuwe toevoegen in create
                        case ConditionEnum.Unconditional:
                            // An unconditional behaviour never pairs with another branch, so it
                            // always gets a fresh part.
                            op = new OutputPart(output) { HasConditions = false};
                            break;
                        case ConditionEnum.ConditionIsTrue:
                            // The new part is queued so the false branch can reuse it for the same
                            // output.
                            op = new OutputPart(output) { HasConditions = true };
                            AddToOutputPartList(trueOutputParts, output.OutputId, op);
                            break;
                        case ConditionEnum.ConditionIsFalse:
                            op = MatchOutputPart(trueOutputParts, output);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("c");
                    }

                    var oplist = SelectOutputPartList(op, a);

                    // A part returned by MatchOutputPart was already added when the true branch
                    // created it; this check keeps it from appearing twice in the list.
                    if (!oplist.Contains(op))             
                        oplist.Add(op);


                    List<ElvinixValue> createdElvinixValues;


                    // parsedParameters holds every value for this step, including reused ones.
                    // createdElvinixValues holds only the values seen for the first time, and only
                    // those are registered below.
                    var parsedParameters = ParseActionStepParameters(actionStep.Parameters, output, parsedOnParameters, out createdElvinixValues, actionStep.Value);
                    // Special values such as Lock, Unlock or motor open/close are appended after
                    // the parameter values.
                    var specialValues = ParseSpecialValues(actionStep, output);
                    if(specialValues!=null && specialValues.Count > 0)
                        parsedParameters.AddRange(specialValues);

                    if (conditionEnum == ConditionEnum.ConditionIsFalse)
                        op.ConditionFalse_OnValues.AddRange(parsedParameters);
                    else
                        op.OnValues.AddRange(parsedParameters);
                    
                    // Registration uses a.UniqueId, which AssignUniqueIdsAndInitializeDefaults set
                    // before this build started.
                    Root.Registrar.Register(createdElvinixValues, a.UniqueId);

                    // Only the Parsed flag on off steps is checked later. Setting it here records
                    // that this step has been consumed.
                    actionStep.Parsed = true;

                    if (b.StepsOff != null && b.StepsOff.ActionStepList != null)
                    {
                        foreach (var actionstepOff in b.StepsOff.ActionStepList)
                        {
                            //find corresponding OffActionStep with same output id
                            if (actionstepOff.OutputId == actionStep.OutputId && !actionstepOff.Parsed)
                            {
                                List<ElvinixValue> createdElvinixValuesOff;
                                var parsedParametersOff = ParseActionStepParameters(actionstepOff.Parameters, output, parsedOffParameters,out createdElvinixValuesOff, actionstepOff.Value);
                                var specialValuesOff = ParseSpecialValues(actionstepOff, output);
                                if(specialValuesOff!=null && specialValuesOff.Count > 0)
                                    parsedParametersOff.AddRange(specialValuesOff);

                                // The false branch writes to the ConditionFalse_ lists, so a part
                                // shared with the true branch keeps both sets of off values apart.
                                if (conditionEnum == ConditionEnum.ConditionIsFalse)
                                    op.ConditionFalse_OffValues.AddRange(parsedParametersOff);
                                else
                                    op.OffValues.AddRange(parsedParametersOff);

                                Root.Registrar.Register(createdElvinixValuesOff, a.UniqueId);
                                actionstepOff.Parsed = true;
                                break;
                            }
                        }
                    }
                }

                // Handles the off steps that found no on step for their output. The same choice of
                // part by conditionEnum applies, but only off values are filled in.
                if (b.StepsOff != null && b.StepsOff.ActionStepList != null)
                {
                    foreach (var actionstepOff in b.StepsOff.ActionStepList)
                    {
                        if (!actionstepOff.Parsed)
                        {
                            //this off actionstep does not have an on actionstep with the same output id -> create new outputpart
                            var output = FindOutput(actionstepOff, a);

                            List<ElvinixValue> createdElvinixValuesOff;
                            var parsedParametersOff = ParseActionStepParameters(actionstepOff.Parameters, output, parsedOffParameters,out createdElvinixValuesOff, actionstepOff.Value);
                            var specialValuesOff = ParseSpecialValues(actionstepOff, output);

                            if (specialValuesOff != null && specialValuesOff.Count > 0) 
                                parsedParametersOff.AddRange(specialValuesOff);

                            OutputPart op;

                            // A leftover off step on the true branch is still queued, so a
                            // false-branch step on the same output can later share its part.
                            switch (conditionEnum)
                            {
                                case ConditionEnum.Unconditional:
                                    op = new OutputPart(output) { HasConditions = false };
                                    break;
                                case ConditionEnum.ConditionIsTrue:
                                    op = new OutputPart(output) { HasConditions = true };
                                    AddToOutputPartList(trueOutputParts, output.OutputId, op);
                                    break;
                                case ConditionEnum.ConditionIsFalse:
                                    op = MatchOutputPart(trueOutputParts, output);
                                    break;
                                default:
                                    throw new ArgumentOutOfRangeException("c");
                            }

                            // The list is chosen from the part's output type, so an off-only
                            // output still lands in the same group as one with on steps.
                            var outputPartList = SelectOutputPartList(op, a);


                            if (!outputPartList.Contains(op))
                                outputPartList.Add(op);


                            if (conditionEnum == ConditionEnum.ConditionIsFalse)
                                op.ConditionFalse_OffValues.AddRange(parsedParametersOff);
                            else
                                op.OffValues.AddRange(parsedParametersOff);

                            Root.Registrar.Register(createdElvinixValuesOff, a.UniqueId);
                            actionstepOff.Parsed = true;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Sorts outputs into three groups: dimmers, relays and analog dimmers go to Lights;
        /// shutters, blinds, sunscreens and gates go to Motors; ventilation, thermostat, switched,
        /// Nikobus and virtual outputs go to Others. Any other type throws, so every output reached
        /// through a step or ParseOutputs must be of a listed type.
        /// </summary>
        private static List<OutputPart> SelectOutputPartList(OutputPart op, Action a)
        {
            switch (op.OutputType)
            {
                case OutputType.Dimmer:
                case OutputType.Relay:
                case OutputType.AnalogDimmer010V:
                case OutputType.AnalogDimmer110V:
                    return a.Lights;
                case OutputType.Shutter:
                case OutputType.Blinds:
                case OutputType.SunScreen:
                case OutputType.Gate:
                    return a.Motors;
                case OutputType.Ventilation:
                case OutputType.ThermostatOutput:
                case OutputType.HvacThermostatOutput:
                case OutputType.SwitchedVentilation:
                case OutputType.SwitchedOutlet:
                case OutputType.SwitchedOther:
                case OutputType.NikobusOutput:
                case OutputType.VirtualOutput:
                    return a.Others;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Builds the editable values for one parameter list. Delay, NoMovementDelay, BoostTime,
        /// OpenTime and CloseTime values are reused by Id through parsedParameters, so an Id shared
        /// between steps or outputs gives one shared value. Speed and Value parameters are always
        /// new objects. Only values not seen before come back in createdElvinixValues, so each one
        /// is registered only once, while the return value holds every value for this step.
        /// </summary>
        private static List<ElvinixValue> ParseActionStepParameters(IEnumerable<Parameter> parameters, Output output, Dictionary<uint,ElvinixValue> parsedParameters, out  List<ElvinixValue> createdElvinixValues, int? actionStepValue = null)
        {
            var elvinixValues = new List<ElvinixValue>();

            createdElvinixValues = new List<ElvinixValue>();

            // Reassigned for every parameter. Each switch branch either assigns it or throws, so
            // it is always set before use below.
            ElvinixValue createdElvinixValue;

            foreach (var parameter in parameters)
            {
                switch (parameter.Type)
                {
                    // Delay and NoMovementDelay both produce a Regular DelayValue, and both reuse
                    // an existing value with the same Id.
                    case ParameterType.Delay:

                        //check if there is already a DelayValue for that parameter
                        if (parsedParameters.ContainsKey(parameter.Id))
                        {
                            createdElvinixValue = parsedParameters[parameter.Id];
                        }
                        else
                        {
                            createdElvinixValue =  new DelayValue(parameter, DelayType.Regular);
                        }

                        break;
                    case ParameterType.NoMovementDelay:
                        if (parsedParameters.ContainsKey(parameter.Id))
                        {
                            createdElvinixValue = parsedParameters[parameter.Id];
                        }
                        else
                        {
                            createdElvinixValue = new DelayValue(parameter, DelayType.Regular);
                        }
                        break;
                    case ParameterType.SpeedValue:
                        // A speed belongs to a closing movement when the step Value equals 0.
                        // ParseOutputs passes no step value, so output-level speeds are never
                        // marked as closing.
                        bool isClosingMotorAction = actionStepValue.HasValue && actionStepValue.Value == MOTOR_SPECIAL_CLOSED_VALUE;
                        createdElvinixValue = new SpeedValue(parameter, isClosingMotorAction);
                        break;
                    // Value parameters are accepted only for motor, ventilation and thermostat
                    // outputs; on any other output type, for example a dimmer, this throws. A new
                    // object is made each time, even when the Id was seen before.
                    case ParameterType.Value:
                        switch (output.Type)
                        {
                            //motor outputtypes
                            case OutputType.Shutter:
                            case OutputType.Blinds:
                            case OutputType.SunScreen:
                            case OutputType.Gate:
                                createdElvinixValue = new MotorPercentageValue(parameter, MotorPercentageValueType.Normal);
                                break;
                            case OutputType.Ventilation:
                                createdElvinixValue = new VentilationValue(parameter);
                                break;
                            case OutputType.ThermostatOutput:
                                createdElvinixValue = new ThermostatValue(parameter);
                                break;
                            default:
                                throw new ApplicationException(
                                    string.Format(
                                        "Parameter of type {0} found, but this is not supported for output type {1}.",
                                        parameter.Type,
                                        output.Type)
                                    );
                        }
                        break;
                    case ParameterType.BoostTime:
                        if (parsedParameters.ContainsKey(parameter.Id))
                        {
                            createdElvinixValue = parsedParameters[parameter.Id];
                        }
                        else
                        {
                            createdElvinixValue = new BoostTimeValue(parameter);
                        }
                        break;
                    case ParameterType.OpenTime:
                        if (parsedParameters.ContainsKey(parameter.Id))
                        {
                            createdElvinixValue = parsedParameters[parameter.Id];
                        }
                        else
                        {
                            createdElvinixValue = new OpenTimeValue(parameter);
                        }
                        break;
                    case ParameterType.CloseTime:
                        if (parsedParameters.ContainsKey(parameter.Id))
                        {
                            createdElvinixValue = parsedParameters[parameter.Id];
                        }
                        else
                        {
                            createdElvinixValue = new CloseTimeValue(parameter);
                        }
                        break;
                    // Input-only types such as LightThreshold also end here and throw, because
                    // inputs are parsed separately by ParseInputs.
                    default:
                        throw new ApplicationException(string.Format("Parameter Type {0} is not recognized", parameter.Type));
                }
                elvinixValues.Add(createdElvinixValue);

                // Only an Id seen for the first time is stored and reported as created. For
                // example, if two steps each carry a SpeedValue with Id 7, the first creates S1,
                // which is stored and registered. The second creates S2, which is returned for its
                // step but is neither stored nor reported in createdElvinixValues.
                if (!parsedParameters.ContainsKey(parameter.Id))
                {
                    parsedParameters.Add(parameter.Id,createdElvinixValue);
                    createdElvinixValues.Add(createdElvinixValue);
                }
            }
            return elvinixValues;
        }

        /// <summary>
        /// Returns at most one value. Lock and Unlock take precedence over any step value.
        /// Otherwise, a motor output with step Value 0, 100 or 255 gives MotorClosed, MotorOpen or
        /// Stop, and a thermostat output with 254 or 255 gives EcoSaveOn or EcoSaveOff. For
        /// example, a shutter step with Value 100 gives MotorOpen, and Value 50 gives an empty
        /// list. Null arguments also give an empty list.
        /// </summary>
        private static List<ElvinixValue> ParseSpecialValues(ActionStep actionStep, Output output)
        {
            var elvinixValues = new List<ElvinixValue>();

            if(actionStep == null || output == null) return elvinixValues;
            if (actionStep.StepActionType == StepActionType.Unlock)
                elvinixValues.Add(new SpecialValue(SpecialValueType.Unlock));
            else if (actionStep.StepActionType == StepActionType.Lock)
                elvinixValues.Add(new SpecialValue(SpecialValueType.Lock));
            else
            {
                if (actionStep.Value.HasValue)
                {
                    //motor controls
                    if (output.Type == OutputType.Shutter || output.Type == OutputType.SunScreen || output.Type == OutputType.Blinds || output.Type == OutputType.Gate)
                    {
                        if (actionStep.Value == MOTOR_SPECIAL_CLOSED_VALUE)
                            elvinixValues.Add(new SpecialValue(SpecialValueType.MotorClosed));
                        else if (actionStep.Value == MOTOR_SPECIAL_OPEN_VALUE)
                            elvinixValues.Add(new SpecialValue(SpecialValueType.MotorOpen));
                        else if (actionStep.Value == MOTOR_SPECIAL_STOP_VALUE)
                            elvinixValues.Add(new SpecialValue(SpecialValueType.Stop));
                    }


                    // ecoSave
                    if (output.Type == OutputType.ThermostatOutput)
                    {
                        if (actionStep.Value == THERMOSTAT_SPECIAL_ECOSAVEON_VALUE)
                            elvinixValues.Add(new SpecialValue(SpecialValueType.EcoSaveOn));
                        else if (actionStep.Value == THERMOSTAT_SPECIAL_ECOSAVEOFF_VALUE)
                            elvinixValues.Add(new SpecialValue(SpecialValueType.EcoSaveOff));
                    }
                }
                  
            }
            return elvinixValues;
        }

        /// <summary>
        /// Returns the first output in the action's OutputList whose OutputId equals the step's; if
        /// there is none, it throws with the output id and the action's UniqueId.
        /// </summary>
        private static Output FindOutput(ActionStep actionStep, Action action)
        {
            string outputId = actionStep.OutputId;
            Output output = action.Outputs.OutputList.Find((o) => o.OutputId == outputId);
            if (output == null)
                throw new ApplicationException(string.Format("Output {0} is not found in Action {1}" ,outputId , action.UniqueId));
            return output;
        }

        /// <summary>
        /// Adds one InputPart per input, then builds a value for each of its parameters. Parameters
        /// that are neither LightThreshold nor NoMovementDelay are treated as hold times. Input
        /// values are not shared by Id: each one is new and registered under this action.
        /// SmartPhone and Touch parts are added after the regular inputs, and only when InputList
        /// itself is non-null.
        /// </summary>
        private static void ParseInputs(Action a)
        {
            if (a.Inputs != null && a.Inputs.InputList != null)
            {
                foreach (var input in a.Inputs.InputList)
                {
                    a.InputParts.Add(new InputPart(input));

                    if (input.Parameters != null)
                    {
                        foreach (var p in input.Parameters)
                        {
                            ElvinixValue elvinixValue;

                            switch (p.Type)
                            {
                                case ParameterType.LightThreshold:
                                    elvinixValue = CreateInputLightThreshold(p , input.Type);
                                    break;
                                case ParameterType.NoMovementDelay:
                                    elvinixValue = CreateInputDelay(p , input.Type);
                                    break;
                                default: //(holdtime)
                                    elvinixValue = CreateInputHoldTime(p, input.Type);
                                    break;
                            }

                            Root.Registrar.Register(elvinixValue, a.UniqueId);
                            // Each value is kept on its Input as well as registered with the
                            // Registrar.
                            input.GeneralValues.Add(elvinixValue);
                        }
                    }
                }

                if (a.Inputs.SmartPhone != null)
                {
                    a.InputParts.Add(new InputPart(true , false ));
                }

                if (a.Inputs.Touch != null)
                {
                    a.InputParts.Add(new InputPart(false, true));
                }
            }
        }

        /// <summary>
        /// Only MiniSensor inputs accept a light threshold; any other input type throws.
        /// </summary>
        private static ElvinixValue CreateInputLightThreshold(Parameter parameter, InputType inputType)
        {
            LightThresholdValue lightThreshold;
            switch (inputType)
            {
                case InputType.MiniSensor:
                    lightThreshold = new LightThresholdValue(parameter);
                    break;
                default:
                    throw new ApplicationException(
                        string.Format("LightThresholdValue is not supported for input type {0}.", inputType));
            }
            return lightThreshold;
        }

        /// <summary>
        /// Only MiniSensor inputs accept this delay. Unlike step delays, it uses the constructor
        /// that also takes an upper bound, 3599 * 1000 = 3,599,000, and the OffDelay value type.
        /// </summary>
        private static ElvinixValue CreateInputDelay(Parameter parameter, InputType inputType)
        {
            DelayValue delay;
            switch (inputType)
            {
                case InputType.MiniSensor:
                    delay = new DelayValue(parameter, DelayType.Regular, 3599 * 1000, ElvinixValueTypeEnum.OffDelay); //59 minutes, 59 seconds, convert to milliseconds
                    break;
                default:
                    throw new ApplicationException(
                        string.Format("DelayValue is not supported for input type {0}.", inputType));
            }
            return delay;
        }

        /// <summary>
        /// Wired push buttons (with or without feedback) and Sjiek get Regular hold times, and the
        /// Easywave buttons and remotes get Easywave hold times. Any other input type throws, so a
        /// non-null value is always returned.
        /// </summary>
        private static HoldTimeValue CreateInputHoldTime(Parameter parameter, InputType inputType)
        {
            HoldTimeValue hldVal = null;

            switch (inputType)
            {
                case InputType.PushButtonx1:
                case InputType.PushButtonx2:
                case InputType.PushButtonx4:
                case InputType.PushButtonx6:
                case InputType.PushButtonx1Feedback:
                case InputType.PushButtonx2Feedback:
                case InputType.PushButtonx4Feedback:
                case InputType.PushButtonx6Feedback:
                case InputType.Sjiek:
                    hldVal = new HoldTimeValue(parameter, HoldTimeType.Regular);
                    break;
                case InputType.EasywavePushButtonx2:
                case InputType.EasywavePushButtonx4:
                case InputType.EasywavePushButtonx8:
                case InputType.EasywaveRemotex1:
                case InputType.EasywaveRemotex4:
                case InputType.EasywaveRemotex15:
                case InputType.EasywaveSjiek:
                    hldVal = new HoldTimeValue(parameter, HoldTimeType.Easywave);
                    break;
                default:
                    throw new ApplicationException(
                        string.Format("HoldTimeValue is not supported for input type {0}.", inputType));
            }
            return hldVal;
        }

        /// <summary>
        /// Output-level parameters are parsed with no step value and with the model-wide
        /// dictionary, so values with the same Id are shared across actions and registered only
        /// under the first action. A part is added only when the list for the output's type has no
        /// part with the same OutputId yet. Outputs that no behaviour step touched therefore still
        /// get a part.
        /// </summary>
        private static void ParseOutputs(Action a, Dictionary<uint, ElvinixValue> parsedOutputGeneralParameters)
        {
            if (a.Outputs != null && a.Outputs.OutputList != null)
            {
                foreach (var output in a.Outputs.OutputList)
                {
                    List<ElvinixValue> createdElvinixValues;

                    var generalParsedParameters = ParseActionStepParameters(output.Parameters, output, parsedOutputGeneralParameters, out createdElvinixValues);
                    
                    output.GeneralValues.AddRange(generalParsedParameters);
                    Root.Registrar.Register(createdElvinixValues, a.UniqueId);

                    //Check if this output was already defined in the action steps
                    var outputPart = new OutputPart(output);
                    var outputPartList = SelectOutputPartList(outputPart, a);
                    // The lookup matches by OutputId only and searches just the list chosen for
                    // this output's type.
                    OutputPart part = outputPartList.Find(f => f.OutputId == output.OutputId);

                    if (part == null)
                        outputPartList.Add(outputPart);
                }
            }
        }

        /// <summary>
        /// Calendar triggers are numbered from 1 in list order. Delay triggers with Target Stop
        /// become DurationTriggers with a TriggerStop delay; all others become RecurrenceTriggers
        /// with a Regular delay. The two kinds keep separate counters. For example, targets Stop,
        /// other, Stop give Duration 1, Recurrence 1, Duration 2. Delay triggers without a
        /// Parameter are skipped and do not use up a number.
        /// </summary>
        private static void ParseAutomation(Action a)
        {
            if (a.CalendarTriggers != null && a.CalendarTriggers.CalendarTriggerList != null)
            {
                int counter = 1;
                //calendar triggers
                foreach (var calendarTrigger in a.CalendarTriggers.CalendarTriggerList)
                {
                    var timeElvinixValue = new TimeValue(calendarTrigger.Parameter);
                    var ap = new AutomationPart(AutomationPartType.CalendarTrigger,timeElvinixValue, calendarTrigger.Parameter.Type , counter );
                    counter++;
                    a.AutomationParts.Add(ap);
                    Root.Registrar.Register(timeElvinixValue, a.UniqueId);
                }
            }

            //delay triggers
            if (a.DelayTriggers != null)
            {
                var counterDuration = 1;
                var counterDelay = 1;
                foreach (var delayTrigger in a.DelayTriggers)
                {
                    if (delayTrigger.Parameter != null)
                    {
                        var automationType = delayTrigger.Target == TargetType.Stop ? AutomationPartType.DurationTrigger : AutomationPartType.RecurrenceTrigger;
                        var delayType = delayTrigger.Target == TargetType.Stop ? DelayType.TriggerStop : DelayType.Regular;
                        var delayValue = new DelayValue(delayTrigger.Parameter, delayType);
                        var number = automationType == AutomationPartType.DurationTrigger ? counterDuration++ : counterDelay++;
                        var ap = new AutomationPart(automationType, delayValue, delayTrigger.Parameter.Type , number);
                        a.AutomationParts.Add(ap);
                        Root.Registrar.Register(delayValue, a.UniqueId);
                    }
                }
            }
        }

        /// <summary>
        /// The call order fixes the order of a.Conditions: analog input, input, output, time,
        /// thermostat, HVAC thermostat, then light threshold conditions.
        /// </summary>
        private static void ParseConditions(Action a)
        {
            ParseAnalogInputConditions(a);
            ParseInputConditions(a);
            ParseOutputConditions(a);
            ParseTimeConditions(a);
            ParseThermostatCondition(a);
            ParseHvacThermostatCondition(a);
            ParseLightThresholdCondition(a);
        }

        /// <summary>
        /// Light threshold values come from the static cache, so conditions with the same parameter
        /// Id share one object across actions. That shared value is still registered under every
        /// action that uses it. The cache is keyed by Id alone, for all condition kinds, and is
        /// read back with an as cast.
        /// </summary>
        private static void ParseLightThresholdCondition(Action a)
        {
            foreach (var lightThresholdCondition in a.Condition.LightThresholdConditions)
            {
                LightThresholdValue lightThreshold;
                if (_parsedConditionParameters.ContainsKey(lightThresholdCondition.Parameter.Id))
                {
                    lightThreshold = _parsedConditionParameters[lightThresholdCondition.Parameter.Id] as LightThresholdValue;
                }
                else
                {
                    lightThreshold = new LightThresholdValue(lightThresholdCondition.Parameter);
                    _parsedConditionParameters.Add(lightThresholdCondition.Parameter.Id, lightThreshold);
                }

                var conditionPart = new ConditionPart(a.Condition , 0)
                {
                    ConditionType = ConditionType.LightThresholdCondition,
                    InputType = lightThresholdCondition.Input.Type,
                    Name = lightThresholdCondition.Input.Name,
                    OutputType = null
                };

                a.Conditions.Add(conditionPart);
                conditionPart.GeneralValues.Add(lightThreshold);
                // Registration happens even when the value came from the cache, so a shared value
                // is registered under each action that refers to it.
                Root.Registrar.Register(new List<ElvinixValue>() { lightThreshold }, a.UniqueId);
            }
        }

        private static void ParseTimeConditions(Action a)
        {
            // Time conditions are numbered from 1. Only conditions that have both a Calendartime
            // and a Duration parameter get a part and a number; any others are skipped.
            int counter = 1;
            foreach (var timeCondition in a.Condition.TimeConditions)
            {
                var timeParameter = timeCondition.Parameters.FirstOrDefault(p => p.Type == ParameterType.Calendartime);
                var durationParameter = timeCondition.Parameters.FirstOrDefault(p => p.Type == ParameterType.Duration);
                if (timeParameter != null && durationParameter != null)
                {
                    var cp = new ConditionPart(a.Condition, counter)
                    {
                        ConditionType = ConditionType.TimeCondition,
                        OutputType = null,
                        InputType = null
                    };
                    counter++;

                    // Time and duration values are not cached, so each condition gets its own
                    // pair, registered separately.
                    var timeElvinixValue = new TimeValue(timeParameter);
                    var durationValue = new TimeDurationValue(durationParameter);

                    cp.GeneralValues.Add(timeElvinixValue);
                    cp.GeneralValues.Add(durationValue);
                    Root.Registrar.Register(timeElvinixValue, a.UniqueId);
                    Root.Registrar.Register(durationValue, a.UniqueId);
                    a.Conditions.Add(cp);
                }
            }
        }

        /// <summary>
        /// Output conditions carry only the output's type and name, with no values to register.
        /// Like the input conditions, they get index 0.
        /// </summary>
        private static void ParseOutputConditions(Action a)
        {
            foreach (var outputCondition in a.Condition.OutputConditions)
            {
                var cp = new ConditionPart(a.Condition, 0)
                {
                    ConditionType = ConditionType.OutputCondition,
                    OutputType = outputCondition.Output.Type,
                    Name = outputCondition.Output.Name,
                    InputType = null
                };
                a.Conditions.Add(cp);
            }
        }

        /// <summary>
        /// Input conditions record only the input's type and name; they produce no values.
        /// </summary>
        private static void ParseInputConditions(Action a)
        {
            foreach (var inputCondition in a.Condition.InputConditions)
            {
                var cp = new ConditionPart(a.Condition, 0)
                {
                    ConditionType = ConditionType.InputCondition,
                    InputType = inputCondition.Input.Type,
                    Name = inputCondition.Input.Name,
                    OutputType = null
                };
                a.Conditions.Add(cp);
            }
        }

        /// <summary>
        /// The cached value keeps the Min and Max of the input in the first condition that created
        /// it. A later condition with the same parameter Id reuses that object, even if its own
        /// input has different bounds.
        /// </summary>
        private static void ParseAnalogInputConditions(Action a)
        {
            foreach (var analogInCondition in a.Condition.AnalogInConditions)
            {
                AnalogInPercentageValue analogInValue;
                if (_parsedConditionParameters.ContainsKey(analogInCondition.Parameter.Id))
                {
                    analogInValue = _parsedConditionParameters[analogInCondition.Parameter.Id] as AnalogInPercentageValue;
                }
                else
                {
                    analogInValue = new AnalogInPercentageValue(analogInCondition.Parameter, analogInCondition.Input.Min, analogInCondition.Input.Max);
                    _parsedConditionParameters.Add(analogInCondition.Parameter.Id, analogInValue);
                }

                var conditionPart = new ConditionPart(a.Condition , 0)
                {
                    ConditionType = ConditionType.AnalogInputCondition,
                    InputType = analogInCondition.Input.Type,
                    Name = analogInCondition.Input.Name,
                    OutputType = null
                };

                a.Conditions.Add(conditionPart);
                conditionPart.GeneralValues.Add(analogInValue);
                Root.Registrar.Register(new List<ElvinixValue>() { analogInValue }, a.UniqueId);
            }
        }

        /// <summary>
        /// Same caching and registration pattern as the thermostat conditions, but producing
        /// HvacTemperatureValue.
        /// </summary>
        private static void ParseHvacThermostatCondition(Action a)
        {
            foreach (var hvacThermostatCondition in a.Condition.HvacThermostatConditions)
            {
                HvacTemperatureValue hvacTempValue;
                if (_parsedConditionParameters.ContainsKey(hvacThermostatCondition.Parameter.Id))
                {
                    hvacTempValue = _parsedConditionParameters[hvacThermostatCondition.Parameter.Id] as HvacTemperatureValue;
                }
                else
                {
                    hvacTempValue = new HvacTemperatureValue(hvacThermostatCondition.Parameter);
                    _parsedConditionParameters.Add(hvacThermostatCondition.Parameter.Id, hvacTempValue);
                }

                var conditionPart = new ConditionPart(a.Condition , 0)
                {
                    ConditionType = ConditionType.HvacThermostatCondition,
                    InputType = hvacThermostatCondition.Input.Type,
                    Name = hvacThermostatCondition.Input.Name,
                    OutputType = null
                };

                a.Conditions.Add(conditionPart);
                conditionPart.GeneralValues.Add(hvacTempValue);
                Root.Registrar.Register(new List<ElvinixValue>() { hvacTempValue }, a.UniqueId);
                
            }
        }

        /// <summary>
        /// Temperature values are shared by parameter Id through the static cache and registered
        /// under each action that uses them. Each condition still gets its own ConditionPart.
        /// </summary>
        private static void ParseThermostatCondition(Action a)
        {
            foreach (var thermostatCondition in a.Condition.ThermostatConditions)
            {
                TemperatureValue tempValue;
                if (_parsedConditionParameters.ContainsKey(thermostatCondition.Parameter.Id))
                {
                    tempValue = _parsedConditionParameters[thermostatCondition.Parameter.Id] as TemperatureValue;
                }
                else
                {
                    tempValue = new TemperatureValue(thermostatCondition.Parameter);
                    _parsedConditionParameters.Add(thermostatCondition.Parameter.Id, tempValue);
                }

                var conditionPart = new ConditionPart(a.Condition , 0)
                {
                    ConditionType = ConditionType.ThermostatCondition,
                    InputType = thermostatCondition.Input.Type,
                    Name = thermostatCondition.Input.Name,
                    OutputType = null
                };

                a.Conditions.Add(conditionPart);
                conditionPart.GeneralValues.Add(tempValue);
                Root.Registrar.Register(new List<ElvinixValue>() { tempValue }, a.UniqueId);
            }
        }
   
        /// <summary>
        /// Runs before unique ids are assigned, so the default location is already marked when it
        /// and its actions receive their ids.
        /// </summary>
        private static void SetDefaultLocation(NhcModel model)
        {
            model.Locations.DefaultLocation.SetAsDefaultLocation();
        }

        /// <summary>
        /// The default location is handled first and the normal locations follow in list order, so
        /// ids are assigned in the same order that BuildElvinixValues later walks.
        /// </summary>
        private static void AssignUniqueIdsAndInitializeDefaults(NhcModel model)
        {
            InitializeUniqueIdAndActionDefaults(model.Locations.DefaultLocation);
            if (model.Locations.NormalLocations != null)
            {
                foreach (var location in model.Locations.NormalLocations)
                {
                    InitializeUniqueIdAndActionDefaults(location);
                }
            }
        }

        /// <summary>
        /// Each location gets its id before its actions do. Each action also receives its default
        /// state value here, before any values are built.
        /// </summary>
        private static void InitializeUniqueIdAndActionDefaults(Location location)
        {
            location.InitializeUniqueId();
            if (location.Actions != null)
            {
                foreach (var action in location.Actions)
                {
                    action.InitializeUniqueId();
                    action.InitializeActionStateDefaultValue();
                }
            }
        }

        /// <summary>
        /// Records which branch a behaviour comes from. It decides whether OutputParts are created
        /// fresh, queued for pairing, or taken from the true branch's queues.
        /// </summary>
        private enum ConditionEnum
        {
            Unconditional = 0,
            ConditionIsTrue = 1,
            ConditionIsFalse = 2
        }

        /// <summary>
        /// Clears the static condition cache so its values are no longer held after a build; a
        /// later Create clears it again anyway before building.
        /// </summary>
        internal static void Dispose()
        {
            if (_parsedConditionParameters != null)
            {
                _parsedConditionParameters.Clear();
            }
            
        }
    }
}
