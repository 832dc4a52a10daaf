/*
 * Holds the search settings for one object type and converts sets of SearchMode flags to and from
 * an integer bitmask. Decoding tests each enum value against the bits, and encoding parses names
 * case-insensitively and adds up their values.
 */
using System;
using System.Collections.Generic;
using GeneralLib;
using GeneralLib.DesktopControls;

namespace GeneralLib
{
    public class ObjTypeSearchSetting
    {
        public ObjectType objType;
        public bool isNeedAnd;
        public Dictionary<string, int> propertyWidSearchMode;
        public Dictionary<string, string> propColList;

        public static List<SearchMode> GetModesFromInt(int code)
        {
            List<SearchMode> result = new List<SearchMode>();
            // If the members are worth 1, 2 and 4, a code of 5 yields the 1 and 4 members; a
            // member worth 0 never matches, and a combined member matches if it shares any bit.
            foreach (SearchMode searchMode in Enum.GetValues(typeof(SearchMode)))
            {
                if ((code & (int)searchMode) != 0)
                {
                    result.Add(searchMode);
                }
            }
            return result;
        }

        public static List<string> GetStringModesFromInt(int code)
        {
            List<string> result = new List<string>();
            foreach (SearchMode searchMode in Enum.GetValues(typeof(SearchMode)))
            {
                if ((code & (int)searchMode) != 0)
                {
                    result.Add(searchMode.ToString());
                }
            }
            return result;
        }

        /// <summary>
        /// Values are added rather than OR-ed, so a name listed twice counts twice: a mode worth 1
        /// listed twice gives 2. An unknown name makes Enum.Parse throw.
        /// </summary>
        public static int GetCodeFromModes(List<string> modes)
        {
            int result = 0;
            foreach (string mode in modes)
            {
                SearchMode sm = (SearchMode)Enum.Parse(typeof(SearchMode), mode, true);
                result += (int)sm;
            }
            return result;
        }

        public ObjTypeSearchSetting()
        {
            // Both maps start empty, so callers can add entries without null checks.
            propertyWidSearchMode = new Dictionary<string, int>();
            propColList = new Dictionary<string, string>();
        }

    }
}
