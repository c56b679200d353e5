/*
 * Singleton holding user preferences: the icon map, the language and the terms-agreed flag,
 * persisted in Setting.xml under PathHelper.SettingsPath. GetInstance creates the instance once
 * and loads it from the file. Each update method changes one value, makes sure the directory
 * exists and rewrites the whole file. Destroy drops the instance, so the next GetInstance reloads
 * from disk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;

namespace ValnoNex.Utilities
{
    [Serializable]
    public class UserSetting
    {
        private const string SettingFile = "Setting.xml"; 

        private static UserSetting _instance;

        /// <summary>
        /// The path is fixed when the instance is constructed.
        /// </summary>
        private readonly string _settingPath = Path.Combine(PathHelper.SettingsPath, SettingFile);
       
        private IconMapping[] _iconMap;      

        private UserSetting()
        {
			
        }

        [XmlArray("icons", IsNullable = false)]
        public IconMapping[] IconMap
        {
            // The getter never returns null; a missing map becomes, and stays, an empty array.
            get { return _iconMap ?? (_iconMap = new IconMapping[0]); }
            set { _iconMap = value; }
        }

		[XmlAttribute("language")]
		public string CurrentLanguage
		{
			get;
			set;
		}

        [XmlAttribute("isagreeduserterms")]
        public bool IsAgreedUseTerms
        {
            get;
            set;
        }

        public static UserSetting GetInstance()
        {
            if(_instance == null)
            {
                _instance = new UserSetting();
				_instance.Initialize();
            }
            return _instance;
        }

        public static void Destroy()
        {
            _instance = null;
        }

		public void UpdateIconIds(Dictionary<string, string> iconMap)
		{
			// Replaces the entire map. Dictionary keys are unique, so the saved entries have no
			// duplicate ElvinixId values.
			IconMap = iconMap.Select(kv => new IconMapping {ElvinixId = kv.Key, IconId = kv.Value}).ToArray();

			// make sure the directory exists
			Directory.CreateDirectory(Path.GetDirectoryName(_settingPath)); 

			// The return value is ignored, so a serialization failure is only logged.
			Serializer.Serialize<UserSetting>(this, _settingPath);
		}

		public void UpdateLanguage(string locale)
		{
			CurrentLanguage = locale;
			
			// make sure the directory exists
			Directory.CreateDirectory(Path.GetDirectoryName(_settingPath)); 
			
			Serializer.Serialize<UserSetting>(this, _settingPath);
		}
        
        public void AgreeUserTerms()
        {
            IsAgreedUseTerms = true;
            
            // make sure the directory exists
            Directory.CreateDirectory(Path.GetDirectoryName(_settingPath)); 
            
            Serializer.Serialize<UserSetting>(this, _settingPath);
        }

        public Dictionary<string, string> GetIconDictionary()
        {
            // Throws ArgumentException if the file holds duplicate ElvinixId values.
            return IconMap.ToDictionary(item => item.ElvinixId, item => item.IconId);
        }

        /// <summary>
        /// A missing file leaves the defaults: an empty icon map, a null language and false. A read
        /// failure is logged and also keeps the defaults.
        /// </summary>
        public void Initialize()
        {
            var fileInfo = new FileInfo(_settingPath);
          
            if (fileInfo.Exists)
            {
                try
                {
                    var tempUserSettings = Serializer.Deserialize<UserSetting>(_settingPath);
                    // The backing field is copied from the loaded object, so a null map that was
                    // read from the file becomes empty on next access.
                    IconMap = tempUserSettings._iconMap;
					CurrentLanguage = tempUserSettings.CurrentLanguage;
                    IsAgreedUseTerms = tempUserSettings.IsAgreedUseTerms;
                }
                catch (Exception ex)
                {
                    Logging.Log.WriteLog(ex);
                }
            }
        }
    }
}
