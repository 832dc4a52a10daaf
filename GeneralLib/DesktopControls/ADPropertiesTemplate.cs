/*
 * Turns a properties-window template (object type, name and a list of tab configs) into an XML
 * element and back, and stores it as a per-type file. Save and the non-default branch of Load
 * build the same path, config directory / domain / creation-or-properties folder /
 * "<AccType>.xml", so a saved template is found again by Load. Load returns an empty template of
 * the requested type when no file exists.
 */
using System;
using System.IO;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GeneralLib.Utils;

namespace GeneralLib.DesktopControls
{
    /// <summary>
    /// Parametry okna edytora właściwości konta lub profilu
    /// </summary>
    [Serializable]
    public class ADPropertiesTemplate
    {
        /// <summary>
        /// Typ obiektu
        /// </summary>
        public ObjectType AccType;

        /// <summary>
        /// Nazwa szablonu
        /// </summary>
        public string Name = string.Empty;

        /// <summary>
        /// Lista grup właściwości
        /// </summary>
        public List<ADPropertiesTabConfig> AdPropertyTabs = new List<ADPropertiesTabConfig>();

        /// <summary>
        /// Zwraca parametry okna w postaci elementu noda w pliku xml
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public XElement GetXmlFromInstance()
        {
            XElement eltTemplate = new XElement("ADPropertiesTemplate");

            // The enum is written by its name, e.g. "User", which is the form Enum.Parse reads
            // back in GetInstanceFromXml.
            eltTemplate.Add(new XAttribute("AccType", AccType));
            eltTemplate.Add(new XAttribute("Name", Name));

            foreach (ADPropertiesTabConfig tab in AdPropertyTabs)
                eltTemplate.Add(tab.GetXmlFromInstance());

            return eltTemplate;
        }

        /// <summary>
        /// Tworzy parametry okna na podstawie elementu noda w pliku xml
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ADPropertiesTemplate GetInstanceFromXml(XElement eltTemplate)
        {
            ADPropertiesTemplate propertyTemplate = new ADPropertiesTemplate();

            // A missing Name attribute yields an empty string rather than null.
            propertyTemplate.Name = (string)(eltTemplate.Attribute("Name") ?? new XAttribute("Name", string.Empty));
            // A missing AccType falls back to User; the match is case-insensitive, and a name that
            // matches no member makes Enum.Parse throw.
            propertyTemplate.AccType = (ObjectType)Enum.Parse(typeof(ObjectType), (string)(eltTemplate.Attribute("AccType") ?? new XAttribute("AccType", ObjectType.User)), true);

            // Every child element is read as a tab, whatever its element name.
            foreach (XElement eltTab in eltTemplate.Elements())
                propertyTemplate.AdPropertyTabs.Add(ADPropertiesTabConfig.GetInstanceFromXml(eltTab));

            return propertyTemplate;
        }

        /// <summary>
        /// Zapisuje właściwości konta w postaci prymitywnego pliku xml
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Save(bool isCreation, string domainName, out string message)
        {
            bool result = false;
            message = string.Empty;

            try
            {
                XElement eltTemplate = GetXmlFromInstance();

                string filePath = Path.Combine(GeneralVariables.GetConfigDirectory, domainName);

                // The folder depends on isCreation; e.g. AccType User gives a file named
                // "User.xml" in that folder.
                filePath = Path.Combine(Path.Combine(filePath, isCreation ? GeneralVariables.ADObjectsCreateTemplateDirName : GeneralVariables.PropertyFilesDirName), string.Format("{0}.xml", AccType));

                // The target folder must already exist; any failure here is caught below and
                // turned into a false result.
                eltTemplate.Save(filePath);

                message = "Szablon został zapisany.";
                result = true;
            }
            catch (Exception ex)
            {
                // The exception text becomes the message shown to the caller instead of the
                // success text.
                message = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Załadowuje właściwości konta ze wskazanego pliku szablonu
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ADPropertiesTemplate Load(ObjectType type, bool isCreation, bool isDefault, string domainName)
        {
            ADPropertiesTemplate properties = null;
            string filePath;

            properties = new ADPropertiesTemplate();
            properties.AccType = type;

            if (isDefault)
            {
                // Default templates are shared, so this path has no domain segment.
                filePath = isCreation ? GeneralVariables.GetDefaultADObjectsCreateTemplateDirectory : GeneralVariables.GetDefaultPropertyFilesDirectory;
                filePath = Path.Combine(filePath, string.Format("{0}.xml", type));
            }
            else
            {
                filePath = Path.Combine(GeneralVariables.GetConfigDirectory, domainName);
                filePath = Path.Combine(Path.Combine(filePath, isCreation ? GeneralVariables.ADObjectsCreateTemplateDirName : GeneralVariables.PropertyFilesDirName), string.Format("{0}.xml", type));
            }

            // With no file, the caller gets the requested type, an empty Name and no tabs.
            if (!File.Exists(filePath))
                return properties;

            // AccType now comes from the file's attribute rather than from type, and load or parse
            // errors are not caught here.
            properties = GetInstanceFromXml(XElement.Load(filePath));

            return properties;
        }
    }
}
