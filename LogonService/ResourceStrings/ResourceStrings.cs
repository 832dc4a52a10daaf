using System.Collections.Generic;
using ADLibrary;

namespace ResourceStrings
{
    /// <summary>The string table of the licence checks (LicenceUtil): registry names and messages, read by id.</summary>
    public static class ResourceStrings
    {
        /// <summary>
        /// Maps a numeric id to its text for the licence checks. Ids are sparse and fixed. Several
        /// ids share the same text, and some entries take their text from ADLibrary constants
        /// instead of literals.
        /// </summary>
        private static readonly Dictionary<int, string> strings = new Dictionary<int, string>
        {
            { 1662, "The evaluation licence has been saved." },
            { 1736, "Could not save the evaluation licence." },
            { 1778, "No licence is registered and no trial installation was found: register a licence to use the product." },
            { 1988, "Trial version: {0} day(s) remaining." },
            { 2066, "The trial period expired on {0}." },
            { 2146, "The licence is out of its period of validity: its end date has passed." },
            { 2326, "The licence starts only on {0}." },
            { 2392, "The licensed domain could not be reached with its configured account." },
            { 2572, "The domain has more domain controllers than the licence covers: {0} more licence(s) are needed." },
            { 2760, "The licence expires in {0} day(s): renew it to keep collecting logon events." },
            { 2962, "The licence could not be checked against the domain {0}: it is not configured, or it cannot be reached." },
            { 3210, ADConstants.KEY_BROWSERHELPEROBJECT_WOW },
            { 3224, "Lic" },
            { 3234, "Lic" },
            { 3244, ADConstants.KEY_BROWSERHELPEROBJECT_WOW },
            { 3258, "Reg" },
            { 3268, ADConstants.KEY_BROWSERHELPEROBJECT_WOW },
            { 3282, "Tok" },
            { 3292, "Tok" },
            { 3302, "No licence token is registered." },
            { 3512, "The product is not registered on this computer." },
            { 3722, "The licence token could not be read." },
        };

        /// <summary>
        /// Looks up the string for an id. An id that is not in the table throws
        /// KeyNotFoundException, because the indexer is used instead of TryGetValue. Callers must
        /// pass only ids listed above.
        /// </summary>
        public static string eyj01t0av(int id)
        {
            return strings[id];
        }
    }
}
