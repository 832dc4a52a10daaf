using System;
using Microsoft.Win32;

namespace GeneralLib.Install
{
    /// <summary>An installed product as the Windows Installer registers it under "Uninstall".</summary>
    public class ProgramInfo
    {
        public string productID = string.Empty;
        public bool isInstalled;
        public string version = string.Empty;
    }

    public static class InstalledProgram
    {
        private const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        /// <summary>Looks the product up by its display name; productID is its key (the MSI product code).</summary>
        public static ProgramInfo GetProductInfo(string productName)
        {
            ProgramInfo info = new ProgramInfo();
            // On 64-bit Windows, 32-bit installers register in the 32-bit view, so both views are
            // searched. The 64-bit view comes first, so its entry wins.
            RegistryView[] views = Environment.Is64BitOperatingSystem
                ? new[] { RegistryView.Registry64, RegistryView.Registry32 }
                : new[] { RegistryView.Registry32 };
            foreach (RegistryView view in views)
            {
                RegistryKey rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view);
                using (RegistryKey uninstall = rk.OpenSubKey(UninstallKey))
                {
                    if (uninstall == null)
                        continue;

                    foreach (string productID in uninstall.GetSubKeyNames())
                    {
                        using (RegistryKey product = uninstall.OpenSubKey(productID))
                        {
                            // The whole name must match, ignoring case. Entries without a
                            // DisplayName never match. The first match wins.
                            if (product != null && string.Equals(product.GetValue("DisplayName") as string, productName, StringComparison.OrdinalIgnoreCase))
                            {
                                info.productID = productID;
                                // A missing DisplayVersion gives an empty version.
                                info.version = (product.GetValue("DisplayVersion") ?? string.Empty).ToString();
                                info.isInstalled = true;
                                // This leaves only the subkey loop; the check below stops the view
                                // loop.
                                break;
                            }
                        }
                    }
                }
                if (info.isInstalled)
                    break;
            }
            // When nothing matches, isInstalled is false and productID and version stay empty.
            return info;
        }
    }
}
