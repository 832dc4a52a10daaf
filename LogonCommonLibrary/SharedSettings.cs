using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace LogonCommonLibrary
{
    /// <summary>A configured domain as the service lists it.</summary>
    public class ScopeInfo
    {
        public string DomainName;
        public string Scope;
        public string UserName;
        public List<string> Admins;
        public Dictionary<string, bool> DomainControllers;
    }

    /// <summary>State of the console: the domain it is connected to and the user logged on.</summary>
    public static class GlobalVariables
    {
        public static string ConnectedDomain = string.Empty;
        public static string ConnectedScope = string.Empty;
        public static string UserName = string.Empty;
        public static bool HasManyScopes;
    }

    /// <summary>The database settings: where the logon data is stored (a SQL Server database, or the XML files of the FileSystem edition).</summary>
    public class DBManagement
    {
        public string DatabaseName = string.Empty;
        public string SqlInstance = string.Empty;
        public string Edition = string.Empty;
        public string Size = string.Empty;
        public string Message = string.Empty;
        public bool Status;
        public bool IsLocal;

        /// <summary>
        /// Message and Status are not written, so a round trip through GetInstanceFromXmlString
        /// returns them as empty and false.
        /// </summary>
        public string GetXmlStringFromInstance()
        {
            return new XElement("DBManagement",
                new XElement("DatabaseName", DatabaseName),
                new XElement("SqlInstance", SqlInstance),
                new XElement("Edition", Edition),
                new XElement("Size", Size),
                new XElement("IsLocal", IsLocal)).ToString();
        }

        public static DBManagement GetInstanceFromXmlString(string xmlString)
        {
            DBManagement result = new DBManagement();
            // Null or empty input yields an instance of empty strings with IsLocal false instead
            // of throwing.
            if (string.IsNullOrEmpty(xmlString))
                return result;
            XElement root = XElement.Parse(xmlString);
            result.DatabaseName = (string)root.Element("DatabaseName") ?? string.Empty;
            result.SqlInstance = (string)root.Element("SqlInstance") ?? string.Empty;
            result.Edition = (string)root.Element("Edition") ?? string.Empty;
            result.Size = (string)root.Element("Size") ?? string.Empty;
            // An absent IsLocal counts as false, while a value other than true, false, 1 or 0
            // throws.
            result.IsLocal = (bool?)root.Element("IsLocal") ?? false;
            return result;
        }
    }

    /// <summary>The registered licences (Licenses.xml): one LicenseInfo per domain, or one with no domain for every domain.</summary>
    public class Licenses
    {
        private const string RootElement = "Licenses";

        public List<LicenseInfo> RegdLicenses = new List<LicenseInfo>();

        /// <summary>
        /// Only the root name is checked, not its children; GetLicensesFromXml needs a non-null
        /// root that passed this.
        /// </summary>
        public static bool IsValidXml(XElement root)
        {
            return root != null && root.Name == RootElement;
        }

        public static Licenses GetLicensesFromXml(XElement root)
        {
            Licenses result = new Licenses();
            foreach (XElement license in root.Elements(LicenseInfo.attrLic))
            {
                // Each element is passed in string form, so ConvertXmlToClass parses it as a
                // standalone document.
                result.RegdLicenses.Add(LicenseInfo.ConvertXmlToClass(license.ToString()));
            }
            return result;
        }

        public XElement GetXmlFromInstance()
        {
            return new XElement(RootElement, RegdLicenses.Select(l => l.ConvertClassObjToLicKeyXml()));
        }
    }

    /// <summary>The users allowed to use the console for a domain (objectGUIDs).</summary>
    public class RoleManagement
    {
        public List<string> Users = new List<string>();

        public string GetXmlStringFromInstance()
        {
            return new XElement("RoleManagement", Users.Select(u => new XElement("User", u))).ToString();
        }

        public static RoleManagement GetInstanceFromXmlString(string xmlString)
        {
            RoleManagement result = new RoleManagement();
            // The order and duplicates of the User elements are kept, and empty input leaves the
            // list empty.
            if (!string.IsNullOrEmpty(xmlString))
                result.Users = XElement.Parse(xmlString).Elements("User").Select(u => u.Value).ToList();
            return result;
        }
    }

    /// <summary>How often the service reads the domain controllers' event logs.</summary>
    public class TimerSettings
    {
        public int interval = 600000;

        public static TimerSettings Load(string filePath)
        {
            TimerSettings result = new TimerSettings();
            // A missing file, an absent or non-numeric interval, or a value of zero or below keeps
            // the default, but a malformed file makes XElement.Load throw.
            if (File.Exists(filePath))
            {
                int value;
                if (int.TryParse((string)XElement.Load(filePath).Element("interval"), out value) && value > 0)
                    result.interval = value;
            }
            return result;
        }
    }

    public static partial class Constants
    {
        public const string LogonServiceSettingsFileName = LogonCommonVariables.SERVICE_SETTING_FILE;
    }
}
