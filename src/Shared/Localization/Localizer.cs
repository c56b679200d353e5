using System;
using System.Reflection;
using System.IO;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Globalization;
using Shared.NhcRoot;
using ValnoNex.Utilities.Logging;

namespace Shared.Localization
{
    /// <summary>
    /// Class for handling the localization of different text in the Elvinix-Home-Control software.
    /// </summary>
    public static class Localizer
    {
        /// <summary>
        /// Embedded resource names are this prefix plus the file name, so it must match the
        /// namespace the resource files are compiled under.
        /// </summary>
        private const string RESOURCE_NAME_PREFIX = "ValnoNex.Shared.Localization."; // need to know namespace so keep it here
        private const string LANGUAGE_FILE_NAME_FORMAT = "UserConfig_lang_{0}.properties";
        private const string DEFAULT_LANGUAGE_FILE_NAME = "UserConfig_lang_en.properties";
        /// <summary>
        /// Terms files use the upper-cased language code, e.g. "nl" becomes "Terms_lang_NL.txt",
        /// while properties files keep the code as given.
        /// </summary>
        private const string TERMS_FILE_NAME_FORMAT = "Terms_lang_{0}.txt";
        private const string DEFAULT_TERMS_FILE_NAME = "Terms_lang_EN.txt";

        /// <summary>
        /// Empty until LoadResources runs; GetText returns empty strings until then because the
        /// dictionary starts empty.
        /// </summary>
        private static string _currentLanguage = string.Empty;
        private static string _keyPrefix = string.Empty;
        private static string _defaultLanguage = string.Empty;
        private static bool _loadFromDisk = false;

        private static Dictionary<string, string> _dictionary = new Dictionary<string, string>();
        private static string _termsAndConditions = null;

        /// <summary>
        /// Get the terms and conditions based on the current language, or the default language
        /// if the localized terms and conditions for the current language cannot be found.
        /// </summary>
        public static string TermsAndConditions
        {
            get { return _termsAndConditions; }
        }

        /// <summary>
        /// Get the current language (ISO code)
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentLanguage()
        {
            return _currentLanguage;
        }

        /// <summary>
        /// Changes the current language (ISO code) and reloads the resource files based on the new changed language.
        /// </summary>
        /// <param name="ISOCode"></param>
        public static void ChangeLanguage(string ISOCode)
        {
            // The user setting must be updated first because LoadResources reads the language back
            // from it.
            ValnoNex.Utilities.UserSetting.GetInstance().UpdateLanguage(ISOCode);
            LoadResources(); // load language and ToC
        }

        /// <summary>
        /// Initialize the localizer
        /// </summary>
        /// <param name="isLoadFromDisk">When true, the localization files are loaded from disk instead of from the assembly's resources.</param>
        /// <param name="deviceType">The type of the device.</param>
        /// <param name="defaultLanguage">The default language (ISO code) to use. If not specified (or empty), the current culture's 2 letter ISO language name is used.</param>
        public static void Initialize(bool isLoadFromDisk = false, DeviceType deviceType = DeviceType.Desktop, string defaultLanguage = "")
        {
            _loadFromDisk = isLoadFromDisk;
            _defaultLanguage = defaultLanguage;

            // Phone and tablet keys are looked up with this prefix first, so a "Phone#Key" entry
            // overrides "Key" on phones only.
            switch (deviceType) {
                case DeviceType.Desktop: _keyPrefix = string.Empty; break;
                case DeviceType.Phone: _keyPrefix = "Phone#"; break;
                case DeviceType.Tablet: _keyPrefix = "Tablet#"; break;
                // Any device type outside the three known ones fails initialization before
                // resources are loaded.
                default: throw new ArgumentOutOfRangeException();
            }

            LoadResources();
        }

        /// <summary>
        /// Gets the default language (ISO code).
        /// This is the custom default language (see <code>Initialize</code>) when set, or the current culture's 2 letter ISO language name is returned.
        /// </summary>
        private static string DefaultLanguage
        {
            get
            {
                if (!string.IsNullOrEmpty(_defaultLanguage))
                    return _defaultLanguage;

                // Used only when no custom default was given, so the result follows the device
                // culture at load time.
                return CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            }
        }

        /// <summary>
        /// Gets the localized text based on a key.
        /// </summary>
        /// <param name="key">The key to query.</param>
        /// <returns>Returns the value belonging to the key, or an empty string when the key cannot be found.</returns>
        public static string GetText(string key)
        {
            // Falls back to the unprefixed key when no device-specific entry exists; a missing key
            // yields an empty string, never null.
            if (!string.IsNullOrEmpty(_keyPrefix)) {
                var prefixedKey = _keyPrefix + key;

                if (_dictionary.ContainsKey(prefixedKey))
                    return _dictionary[prefixedKey];
            }

            return _dictionary.ContainsKey(key) ? _dictionary[key] : string.Empty;
        }

        /// <summary>
        /// Load the language and ToC in the resources.
        /// </summary>
        public static void LoadResources()
        {
            // The stored user language wins; the default language is used only when none is
            // stored.
            _currentLanguage = string.IsNullOrEmpty(ValnoNex.Utilities.UserSetting.GetInstance().CurrentLanguage)
                ? DefaultLanguage
                : ValnoNex.Utilities.UserSetting.GetInstance().CurrentLanguage;

            // Both loaders depend on _currentLanguage, so it must be set before either runs.
            LoadTermsAndConditions();
            LoadLocalizationKeys();
        }

        /// <summary>
        /// Load the Terms and conditions.
        /// The currentLanguage is used to load the right language ToC.
        /// </summary>
        private static void LoadTermsAndConditions() {
            
            // Generate file name based on language
            var fileName = string.Format(TERMS_FILE_NAME_FORMAT, _currentLanguage.ToUpper());
            
            // Check if ToC file for language exists
            if (!ResourceFileExists(fileName))
                fileName = DEFAULT_TERMS_FILE_NAME;

            // Load ToC into memory
            _termsAndConditions = ReadResourceFile(fileName);
        }

        /// <summary>
        /// Load the Language keys and Values from the properties file.
        /// The currentLanguage is used to load the right language in the UserConfig file.
        /// </summary>
        private static void LoadLocalizationKeys()
        {
            // A fresh dictionary replaces the old one, so keys from a previously loaded language
            // do not linger.
            _dictionary = new Dictionary<string, string>();

            // Create file name based on language
            var fileName = string.Format(LANGUAGE_FILE_NAME_FORMAT, _currentLanguage);

            // Check if language file exists
            if (!ResourceFileExists(fileName))
                fileName = DEFAULT_LANGUAGE_FILE_NAME;
            
            // Load file into memory
            var localizationFileContents = ReadResourceFile(fileName);

            // loop thru every line, and add the key/value pair to the dictionary
            using (var reader = new StringReader(localizationFileContents))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Comment lines are skipped only when "#" is the very first character; an
                    // indented "#" line is still parsed.
                    if (line.StartsWith("#")) continue;

                    // Lines with no "=" are ignored. Only the first "=" splits, so "a=b=c" gives
                    // key "a" and value "b=c".
                    var firstEqualSignIndex = line.IndexOf('=');
                    if (firstEqualSignIndex >= 0)
                    {
                        var key = line.Substring(0, firstEqualSignIndex).Trim();
                        // Keys containing spaces are dropped. For a duplicate key the last
                        // occurrence in the file wins.
                        if (!string.IsNullOrWhiteSpace(key) && !key.Contains(" "))
                        {
                            // The localization defines the value as from the first till the end of the line. 
                            // (e.g. = means space in front, = can be part of the value)
                            // Trim whitespaces.
                            _dictionary[key] = line.Substring(firstEqualSignIndex + 1).Trim();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Both the existence check and the read must use the same source, which this shared flag
        /// guarantees.
        /// </summary>
        static string ReadResourceFile(string fileName) { return  _loadFromDisk ? ReadResourceFileFromDisk(fileName) : ReadResourceFromAssembly(fileName); }

        static string ReadResourceFromAssembly(string fileName) {

            var embeddedResourceFileName = RESOURCE_NAME_PREFIX + fileName;
            var assembly = Assembly.GetExecutingAssembly();

            try {
                var msg = string.Format("Loading file from {0}...", embeddedResourceFileName);
                Log.WriteLog(LogMsgType.Note, msg);

                // A missing resource gives a null stream, which makes the StreamReader throw; that
                // is logged and rethrown to the caller.
                using (var stream = assembly.GetManifestResourceStream(embeddedResourceFileName))
                    using (var sr = new StreamReader(stream))
                        return sr.ReadToEnd();
            }
            catch (Exception e) {
                var msg = string.Format("Loading file from {0} failed. {1}", embeddedResourceFileName, e.Message);
                Log.WriteLog(LogMsgType.Error, msg);
                // Rethrown so that a failed load stops LoadResources instead of leaving texts half
                // loaded.
                throw;
            }
        }

        static string ReadResourceFileFromDisk(string fileName) {

            // Disk files are looked for next to the entry assembly, not the current directory.
            var fullPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), fileName);

            try {
                var msg = string.Format("Loading file from {0}...", fullPath);
                Log.WriteLog(LogMsgType.Note, msg);

                using (var sr = new StreamReader(fullPath))
                    return sr.ReadToEnd();
            }
            catch (Exception e) {
                var msg = string.Format("Loading file from {0} failed. {1}", fullPath, e.Message);
                Log.WriteLog(LogMsgType.Error, msg);
                throw;
            }
        }

        static bool ResourceFileExists(string fileName) {

            if (_loadFromDisk) {
                var fullPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), fileName);
                return File.Exists(fullPath);
            }
            else {
                var embeddedResourceFileName = RESOURCE_NAME_PREFIX + fileName;
                var assembly = Assembly.GetExecutingAssembly();
                // Resource info is null when no embedded resource has that exact name, which
                // triggers the fallback to the default file.
                var manifestResourceInfo = assembly.GetManifestResourceInfo(embeddedResourceFileName);
                return null != manifestResourceInfo;
            }
        }

    }
}
