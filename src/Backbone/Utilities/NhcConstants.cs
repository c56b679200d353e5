namespace Backbone.Utilities
{
    public static class NhcConstants
    {
        public const string AUTO_SAVE_FILE_NAME = "workingdoc.nhcp";

        public const ushort NO_CONDITION_ID = 0x0000;

        // Systemconfig
        public const uint DEFAULT_CABINET_ROWS = 3;
        public const uint DEFAULT_CABINET_WIDTH = 18;

        public const int MAX_CABINET_MODULES_IN_ACTIVATIONLEVEL_PROJECT = 5;
        
        // Network
        public const ushort DEFAULT_SERVICE_PORT = 3579;
        public const ushort DEFAULT_UPGRADE_PORT = 3580;

        /// <summary>
        /// The maximum allowed length, in bytes, of an alarmtext, encoded in UTF8, which contains at least one non-US-ASCII character.
        /// <para>(US-ASCII characters, e.g. letters and digits, let codeunits differ from bytes, always results in one byte per codeunit.)</para>
        /// </summary>
        /// <remarks>
        /// This value is important for the buffersize of the content sent to Elvinix Home Control, where it will be encoded in UTF8.
        /// Currently, the only bulkmessage where alarmtexts are sent in, is <see cref="Management.AddObject"/>.
        /// <para>Important: when multiple alarmtexts are in this message, the MaxAlarmTextLengthUtf8Bytes might be exceeded in total, but not individually.</para>
        /// </remarks>
        public const int MAX_ALARMTEXT_LENGTH_UTF8_BYTES = 107;
    }
}
