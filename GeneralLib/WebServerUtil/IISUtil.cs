using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using Microsoft.Web.Administration;
using Microsoft.Win32;
using System.Diagnostics;

namespace GeneralLib.WebServerUtil
{
    public class IISUtil
    {
        /// <summary>
        /// This method is used to get the IIS version
        /// </summary>
        /// <param name="message">Output parameter. Error message if any</param>
        /// <returns>Returns the IIS version</returns>
        public static int GetVersionOfIIS(out string message)
        {
            int returnValue;
            message = string.Empty;
            returnValue = 0;
            try
            {
                // The native registry view is tried first and then the 32-bit view. If neither key
                // exists, the result is 0.
                RegistryKey localKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\\Microsoft\\InetStp", false) ?? Registry.LocalMachine.OpenSubKey(@"SOFTWARE\\Wow6432Node\\Microsoft\\InetStp", false);
                if (localKey != null)
                {
                    // Works only when MajorVersion holds a DWORD. Any other type makes the cast
                    // throw, which gives 0 and a message.
                    returnValue = (int)(localKey.GetValue("MajorVersion", 0) ?? 0);
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            return returnValue;
        }

        /// <summary>
        /// This method is used to fetch IISSite based on site id
        /// </summary>
        /// <param name="identifier">site id for which site need to search</param>
        /// <returns>returns IISSite if found else NULL is returned</returns>
        public static Site GetSiteDetail(string identifier)
        {
            Site returnSite;
            returnSite = null;
            using (ServerManager serverManager = new ServerManager())
            {
                foreach (Site site in serverManager.Sites)
                {
                    long siteId = site.Id;
                    // identifier is parsed on every iteration, so a non-numeric value throws out
                    // of this method. If several sites match, the last one wins.
                    if (siteId.Equals(long.Parse(identifier)))
                    {
                        returnSite = site;
                    }
                }
            }

            return returnSite;
        }

        /// <summary>
        /// This method is used to fetch all sites
        /// </summary>
        /// <returns>return Dictionay of Sitename and Port</returns>
        public static Dictionary<string, int> GetAvailableSites()
        {
            Dictionary<string, int> result = new Dictionary<string, int>();

            try
            {
                using (DirectoryEntry w3Svc = new DirectoryEntry("IIS://localhost/W3SVC"))
                {
                    foreach (DirectoryEntry childEntry in w3Svc.Children)
                    {
                        // The key is the site's ServerComment and the value is the entry name
                        // parsed as a number. A repeated comment makes Add throw, and the partial
                        // dictionary is returned.
                        if (childEntry.SchemaClassName.Equals("IIsWebServer", StringComparison.InvariantCultureIgnoreCase))
                            result.Add(childEntry.Properties["ServerComment"][0].ToString(), int.Parse(childEntry.Name));
                    }
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// This method is used to get a port that is not used by any of the site
        /// </summary>
        /// <param name="defaultPort">the port from which the it should find the port</param>
        /// <returns>Returns the port</returns>        
        public static int GetUnusedSitePort(int defaultPort)
        {
            bool valueExists = true;

            // Evaluate current system tcp connections. This is the same information provided
            // by the netstat command line application, just in .Net strongly-typed object
            // form.  We will look through the list, and if our port is occupied,
            // we will set isAvailable to false.
            var ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();

            // The listener snapshot is taken once, so ports opened during the search are not seen.
            // Only active TCP listeners count, not bindings of stopped sites.
            System.Net.IPEndPoint[] t = ipGlobalProperties.GetActiveTcpListeners();

            while (valueExists)
            {
                bool isAvailable = true;

                foreach (System.Net.IPEndPoint endpoint in t)
                {
                    if (endpoint.Port == defaultPort)
                    {
                        isAvailable = false;
                        break;
                    }
                }

                // At this point, if isAvailable is true, we can proceed accordingly
                if (isAvailable)
                {
                    valueExists = false;
                }
                else
                {
                    // Example: with 8080 and 8081 listening, a start of 8080 returns 8082.
                    defaultPort += 1;
                }
            }

            return defaultPort;
        }


        /// <summary>
        /// This method is used to check if a port is already occupied
        /// </summary>
        /// <param name="portNum"></param>
        /// <returns>Returns true if port is free else false</returns>
        public static bool IsPortAvailable(int portNum)
        {
            var ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();

            System.Net.IPEndPoint[] t = ipGlobalProperties.GetActiveTcpListeners();

            // A listener on any local address makes the port unavailable.
            foreach (System.Net.IPEndPoint tcp in t)
            {
                if (tcp.Port == portNum)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// This method is used to create an App Pool
        /// </summary>
        /// <param name="appPoolName">Name of the new app pool</param>
        /// <param name="dotNetVersion">Version of App pool</param>
        /// <param name="iisVersion">iis version</param>
        /// <param name="message">Output parameter. Error message if any</param>
        /// <returns>Returns true if successful else false</returns>
        public static bool CheckAppPool(string appPoolName, IISAppPoolVersion dotNetVersion, int iisVersion, out string message)
        {
            bool returnValue = false;
            message = string.Empty;

            // The IIS 7+ branch creates the pool if missing and then resets identity, runtime,
            // pipeline, autostart and 32-bit mode, also on a pool that already existed.
            if (iisVersion >= 7)
            {
                using (ServerManager serverManager = new ServerManager())
                {
                    try
                    {
                        ApplicationPool appPool = null;
                        // Pool names match case-insensitively.
                        if (serverManager.ApplicationPools.Where(pool => pool.Name.Equals(appPoolName, StringComparison.InvariantCultureIgnoreCase)).Count() > 0)
                        {
                            appPool = serverManager.ApplicationPools.Where(pool => pool.Name.Equals(appPoolName, StringComparison.InvariantCultureIgnoreCase)).ToList()[0];
                        }
                        else
                        {
                            appPool = serverManager.ApplicationPools.Add(appPoolName);
                        }

                        appPool.ProcessModel.IdentityType = ProcessModelIdentityType.NetworkService;
                        // Only V4 maps to "v4.0"; anything else gets "v2.0".
                        appPool.ManagedRuntimeVersion = dotNetVersion == IISAppPoolVersion.V4 ? "v4.0" : "v2.0";
                        appPool.ManagedPipelineMode = ManagedPipelineMode.Classic;
                        appPool.AutoStart = true;
                        appPool.Enable32BitAppOnWin64 = true;
                        serverManager.CommitChanges();
                        returnValue = true;
                    }
                    catch (Exception ex)
                    {
                        message = ex.Message;
                        returnValue = false;
                    }
                }
            }
            else
            {
                try
                {
                    using (DirectoryEntry entry = new DirectoryEntry("IIS://localhost/W3SVC/AppPools"))
                    {
                        DirectoryEntries entries = entry.Children;
                        DirectoryEntry appPool = null;
                        try
                        {
                            // Find throws when the pool is absent; the catch then creates it.
                            // message keeps the Find error even when creation succeeds, and no
                            // pool properties are set on this branch.
                            appPool = entries.Find(appPoolName, "IIsApplicationPool");
                        }
                        catch (Exception ex)
                        {
                            message = ex.Message;
                            appPool = entries.Add(appPoolName, "IIsApplicationPool");
                        }

                        appPool.CommitChanges();
                        returnValue = true;
                    }
                }
                catch (Exception ex)
                {
                    returnValue = false;
                    message = ex.Message;
                }
            }

            return returnValue;
        }

        /// <summary>
        ///  This method is used to create a WebSite
        /// </summary>
        /// <param name="siteName">Website name</param>
        /// <param name="port">Website port</param>
        /// <param name="physicalPath">Physical path</param>
        /// <param name="appPool">App pool</param>
        /// <param name="iisVersion">IIS version</param>
        /// <param name="siteId">output parameter. Id of the created website</param>
        /// <param name="message">Output parameter. Error message if any</param>
        /// <returns>Returns true if successful else false</returns>
        public static bool CreateWebSite(string siteName, int port, string physicalPath, string appPool, int iisVersion, out int siteId, out string message)
        {
            bool returnValue = false;
            string binding;

            siteId = 0;
            message = string.Empty;
            // ":8080:" binds every local address on that port with no host header.
            binding = ":" + port + ":";

            if (iisVersion >= 7)
            {
                using (ServerManager manager = new ServerManager())
                {
                    try
                    {
                        Site site = manager.Sites.Add(siteName, "http", binding, physicalPath);
                        site.ApplicationDefaults.ApplicationPoolName = appPool;
                        site.ServerAutoStart = true;
                        // Id is read before CommitChanges.
                        siteId = (int)site.Id;
                        manager.CommitChanges();
                        // The permission change comes after the commit, so a failure here returns
                        // false while the site already exists.
                        SetAccessRuleForNetworkService(physicalPath);
                        returnValue = true;
                    }
                    catch (Exception ex)
                    {
                        returnValue = false;
                        message = ex.Message;
                    }
                }
            }
            else
            {
                try
                {
                    using (DirectoryEntry w3Svc = new DirectoryEntry("IIS://localhost/W3SVC"))
                    {
                        try
                        {
                            object[] newSite = new object[] { siteName, new object[] { binding }, physicalPath };
                            // CreateNewSite returns the new id. From here on the result stays
                            // true, and later failures only add text to message.
                            siteId = (int)w3Svc.Invoke("CreateNewSite", newSite);
                            returnValue = true;
                            message = "Successfully created the website.";
                            try
                            {
                                DirectoryEntry newSiteEntry = new DirectoryEntry(string.Format(@"IIS://localhost/W3SVC/{0}", siteId));
                                // Enable anonymous access
                                newSiteEntry.Properties["AuthAnonymous"][0] = true;

                                // turn on Read and Script access
                                newSiteEntry.Properties["AccessFlags"].Value = 513;
                                newSiteEntry.Properties["AuthFlags"].Value = 7;

                                // save the changes
                                newSiteEntry.CommitChanges();

                                // Try starting site
                                newSiteEntry.Invoke("Start");

                                // Set application pool
                                newSiteEntry.Properties["AppPoolId"].Value = appPool;
                                newSiteEntry.CommitChanges();
                                SetAccessRuleForNetworkService(physicalPath);
                            }
                            catch (Exception ex)
                            {
                                message = message + string.Format("Error in the new Site created {0} {1}", Environment.NewLine, ex.Message);
                            }
                        }
                        catch (Exception ex)
                        {
                            returnValue = false;
                            message = ex.Message;
                        }
                    }
                }
                catch (Exception ex)
                {
                    returnValue = false;
                    message = ex.Message;
                }
            }

            // iisreset /start runs after both branches whatever their outcome, and the method
            // waits for it. A failure here replaces message but leaves the return value unchanged.
            try
            {
                string path = Environment.GetFolderPath(System.Environment.SpecialFolder.Windows);
                path = Path.Combine(path, "system32\\iisreset.exe");
                ProcessStartInfo procStartInfo = new ProcessStartInfo(path, "/start");
                procStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                System.Diagnostics.Process process = System.Diagnostics.Process.Start(procStartInfo);
                process.WaitForExit();
            }
            catch (Exception ex)
            {
                message = ex.Message;
                Console.Write(ex.Message);
            }

            return returnValue;
        }

        /// <summary>
        ///  This method is used to create an virtual application
        /// </summary>
        /// <param name="vDirName">virtual folder name</param>
        /// <param name="physicalPath">Physical path</param>
        /// <param name="siteId">Id of site in which the virtual folder is to be saved</param>
        /// <param name="siteName">Name of the site</param>
        /// <param name="appPool">App pool to be associated with this virtual folder</param>
        /// <param name="iisVersion">The IIS version</param>
        /// <param name="message">Output parameter. Error message if any</param>
        /// <returns>Returns true if successful else false</returns>
        public static bool CreateVirtualApplication(string vDirName, string physicalPath, string siteId, string siteName, string appPool, int iisVersion, out string message)
        {
            bool returnValue;

            if (iisVersion >= 7)
            {
                returnValue = false;
                try
                {
                    using (var serverManager = new ServerManager())
                    {
                        message = string.Empty;
                        // An unknown siteName gives null and then an exception, reported as
                        // "ERROR: ...". The new application's path is "/" plus vDirName.
                        Site site = serverManager.Sites[siteName];

                        Application app = site.Applications.Add("/" + vDirName, physicalPath);
                        app.ApplicationPoolName = appPool;

                        serverManager.CommitChanges();
                    }

                    returnValue = true;
                }
                catch (Exception ex)
                {
                    message = string.Format("ERROR: {0}", ex.Message);
                }
            }
            else
            {
                returnValue = false;
                try
                {
                    message = string.Empty;
                    // This branch finds the site by siteId; the IIS 7+ branch uses siteName.
                    string serviceEntryPath = string.Format("IIS://localhost/W3SVC/{0}/ROOT", siteId);
                    using (DirectoryEntry dirEntry = new DirectoryEntry(serviceEntryPath))
                    {
                        // Find default home
                        string schemaName = dirEntry.SchemaClassName.ToString();
                        Console.WriteLine(schemaName);

                        // Nothing is created unless ROOT's schema class ends in Directory or
                        // VirtualDir, yet the method still returns true.
                        if (schemaName.EndsWith("Directory") || schemaName.EndsWith("VirtualDir"))
                        {
                            // Create new vroot
                            DirectoryEntry newVRoot = dirEntry.Children.Add(vDirName, "IIsWebVirtualDir");

                            newVRoot.Properties["Path"][0] = physicalPath;
                            newVRoot.Properties["AuthAnonymous"][0] = true;
                            newVRoot.Properties["AccessFlags"].Value = 513;
                            newVRoot.Properties["AuthFlags"].Value = 7;
                            newVRoot.Properties["AppPoolId"].Value = appPool;
                            newVRoot.Properties["AppFriendlyName"][0] = vDirName;
                            newVRoot.Properties["AppIsolated"][0] = "2";
                            newVRoot.Properties["AppRoot"][0] = "/LM" + serviceEntryPath.Substring(serviceEntryPath.IndexOf("/", "IIS://".Length)) + "/" + vDirName;

                            newVRoot.CommitChanges();
                            Console.WriteLine("Done");
                        }
                    }

                    returnValue = true;
                }
                catch (Exception ex)
                {
                    message = string.Format("ERROR: {0}", ex.Message);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// This method is used to check if a virtual application exists
        /// </summary>
        /// <param name="appName">virtual folder name</param>
        /// <param name="siteId">Id of site in which the virtual folder is to be saved</param>
        /// <param name="message">Output parameter. Error message if any</param>
        /// <returns>Returns true if exists else false</returns>
        public static bool IsVirtualApplicationExists(string appName, int siteId, out string message)
        {
            bool returnValue;
            message = string.Empty;
            returnValue = false;
            try
            {
                // Uses ADSI for every IIS version. A missing entry makes Find throw, which gives
                // false with the error in message.
                string serviceEntryPath = string.Format("IIS://localhost/W3SVC/{0}/ROOT", siteId);
                using (DirectoryEntry dirEntry = new DirectoryEntry(serviceEntryPath))
                {
                    DirectoryEntry entry = dirEntry.Children.Find(appName, "IIsWebVirtualDir");
                    returnValue = null != entry;
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            return returnValue;
        }

        /// <summary>
        /// This method is used to set access rule to a folder for network service
        /// </summary>
        /// <param name="physicalPath">folder location</param>
        public static void SetAccessRuleForNetworkService(string physicalPath)
        {
            IdentityReference account = new SecurityIdentifier(WellKnownSidType.NetworkServiceSid, null);
            var directoryInfo = new DirectoryInfo(physicalPath);
            var directorySecurity = directoryInfo.GetAccessControl();

            // NetworkService gets write, append, attribute and delete-child rights. InheritOnly
            // makes the rule apply to subfolders and files, not to the folder itself. Existing
            // rules are kept, and a missing folder throws.
            directorySecurity.AddAccessRule(new FileSystemAccessRule(account, FileSystemRights.WriteData | FileSystemRights.AppendData | FileSystemRights.WriteExtendedAttributes | FileSystemRights.DeleteSubdirectoriesAndFiles | FileSystemRights.WriteAttributes, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.InheritOnly, AccessControlType.Allow));
            directoryInfo.SetAccessControl(directorySecurity);
        }

        /// <summary>
        /// This method is used to remove an app pool
        /// </summary>
        /// <param name="appPoolName">App pool name</param>
        /// <param name="message">Output parameter. Error message if any</param>
        /// <returns>Returns true if successful else false</returns>
        public static bool RemoveApplicationPool(string appPoolName, out string message)
        {
            bool returnValue;

            try
            {
                message = string.Empty;
                // DeleteTree removes the pool entry together with all its children.
                DirectoryEntry appPool = new DirectoryEntry("IIS://localhost/w3svc/AppPools/" + appPoolName);
                appPool.DeleteTree();
                returnValue = true;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// This method is used to fetch website ID based on site name
        /// </summary>
        /// <param name="websiteName">Site name whose id is to be fetched</param>
        /// <returns>Returns site id</returns>
        public static string GetWebsiteID(string websiteName)
        {
            // Returns an empty string when no site matches. ServerComment is compared exactly,
            // case included, and the first match wins.
            string strLogPath = string.Empty;

            string nodePath = "IIS://localhost/W3SVC";
            using (DirectoryEntry w3Svc = new DirectoryEntry(nodePath))
            {
                foreach (DirectoryEntry serverEntry in w3Svc.Children)
                {
                    if (serverEntry.SchemaClassName != "IIsWebServer")
                    {
                        continue;
                    }

                    if (serverEntry.Properties["ServerComment"][0].ToString() == websiteName)
                    {
                        strLogPath = serverEntry.Name;
                        break;
                    }
                }
            }

            return strLogPath;
        }

        /// <summary>
        /// This method is used to remove the a web site
        /// </summary>
        /// <param name="siteName">Name of site which is to be removed</param>
        /// <param name="message">Output parameter. Error message if any</param>
        /// <returns>Returns true if successful else false</returns>
        public static bool RemoveWebsite(string siteName, out string message)
        {
            bool returnValue;
            returnValue = false;
            message = string.Empty;
            try
            {
                string websiteId = GetWebsiteID(siteName);
                // An unknown site returns false with an empty message.
                if (string.IsNullOrEmpty(websiteId))
                {
                    return returnValue;
                }

                DirectoryEntry website;
                website = new DirectoryEntry("IIS://localhost/w3svc/" + websiteId);
                website.DeleteTree();
                returnValue = true;
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            return returnValue;
        }

        /// <summary>
        /// This method is used to remove a virtual application
        /// </summary>
        /// <param name="siteId">site id</param>
        /// <param name="appName">name of the virtual folder to be removed</param>
        /// <param name="message">Output parameter. Error message if any</param>
        /// <returns>Returns true if successful else false</returns>
        public static bool RemoveVirtualApplication(int siteId, string appName, out string message)
        {
            bool returnValue;
            returnValue = false;
            message = string.Empty;
            try
            {
                // Removes ROOT/appName of the site together with everything under it.
                string serviceEntryPath = string.Format("IIS://localhost/W3SVC/{0}/ROOT/{1}", siteId, appName);
                DirectoryEntry vdir = new DirectoryEntry(serviceEntryPath);
                vdir.DeleteTree();
                returnValue = true;
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            return returnValue;
        }

        /// <summary>
        /// This method is used to get the port of the site
        /// </summary>
        /// <param name="siteId">site id</param>
        /// <returns>Returns the port of site</returns>
        public static int GetSitePort(string siteId)
        {
            int returnVal = 80;                        
            string bindings = string.Empty;

            string sPath = string.Format("IIS://localhost/W3SVC/{0}", siteId);

            using (DirectoryEntry w3Svc = new DirectoryEntry(sPath))
            {
                // Only the first ServerBindings entry is read.
                bindings = w3Svc.Properties["ServerBindings"][0].ToString();
            }

            if (!string.IsNullOrEmpty(bindings))
            {
                string[] binding = bindings.Split(':');

                if (binding.Length > 2)
                {
                    // Example: ":8080:" splits into "", "8080", "" and gives 8080. A non-numeric
                    // port makes TryParse set 0, not 80.
                    int.TryParse(binding[1], out returnVal);
                }
            }            

            return returnVal;
        }

        /// <summary>
        /// Returns the binding information of the website
        /// </summary>
        /// <param name="siteId">Id of the website</param>
        /// <returns>Returns the binding information of the website</returns>
        public static string GetBindingInformation(string siteId)
        {
            string bindings = string.Empty;

            string sPath = string.Format("IIS://localhost/W3SVC/{0}", siteId);
            using (DirectoryEntry w3Svc = new DirectoryEntry(sPath))
            {
                bindings = w3Svc.Properties["ServerBindings"][0].ToString();
            }

            return bindings;
        }

        /// <summary>
        /// Fetches the site id
        /// </summary>
        /// <param name="siteName">Name of the site whose id is to find out</param>
        /// <param name="message">Output parameter. Error message if any</param>
        /// <returns>Returns the site id</returns>
        public static int GetSiteId(string siteName, out string message)
        {
            int retSiteId = -1;
            try
            {
                message = string.Empty;
                using (var serverManager = new ServerManager())
                {
                    Site site = serverManager.Sites[siteName];
                    // A missing site leaves the result at -1 and puts the error in message.
                    retSiteId = int.Parse(site.GetAttributeValue("id").ToString());
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            return retSiteId;
        }
    }
}
