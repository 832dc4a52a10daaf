namespace LogonCommonLibrary
{
    public partial class MailContentSettings
    {
        /// <summary>Per-instance hook of the obfuscator runtime that processed this class; it has nothing to do.</summary>
        private static void InitializeInstance(MailContentSettings settings)
        {
        }
    }
}
