/*
 * Builds the folder and file paths the program uses for configuration and reports, and supplies
 * fixed file names and display names for object types. The paths chain from the directory of the
 * assembly that holds this code, to a config folder beneath it, to per-domain, property-settings
 * and template folders beneath that, with default subfolders one level deeper. Only the GPO
 * reports getter creates its folder; the others return paths without touching the disk. The
 * assembly directory and the display-name dictionary are worked out on first access and then
 * cached in static fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using GeneralLib.DesktopControls;

namespace GeneralLib
{
    public class GeneralVariables
    {
        /// <summary>
        /// Cache for the assembly directory; an empty value means it has not been resolved yet.
        /// </summary>
        private static string exeDirectory = string.Empty;
        public static string GetExeDirectory
        {
            get
            {
                if (String.IsNullOrEmpty(exeDirectory))
                {
                    // GetExecutingAssembly returns the assembly containing this class, so the base
                    // is the folder this library was loaded from.
                    exeDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                }
                return exeDirectory;
            }
        }


        public static readonly string ConfigDirName = "ConfigDir";
        public static string GetConfigDirectory
        {
            get
            {
                // If the assembly sits in C:\App, this yields C:\App\ConfigDir.
                return Path.Combine(GetExeDirectory, ConfigDirName);
            }
        }


        public static readonly string MailServerConfigurationFileName = "GardaLinADObjectMonitorMailSettings.xml";
        public static readonly string DomainSettingsFileName = "DomainSettings.xml";


        public static readonly string GPODirName = "GPOReports";
        public static string GetGPOReportsDirectoryDirectory
        {
            get
            {
                // This folder hangs off the assembly directory itself, not off the config folder.
                string dir = Path.Combine(GeneralVariables.GetExeDirectory, GPODirName);
                // The folder is created on demand on every access, so CreateDirectory's IO and
                // permission exceptions can surface from this getter.
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                return dir;
            }
        }


        public static string GetDomainSettingsFilePath
        {
            get
            {
                return Path.Combine(GetConfigDirectory, DomainSettingsFileName);
            }
        }

        /// <summary>
        /// The domain name is combined unchecked; a rooted value makes Path.Combine return that
        /// value alone.
        /// </summary>
        public static string GetDomainConfigFolder(string domainName)
        {
            return Path.Combine(GetConfigDirectory, domainName);
        }

        public static readonly string PropertyFilesDirName = "PropertySettings";
        public static string GetPropertyFilesDirectory
        {
            get
            {
                return Path.Combine(GetConfigDirectory, PropertyFilesDirName);
            }
        }

        public static readonly string DefaultPropertyFilesDirName = "DefaultPropertySettings";
        public static string GetDefaultPropertyFilesDirectory
        {
            get
            {
                // With the example above this is
                // C:\App\ConfigDir\PropertySettings\DefaultPropertySettings.
                return Path.Combine(GeneralVariables.GetPropertyFilesDirectory, DefaultPropertyFilesDirName);
            }
        }

        public static readonly string ADObjectsCreateTemplateDirName = "Templates";
        public static string GetADObjectsCreateTemplateDirectory
        {
            get
            {
                return Path.Combine(GetConfigDirectory, ADObjectsCreateTemplateDirName);
            }
        }
        public static readonly string DefaultADObjectsCreateTemplateDirName = "DefaultTemplates";
        public static string GetDefaultADObjectsCreateTemplateDirectory
        {
            get
            {
                // With the example above this is C:\App\ConfigDir\Templates\DefaultTemplates.
                return Path.Combine(GeneralVariables.GetADObjectsCreateTemplateDirectory, DefaultADObjectsCreateTemplateDirName);
            }
        }

        public static readonly string SearchSettingsFileName = "SearchSettingsXmlFile.xml";

        private static Dictionary<ObjectType, string> objectTypesDisplayNames;


        public static Dictionary<ObjectType, string> ObjectTypesDisplayNames
        {
            get
            {
                // Built once on first access; every caller then gets the same mutable instance, so
                // a change made by one caller is seen by all later ones.
                if (objectTypesDisplayNames == null)
                {
                    objectTypesDisplayNames = new Dictionary<ObjectType, string>();
                    objectTypesDisplayNames[ObjectType.User] = "User";
                    objectTypesDisplayNames[ObjectType.Group] = "Group";
                    objectTypesDisplayNames[ObjectType.Computer] = "Computer";
                    objectTypesDisplayNames[ObjectType.Contact] = "Contact";
                    objectTypesDisplayNames[ObjectType.OrganizationalUnit] = "OrganizationalUnit";
                    objectTypesDisplayNames[ObjectType.GroupPolicyContainer] = "GroupPolicyContainer";
                    // From here on, the display names differ from the enum member names, so
                    // callers must look them up rather than call ToString.
                    objectTypesDisplayNames[ObjectType.msDS_PasswordSettings] = "Password Settings";
                    objectTypesDisplayNames[ObjectType.Exch_MailBox] = "MailBox";
                    objectTypesDisplayNames[ObjectType.Exch_DistGroup] = "Distribution Group";
                    objectTypesDisplayNames[ObjectType.Exch_DistList] = "Distribution List";
                    objectTypesDisplayNames[ObjectType.Exch_Contact] = "Mail Contact";
                    objectTypesDisplayNames[ObjectType.Exch_MailUser] = "Mail User";
                }
                return objectTypesDisplayNames;
            }
        }
    }
}
