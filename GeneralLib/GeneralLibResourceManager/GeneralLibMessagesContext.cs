using System.Collections.Generic;

namespace GeneralLibResourceManager
{
    /// <summary>Keyed strings of GeneralLib; ERR0009 is the file filter CompressUtil.ExtractZip passes on (empty: every file).</summary>
    public static class GeneralLibMessagesContext
    {
        /// <summary>
        /// Typed as object: callers must cast to Dictionary&lt;string, string&gt; before a lookup.
        /// </summary>
        public static object dict2Rev = new Dictionary<string, string> { { "ERR0009", string.Empty } };
    }
}
