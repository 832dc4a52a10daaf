using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace GeneralLib.DBUtil
{
    public static class SQLManager
    {
        /// <summary>The SQL Server instances installed on a computer ("MACHINE" for the default instance, "MACHINE\NAME" else).</summary>
        public static List<string> GetSQLServerInstances(string machineName, out string message)
        {
            List<string> instances = new List<string>();
            message = string.Empty;
            try
            {
                // The local machine is read through the 64-bit registry view. Any other name opens
                // the remote registry.
                using (RegistryKey machine = machineName == Environment.MachineName
                    ? RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64)
                    : RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, machineName))
                using (RegistryKey server = machine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server"))
                {
                    // A missing key or value leaves the list empty instead of throwing.
                    string[] names = server == null ? null : server.GetValue("InstalledInstances") as string[];
                    foreach (string name in names ?? new string[0])
                        instances.Add(name == "MSSQLSERVER" ? machineName : machineName + @"\" + name);
                }
                if (instances.Count == 0)
                    message = "No SQL Server instance is installed on " + machineName + ".";
            }
            catch (Exception ex)
            {
                // Errors are never thrown. The message is set, and any instances already found are
                // still returned.
                message = ex.Message;
            }
            return instances;
        }
    }
}
