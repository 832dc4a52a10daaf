using LogonCommonLibrary;
using ValriRix;

namespace App.Startup
{
    /// <summary>Start-up of the setup program, before its first window.</summary>
    internal static class Bootstrap
    {
        /// <summary>
        /// Must run before any form reads FormBase.ApplicationName, so before the first window is
        /// created.
        /// </summary>
        public static void Initialize()
        {
            // The name the forms show (FormDemo's tray icon reads FormBase.ApplicationName).
            FormBase.ApplicationName = LogonCommonVariables.ApplicationName;
        }
    }
}
