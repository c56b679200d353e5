using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ValnoNex.Utilities.Logging;

namespace IIpInterfaceProxy.NhcMessages
{
    /// <summary>
    /// Maps JSON text to typed message objects by looking up the value of the first JSON property
    /// in a per-category registry of prototype instances.
    /// </summary>
    public class NhcMessageFactory
    {
        private const string MSG_CAT_COMMANDREQUEST = "cmd";
        /// <summary>
        /// Command requests and command responses share the "cmd" token; which category applies is
        /// decided by whether ParseRequest or ParseResponse was called, not by the token.
        /// </summary>
        private const string MSG_CAT_COMMANDRESPONSE = "cmd";
        private const string MSG_CAT_EVENTRESPONSE = "event";
        
        // Key: value of the first token in json message (field filled in by the subclass at construction)
        // Value: subclass instance
        private readonly Dictionary<NhcMessageCategory, Dictionary<string, NhcMessage>> _messageCategories =
            new Dictionary<NhcMessageCategory, Dictionary<string, NhcMessage>>();

        #region Constructors

        /// <summary>
        /// Adds known message types to this factory.
        /// </summary>
        /// <remarks>
        /// In order to make this factory recognize an additional message type, an instance of that type 
        /// must be added to the message type registry.
        /// The message type registry maps a sequence of characters of the nhc message to a class that represents
        /// the nhc message in .NET code.
        /// By doing so, a generic way can be put into place to create the right .NET class when provided 
        /// with an arbitrary nhc message.
        /// </remarks>
        public NhcMessageFactory()
        {
            //Clear all registered messages
            _messageCategories.Clear();
            // Every category dictionary must exist before any Register call, because the Register
            // helpers index into it directly and would throw KeyNotFoundException otherwise.
            _messageCategories.Add(NhcMessageCategory.CommandRequest, new Dictionary<string, NhcMessage>());
            _messageCategories.Add(NhcMessageCategory.CommandResponse, new Dictionary<string, NhcMessage>());
            _messageCategories.Add(NhcMessageCategory.EventResponse, new Dictionary<string, NhcMessage>());

            // Register Nhc command requests
            // Key must match the value of the first token in the JSON message (ex. GetEnergyData => {"cmd":"getenergydata",...})
            RegisterCommandRequest(new NhcCommandRequestGetEnergyData());
            // Registration uses Dictionary.Add, so two request types with the same Command value
            // make the constructor throw ArgumentException.
            RegisterCommandRequest(new NhcCommandRequestGetEnergyTariffData());
            RegisterCommandRequest(new NhcCommandRequestUserDataConfig());
            RegisterCommandRequest(new NhcCommandRequestListEnergyChannels());
            RegisterCommandRequest(new NhcCommandRequestListActions());
            RegisterCommandRequest(new NhcCommandRequestReadName());
            RegisterCommandRequest(new NhcCommandRequestReadUserData());
            RegisterCommandRequest(new NhcCommandRequestStartEvents());
            RegisterCommandRequest(new NhcCommandRequestUpdateName());
            RegisterCommandRequest(new NhcCommandRequestUpdateUserData());
            RegisterCommandRequest(new NhcCommandRequestSystemInfo());
            RegisterCommandRequest(new NhcCommandRequestSetTime());
            RegisterCommandRequest(new NhcCommandRequestClearEnergyChannelData());
            RegisterCommandRequest(new NhcCommandRequestWriteEnergyChannelData());
            RegisterCommandRequest(new NhcCommandRequestResetTariffData());
            RegisterCommandRequest(new NhcCommandRequestWriteTariffData());
            RegisterCommandRequest(new NhcCommandRequestCommitTariffData());

            // Register Nhc command responses
            // Key can be specified when we can have several response objects for the same key.
            // This key is used to cache the response message and retreive it from json message
            RegisterCommandResponse(new NhcCommandResponseBare(), "updateuserdata");
            RegisterCommandResponse(new NhcCommandResponseBare(), "readuserdata");

            // A null name means the response's own Command value becomes the registry key.
            RegisterCommandResponse(new NhcCommandResponseSetTime(), null);
            RegisterCommandResponse(new NhcCommandResponseGetEnergyData(), null);
            RegisterCommandResponse(new NhcCommandResponseGetEnergyTariffData(), null);
            RegisterCommandResponse(new NhcCommandResponseListEnergyChannels(), null);
            RegisterCommandResponse(new NhcCommandResponseListActions(), null);
            RegisterCommandResponse(new NhcCommandResponseReadNameError(), null);
            RegisterCommandResponse(new NhcCommandResponseUserDataConfig(), null);
            RegisterCommandResponse(new NhcCommandResponseStartEvents(), null);
            RegisterCommandResponse(new NhcCommandResponseSystemInfo(), null);
            RegisterCommandResponse(new NhcCommandResponseClearEnergyChannelData(), null);
            RegisterCommandResponse(new NhcCommandResponseWriteEnergyChannelData(), null);
            RegisterCommandResponse(new NhcCommandResponseResetTariffData(), null);
            RegisterCommandResponse(new NhcCommandResponseWriteTariffData(), null);
            RegisterCommandResponse(new NhcCommandResponseCommitTariffData(), null);

            // Register Nhc event responses
            // Key can be specified when we can have several response objects for the same key.
            // This key is used to cache the response message and retreive it from json message
            RegisterEventResponse(new NhcEventResponseAck(), null);
            RegisterEventResponse(new NhcEventResponseReadName(), null);
            RegisterEventResponse(new NhcEventResponseReadUserData(), null);
        }

        #endregion // Constructors

        #region Message parsing

        /// <summary>
        /// Returns null, never throws, when the JSON is malformed, has an unexpected first property
        /// or names an unregistered message.
        /// </summary>
        public NhcMessage ParseRequest(string jsonMessage)
        {
            return ParseMessage(true, jsonMessage);
        }

        /// <summary>
        /// Accepts both "cmd" responses and "event" messages; returns null on any failure.
        /// </summary>
        public NhcMessage ParseResponse(string jsonMessage)
        {
            return ParseMessage(false, jsonMessage);
        }

        #endregion

        #region Private helpers

        /// <summary>
        /// Only the first property is inspected, so JSON whose message name is not the first
        /// property is rejected even if it contains "cmd" or "event" further on.
        /// </summary>
        private NhcMessage ParseMessage(bool isRequest, string jsonMessage)
        {
            NhcMessage message = null;
            try
            {
                //Retrieve class using the json message first token
                JObject parsedJsonMessage = JObject.Parse(jsonMessage);
                // First() throws on an empty object "{}"; the catch below turns that into a null
                // result.
                string firstToken = parsedJsonMessage.Properties().First().Name;
                NhcMessageCategory category;

                if (isRequest)
                {
                    // Command requests should have 'cmd' as first token
                    if (firstToken == MSG_CAT_COMMANDREQUEST)
                    {
                        category = NhcMessageCategory.CommandRequest;
                    }
                    else
                    {
                        Log.WriteLog(LogMsgType.Error, "NhcMessageFactory: unsupported first token in CommandRequest: {0}", jsonMessage);
                        return null;
                    }
                }
                else
                {
                    // Command responses should have 'cmd' as first token, event responses 'event'
                    if (firstToken == MSG_CAT_COMMANDRESPONSE)
                    {
                        category = NhcMessageCategory.CommandResponse;
                    }
                    else if (firstToken == MSG_CAT_EVENTRESPONSE)
                    {
                        category = NhcMessageCategory.EventResponse;
                    }
                    else
                    {
                        Log.WriteLog(LogMsgType.Error, "NhcMessageFactory: unsupported first token in Response/Event: {0}", jsonMessage);
                        return null;
                    }
                }

                // ToString() on a JToken string gives its raw text, so the lookup is
                // case-sensitive: "GetEnergyData" will not match a key "getenergydata".
                string guiProgrammerModelType = parsedJsonMessage[firstToken].ToString();

                if (_messageCategories[category].ContainsKey(guiProgrammerModelType))
                {
                    //Instantiate desired class and load the json message into it
                    Type instantiatedClassType = _messageCategories[category][guiProgrammerModelType].GetType();
                    // Newtonsoft maps properties by the DataMember names, so the JSON keys must
                    // match those attributes rather than the C# property names.
                    try
                    {
                        message = (NhcMessage)JsonConvert.DeserializeObject(jsonMessage, instantiatedClassType);
                    }
                    catch (JsonException) when (!isRequest && parsedJsonMessage["data"] is JObject)
                    {
                        // An error reply {"cmd":…,"data":{"error":n}} to a request whose data is
                        // normally a list keeps the command's type and carries the error code.
                        message = (NhcMessage)Activator.CreateInstance(instantiatedClassType);
                        ((NhcCommandResponse)message).ErrorData = parsedJsonMessage["data"].ToObject<NhcCommandResponseErrorData>();
                    }
                }
                else
                {
                    Log.WriteLog(LogMsgType.Error, "NhcMessageFactory: no message type registered for category '{0}' and message name '{1}'. Did you forget to add it to the Nhc message registry?: {2} ",
                        category, guiProgrammerModelType, jsonMessage);
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a parse error or a null input, is logged and swallowed
                // so callers only ever see null.
                Log.WriteLog(LogMsgType.Error, "NhcMessageFactory: exception during parsing of message {0}",
                    jsonMessage);
                Log.WriteLog(ex);
                return null;
            }
            return message;
        }

        private void RegisterCommandRequest(NhcCommandRequest request)
        {
            // Keyed by the request's Command, which the subclass constructor must set before
            // registration.
            _messageCategories[NhcMessageCategory.CommandRequest].Add(request.Command, request);
        }

        private void RegisterCommandResponse(NhcCommandResponse response, string name = null)
        {
            // Falls back to Command so most responses need no explicit key; an explicit name lets
            // several response types share one Command.
            string msgName = (name == null) ? response.Command : name;
            _messageCategories[NhcMessageCategory.CommandResponse].Add(msgName, response);
        }

        private void RegisterEventResponse(NhcEventResponse eventResponse, string name = null)
        {
            string msgName = (name == null) ? eventResponse.Event : name;
            _messageCategories[NhcMessageCategory.EventResponse].Add(msgName, eventResponse);
        }

        #endregion // Private helpers
    }
}
