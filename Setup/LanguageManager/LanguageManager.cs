using System.Collections.Generic;

namespace LanguageManager
{
    /// <summary>Texts of the setup wizard, by key.</summary>
    internal static class LanguageManager
    {
        private static readonly Dictionary<string, string> texts = new Dictionary<string, string>
        {
            { "SetupForm_Form1_Message06", "The domain has been saved." },
            { "SetupForm_Form1_btnInstall", "Install" }
        };

        public static string GetText(string key)
        {
            // An unknown key throws KeyNotFoundException, and a null key throws
            // ArgumentNullException.
            return texts[key];
        }
    }
}
