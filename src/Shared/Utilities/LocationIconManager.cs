/*
 * Keeps an in-memory map from a location's UniqueId to a chosen icon id. Initialize loads the map
 * from UserSetting and prunes it against the current locations. Initialize must run before
 * GetIconId or UpdateIconId, because otherwise those methods find a null dictionary. Lookups fall
 * back to an id derived from the location, and each update writes the whole map back through
 * UserSetting.
 */
using System.Collections.Generic;
using Shared.Model;
using ValnoNex.Utilities;

namespace Shared.Utilities
{
    public static class LocationIconManager
    {
        /// <summary>
        /// Icon ids are stored as strings and parsed with uint.Parse on lookup, which throws
        /// FormatException for a non-numeric value.
        /// </summary>
        internal static Dictionary<string, string> _iconDictionary;

        public static void Initialize(Locations locations) {
            _iconDictionary = UserSetting.GetInstance().GetIconDictionary();
            RemoveNotExistsKey(locations);
        }

        public static uint GetIconId(Location location) {
            // No stored choice applies to null or to the default location; both get icon 0.
            if ((location == null) || (location.IsDefaultLocation)) {
                return 0;
            }
            // A user choice wins; otherwise the icon comes from ElvinixId modulo 88, so ElvinixId 90
            // gives icon 2.
            return _iconDictionary.ContainsKey(location.UniqueId) ? 
                uint.Parse(_iconDictionary[location.UniqueId])
                : location.ElvinixId % 88;
        }

        public static void UpdateIconId(string uniqueId, string newIconId) {
            if (_iconDictionary.ContainsKey(uniqueId)) {
                _iconDictionary[uniqueId] = newIconId;
            }
            else {
                _iconDictionary.Add(uniqueId, newIconId);
            }
            // The full dictionary is saved on every update, not just the changed entry.
            UserSetting.GetInstance().UpdateIconIds(_iconDictionary);
        }

        /// <summary>
        /// Only NormalLocations count as existing. Keys are collected first because removing from a
        /// Dictionary while enumerating its Keys throws. This method does not call UpdateIconIds
        /// itself.
        /// </summary>
        internal static void RemoveNotExistsKey(Locations locations) {
            var keysToRemove = new List<string>();
            foreach (var value in _iconDictionary.Keys) {
                var isKeyExist = false;
                foreach (var location in locations.NormalLocations) {                    
                    if (value.Equals(location.UniqueId)) {
                        isKeyExist = true;
                        break;
                    }
                }
                if (!isKeyExist) {
                    keysToRemove.Add(value);
                }                        
            }

            foreach (var key in keysToRemove) {
                _iconDictionary.Remove(key);
            }            
        }
    }
}
