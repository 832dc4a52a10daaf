using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.IO;


namespace GeneralLib
{   
    public class DomainSettings
    {
        public System.Collections.Generic.List<ScopeManagement> Scopes;

        private static Dictionary<string, ScopeManagement> configuredScopes;
        public static Dictionary<string, ScopeManagement> ConfiguredScopes
        {
            get
            {
                // Built once on first read from the settings file. Keys are lowercased scope
                // names, so lookups must lowercase too. If two scopes share a name, the later one
                // wins.
                if (configuredScopes == null)
                {
                    configuredScopes = new Dictionary<string, ScopeManagement>();
                    DomainSettings domainSettings = DomainSettings.Load();
                    foreach (ScopeManagement scope in domainSettings.Scopes)
                    {
                        configuredScopes[scope.Scope.ToLower()] = scope;
                    }
                }          
                return configuredScopes;
            }
            set
            {
                configuredScopes = value;
            }
        }

        /// <summary>
        /// Each child element of the root becomes one ScopeManagement, in document order. Null or
        /// empty input gives an instance with an empty Scopes list.
        /// </summary>
        public static DomainSettings ConvertStringToInstance(string strContent)
        {
            DomainSettings domainSettings = new DomainSettings();
            if (!string.IsNullOrEmpty(strContent))
            {
                XElement xml = XElement.Parse(strContent);
                foreach (XElement element in xml.Elements())
                {
                    ScopeManagement scope = ScopeManagement.GetInstanceFromXmlStr(element.ToString());  
                    domainSettings.Scopes.Add(scope);
                }

            }
            return domainSettings;
        }

        public  string ConvertInstanceToString()
        {

            string retTxt;
            XElement root;
            root = new XElement(BM_XmlVariable.Root);
            foreach (ScopeManagement scope in Scopes)
            {
                root.Add(XElement.Parse(scope.ConvertInstanceToString()));
            }
            retTxt = root.ToString();
            return retTxt;
        }


        public bool Save()
        {
            bool flag = false;
            try
            {

                System.Xml.Linq.XElement xml = XElement.Parse(ConvertInstanceToString());
                xml.Save(GeneralVariables.GetDomainSettingsFilePath);
                flag = true;
                // Clearing the cache and reading the property again rebuilds it from the file just
                // written, not from this instance.
                configuredScopes = null;
                configuredScopes= DomainSettings.ConfiguredScopes;
            }
            catch { }
            return flag;

        }

        /// <summary>
        /// A missing, unreadable or malformed file gives empty settings rather than an exception.
        /// </summary>
        public static DomainSettings Load()
        {
            XElement root;
            DomainSettings domainSettings = new DomainSettings();
            try
            {
                if (File.Exists(GeneralVariables.GetDomainSettingsFilePath))
                {
                    root = XElement.Load(GeneralVariables.GetDomainSettingsFilePath);
                    domainSettings = DomainSettings.ConvertStringToInstance(root.ToString());
                    
                }
            }
            catch (System.Exception)
            {
            }


            return domainSettings;

        }

        /// <summary>
        /// Scopes is never null after construction, so callers may add to it directly.
        /// </summary>
        public DomainSettings() {
            Scopes = new List<ScopeManagement>();
            
        }
    }


}
