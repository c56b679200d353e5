/*
 * Data contracts for messages exchanged as JSON: command responses, event responses and their data
 * payloads, plus the abstract NhcMessage base that turns any of them back into JSON. Each concrete
 * constructor stores its command or event name, and NhcMessageFactory's register methods use that
 * value as the lookup key when the name argument is null. The factory fills these types with
 * JsonConvert, which reads the DataMember names, while ToJSON writes them with
 * DataContractJsonSerializer, so both directions share one set of JSON key names.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace IIpInterfaceProxy.NhcMessages
{
    #region Command response models

    [DataContract]
    public class NhcCommandResponseSystemInfo : NhcCommandResponse
    {
        public const string COMMAND_NAME = "systeminfo";

        public NhcCommandResponseSystemInfo()
            : base()
        {
            Command = COMMAND_NAME;
        }

        /// <summary>
        /// IsRequired makes deserialization throw when "data" is missing. It also throws when
        /// "data" is an object lacking these required members, e.g.
        /// {"cmd":"systeminfo","data":{"error":3}}. The factory catches that JsonException for
        /// responses whose data is an object, builds an empty instance and sets ErrorData instead.
        /// </summary>
        [DataMember(Name = "data", IsRequired = true, Order = 1)]
        public NhcCommandResponseSystemInfoData Data
        {
            get;
            set;
        }
    }

    #region Models

    [DataContract]
    public class NhcCommandResponseSystemInfoData
    {
        public NhcCommandResponseSystemInfoData() { }

        [DataMember(Name = "swversion", IsRequired = true, Order = 0)]
        public string SWVersion { get; set; }
        [DataMember(Name = "api", IsRequired = true, Order = 1)]
        public string API { get; set; }
        [DataMember(Name = "time", IsRequired = true, Order = 2)]
        public string Time { get; set; }
        /// <summary>
        /// The JSON keys "DST" and "TZ" are uppercase, unlike the other keys here, and must be
        /// matched exactly on serialization.
        /// </summary>
        [DataMember(Name = "DST", IsRequired = true, Order = 3)]
        public int DSTOffset { get; set; }
        [DataMember(Name = "TZ", IsRequired = true, Order = 4)]
        public int TimeZoneOffset { get; set; }
        [DataMember(Name = "language", IsRequired = true, Order = 5)]
        public string Language { get; set; }
        [DataMember(Name = "currency", IsRequired = true, Order = 6)]
        public string Currency { get; set; }
        [DataMember(Name = "units", IsRequired = true, Order = 7)]
        public uint Units { get; set; }
        [DataMember(Name = "lastenergyerase", IsRequired = true, Order = 8)]
        public string LastEnegeryEraseDate { get; set; }
        [DataMember(Name = "lastconfig", IsRequired = true, Order = 9)]
        public string LastConfigDate { get; set; }

        /// <summary>
        /// Renders all ten fields in one line. Null strings come out as empty text, because
        /// String.Format treats null arguments as empty.
        /// </summary>
        public override string ToString()
        {
            string systemData = String.Format("swversion:'{0}', api:'{1}', time:'{2}', DST:'{3}', TZ:'{4}', " +
                                              "language: {5}, currency: {6}, units: {7}, " +
                                              "lastenergyerase: {8}, lastconfig: {9}",
                                              SWVersion, API, Time, DSTOffset, TimeZoneOffset,
                                              Language, Currency, Units,
                                              LastEnegeryEraseDate, LastConfigDate);
            return systemData;
        }
    }

    #endregion // Models

    [DataContract]
    public class NhcCommandResponseUserDataConfig : NhcCommandResponse
    {
        public const string COMMAND_NAME = "readuserdataconfig";

        public NhcCommandResponseUserDataConfig()
            : base()
        {
            Command = COMMAND_NAME;
        }

        [DataMember(Name = "data", IsRequired = true, Order = 2)]
        public NhcCommandResponseUserDataConfigData Data
        {
            get;
            set;
        }
    }

    #region Models

    [DataContract]
    public class NhcCommandResponseUserDataConfigData
    {
        public NhcCommandResponseUserDataConfigData() { }

        [DataMember(Name = "size", IsRequired = true, Order = 0)]
        public uint Size { get; set; }
        [DataMember(Name = "date", IsRequired = true, Order = 1)]
        public string Date { get; set; }

        /// <summary>
        /// Raw payload words as received. No conversion to bytes happens in this type.
        /// </summary>
        [DataMember(Name = "bytes", IsRequired = true, Order = 2)]
        public uint[] Bytes
        { get; set; }
    }

    #endregion // Models

    /// <summary>
    /// Adds nothing but its command name, so the factory registers it under
    /// "writeenergychanneldata" in the command-response category.
    /// </summary>
    [DataContract]
    public class NhcCommandResponseWriteEnergyChannelData : NhcCommandResponseRegular
    {
        private const string COMMAND_NAME = "writeenergychanneldata";

        public NhcCommandResponseWriteEnergyChannelData()
            : base()
        {
            Command = COMMAND_NAME;
        }
    }

    [DataContract]
    public class NhcCommandResponseWriteTariffData : NhcCommandResponseRegular
    {
        private const string COMMAND_NAME = "writetariffdata";

        public NhcCommandResponseWriteTariffData()
            : base()
        {
            Command = COMMAND_NAME;
        }
    }


    #endregion // Command response models

    #region Event responses

    /// <summary>
    /// Base for messages whose first JSON key is "event". The factory picks the event-response
    /// category only for that key.
    /// </summary>
    [DataContract]
    public abstract class NhcEventResponse : NhcMessage
    {
        protected NhcEventResponse()
        {
        }

        /// <summary>
        /// Order 0 puts "event" first within this type's members. The factory's ParseMessage reads
        /// only the first property name to choose a category. The setter is protected so that only
        /// subclass constructors assign the name.
        /// </summary>
        [DataMember(Name = "event", IsRequired = true, Order = 0)]
        public string Event
        {
            get;
            protected set;
        }
    }

    [DataContract]
    public class NhcEventResponseAck : NhcEventResponse
    {
        public const string EVENT_NAME = "ack";

        public NhcEventResponseAck()
            : base()
        {
            Event = EVENT_NAME;
        }

        /// <summary>
        /// A public field rather than a property; DataMember serializes fields the same way.
        /// </summary>
        [DataMember(Name = "data", IsRequired = true, Order = 1)]
        public NhcEventResponseAckData Data;
    }

    [DataContract]
    public class NhcEventResponseAckData
    {
        public NhcEventResponseAckData() { }

        [DataMember(Name = "res", IsRequired = true, Order = 0)]
        public uint Res
        { get; set; }
    }

    [DataContract]
    public class NhcEventResponseReadName : NhcEventResponse // readusername
    {
        public const string EVENT_NAME = "readusername";

        public NhcEventResponseReadName()
            : base()
        {
            Event = EVENT_NAME;
        }

        [DataMember(Name = "data", IsRequired = true, Order = 1)]
        public NhcEventResponseReadNameData Data
        {
            get;
            set;
        }
    }

    [DataContract]
    public class NhcEventResponseReadNameData
    {
        public NhcEventResponseReadNameData() { }

        [DataMember(Name = "id", IsRequired = true, Order = 0)]
        public uint Id { get; set; }
        [DataMember(Name = "name", IsRequired = true, Order = 1)]
        public string Name { get; set; }
    }

    /// <summary>
    /// Keyed under "readuserdata" in the event-response category. The same string is also a
    /// command-response key for NhcCommandResponseBare, and the two coexist because each category
    /// has its own dictionary.
    /// </summary>
    [DataContract]
    public class NhcEventResponseReadUserData : NhcEventResponse // readuserdata
    {
        public const string EVENT_NAME = "readuserdata";

        public NhcEventResponseReadUserData()
            : base()
        {
            Event = EVENT_NAME;
        }

        [DataMember(Name = "data", IsRequired = true, Order = 1)]
        public NhcEventResponseReadUserDataData Data
        {
            get;
            set;
        }
    }

    [DataContract]
    public class NhcEventResponseReadUserDataData
    {
        public NhcEventResponseReadUserDataData() { }

        [DataMember(Name = "id", IsRequired = true, Order = 0)]
        public uint Id
        { get; set; }
        [DataMember(Name = "len", IsRequired = true, Order = 1)]
        public uint Length { get; set; }
        /// <summary>
        /// Length is a separate member. Nothing in this type ties it to the size of this array.
        /// </summary>
        [DataMember(Name = "value", IsRequired = true, Order = 2)]
        public uint[] Value
        { get; set; }
    }

    #endregion // Event responses

    #region Base message classes

    /// <summary>
    /// Root type that the factory casts every deserialized object to.
    /// </summary>
    [DataContract]
    public abstract class NhcMessage
    {
        /// <summary>
        /// One lock object shared by all message types, so ToJSON calls on any thread run their
        /// serialization one at a time.
        /// </summary>
        private static readonly object SerializationLocker = new object();

        protected NhcMessage()
        {
        }

        /// <summary>
        /// Serializes an instance of the class to a JSON string
        /// </summary>
        /// <remarks>
        /// Tis method is not static because we need the subtype info to correctly serialize
        /// </remarks>
        /// <returns>Current instance as a JSON string</returns>
        public virtual string ToJSON()
        {
            MemoryStream stream = new MemoryStream();

            // The serializer is built from the runtime type, so subclass members are written too.
            // It is created anew on each call.
            lock (SerializationLocker)
            {
                //Serialize this class instance
                DataContractJsonSerializer ser = new DataContractJsonSerializer(this.GetType());
                ser.WriteObject(stream, this);
            }

            // The stream is read as UTF-8, which matches the DataContractJsonSerializer default
            // output encoding.
            return Encoding.UTF8.GetString(stream.ToArray());
        }
    }

    #endregion // Base message classes
}
