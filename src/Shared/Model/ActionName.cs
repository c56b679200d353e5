using System;

namespace Shared.Model
{
    // Class handles all logic for keeping track of an action name with a tag or not:
    //
    // FullActionName:  Is equal to the "Name" attribute on an action is Elvinix Home Control.
    //                  A tagged action has a # tag (or 2) as prefix before the actual action name:
    //
    //                      e.g.  off            : NOT-TAGGED
    //                            #CONN#off      : TAGGED
    //                            #CONN##PRIV#on : TAGGED
    //
    // TagPrefix:       Is the part at the beginning of FullActionName that starts with a # and ends with a #.
    //
    //                      e.g.  Name           : TagPrefix
    //                            ----------------------------
    //                            off            : <empty>
    //                            #CONN#off      : #CONN#
    //                            #CONN##PRIV#on : #CONN##PRIV#
    //                            
    // ShortActionName: Is the part in FullActionName after the TagPrefix:
    //
    //                      e.g.  Name           : ShortActionName
    //                            ----------------------------
    //                            off            : off
    //                            #CONN#off      : off
    //                            #CONN##PRIV#on : on
    //
    // Tagged:          True if the action has a tag as prefix (TagPrefix is not empty)

    // NOTE: This object does NOT keep track of the '@' sign that marks an action as disabled.
    // The '@' sign can only be found at the end of an action's name and does not affect the logic at all.
    internal class ActionName
    {
        private string _fullActionName;

        private string _tagPrefix;

        private string _shortActionName;

        private bool? _tagged;

        public ActionName()
        {
        }
        
        /// <summary>
        /// Re-parses the tag prefix and short name from the name as stored in the installation.
        /// </summary>
        public void InitializeWithFullName (string newFullActionName)
        {
            _fullActionName = newFullActionName;

            _tagged = ParseFullActionName(_fullActionName, out _tagPrefix, out _shortActionName); 
        }

        public void UpdateShortName(string newShortActionName)
        {
            // Ignored until a full name has been initialized, since the tag prefix is unknown
            // before that.
            if (_fullActionName != null)
            {
                _fullActionName = TagPrefix + newShortActionName;
                _shortActionName = newShortActionName;
            }
        }

        public string ShortActionName
        {
            get { return _shortActionName; }
        }

        public string FullActionName
        {
            get { return _fullActionName; }
        }

        internal string TagPrefix
        {
            get { return _tagPrefix; }
        }

        public bool? Tagged
        {
            get { return _tagged; }
        }

        /// <summary>
        /// Returns true only when a second "#" closes the prefix; "#abc" without it counts as
        /// untagged with the whole name as the short name.
        /// </summary>
        private bool ParseFullActionName(string theFullActionName, out string tagPrefix, out string shortActionName)
        {
            if (theFullActionName == null)
            {
                // A null name yields null prefix and short name, unlike the empty prefix for
                // untagged names.
                tagPrefix = null;
                shortActionName = null;
                return false;
            }

            if (theFullActionName.StartsWith("#", StringComparison.InvariantCulture) &&
                theFullActionName.Length > "#".Length)
            {
                var secondHashIndex = theFullActionName.IndexOf("#", "#".Length, StringComparison.InvariantCulture);

                if (secondHashIndex >= 0)
                {
                    var indexAfterTagPrefix = secondHashIndex + "#".Length;

                    // A second tag may directly follow the first one, e.g. "#CONN##PRIV#on".
                    if (theFullActionName.Length > indexAfterTagPrefix + "#".Length &&
                        theFullActionName[indexAfterTagPrefix] == '#')
                    {
                        var fourthHashIndex = theFullActionName.IndexOf("#", indexAfterTagPrefix + "#".Length, StringComparison.InvariantCulture);

                        if (fourthHashIndex >= 0)
                        {
                            indexAfterTagPrefix = fourthHashIndex + "#".Length;
                        }
                    }

                    tagPrefix = theFullActionName.Substring(0, indexAfterTagPrefix);

                    // A name that is only a prefix, such as "#CONN#", gives an empty short name.
                    shortActionName = theFullActionName.Length > indexAfterTagPrefix
                        ? theFullActionName.Substring(indexAfterTagPrefix)
                        : string.Empty;

                    return true;
                }
            }

            // Not a tagged action
            tagPrefix = string.Empty;
            shortActionName = theFullActionName;

            return false;
        }
    }
}
