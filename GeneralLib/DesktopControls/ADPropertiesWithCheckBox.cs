/*
 * Converts AD property settings to and from XML. Each ADPropertyParameters becomes a Property
 * element that stores its fields as attributes. Each ADPropertiesTabConfig becomes a Tab element,
 * named by its Name attribute, with one Property child per entry. The tab methods hand every entry
 * to the property methods in both directions, so a tab written by GetXmlFromInstance reads back
 * through GetInstanceFromXml with its properties in the same order, though Value comes back as a
 * string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.DirectoryServices.ActiveDirectory;
using System.DirectoryServices;

namespace GeneralLib.DesktopControls
{
    /// <summary>
    /// Stores the parameters for one specific LDAP property
    /// </summary>
    [Serializable]
    public class ADPropertyParameters
    {
        public string LdapName;

        public string DisplayName;

        public List<string> Options;
        
        public object Value;
        
        public ADPropertyType PropertyType;
        
        public bool Editable;

        public string HelpInfo;

        public XElement GetXmlFromInstance()
        {
            XElement eltProp = new XElement(XName.Get("Property"));

            eltProp.Add(new XAttribute(XName.Get("LdapName"), this.LdapName));
            eltProp.Add(new XAttribute(XName.Get("DisplayName"), this.DisplayName));
            // Options are joined into one semicolon-separated string, so ["Yes","No"] becomes
            // "Yes;No", which GetInstanceFromXml splits back apart on ';'.
            eltProp.Add(new XAttribute(XName.Get("Options"), string.Join(";", this.Options.ToArray())));

            eltProp.Add(new XAttribute(XName.Get("HelpInfo"), this.HelpInfo));

            eltProp.Add(new XAttribute(XName.Get("Editable"), this.Editable));
            eltProp.Add(new XAttribute(XName.Get("PropertyType"), this.PropertyType));
            // Value is written in its string form, so on reading it comes back as a string
            // whatever its type was.
            eltProp.Add(new XAttribute(XName.Get("Value"), this.Value));

            return eltProp;
        }

        public static ADPropertyParameters GetInstanceFromXml(XElement eltAttr)
        {
            ADPropertyParameters adAttr = new ADPropertyParameters();

            // The third argument makes the enum name match regardless of case, so hand-edited XML
            // with different casing still parses to the same member.
            adAttr.PropertyType = (ADPropertyType)Enum.Parse(
                typeof(ADPropertyType), 
                (eltAttr.Attribute(XName.Get("PropertyType")) ?? new XAttribute(XName.Get("PropertyType"), string.Empty)).Value, 
                true);
                

            // The explicit string cast yields null when the attribute is missing, and ?? turns
            // that into an empty string, matching the constructor defaults.
            adAttr.LdapName = (string)eltAttr.Attribute(XName.Get("LdapName")) ?? string.Empty;

            adAttr.Value = (eltAttr.Attribute(XName.Get("Value")) ?? new XAttribute(XName.Get("Value"), string.Empty)).Value;

            adAttr.Editable = bool.Parse((eltAttr.Attribute(XName.Get("Editable")) ?? new XAttribute(XName.Get("Editable"), string.Empty)).Value);

            adAttr.DisplayName = (string)eltAttr.Attribute(XName.Get("DisplayName")) ?? string.Empty;

            adAttr.Options = ((eltAttr.Attribute(XName.Get("Options")) ?? new XAttribute(XName.Get("Options"), string.Empty)).Value).Split(';').ToList();

            adAttr.HelpInfo = (string)eltAttr.Attribute(XName.Get("HelpInfo"))       ?? string.Empty;
            
            return adAttr;
        }

        public ADPropertyParameters()
        {
            // The fields start non-null so a fresh instance can be serialized straight away;
            // PropertyType and Editable keep the zero enum value and false.
            this.LdapName       = string.Empty;
            this.DisplayName    = string.Empty;
            this.Value          = string.Empty;
            this.Options        = new List<string>();
            this.HelpInfo       = string.Empty;
        }

    }

    /// <summary>
    /// Stores the LDAP Properties for one tab
    /// </summary>
    [Serializable]
    public class ADPropertiesTabConfig
    {
        public string                       Name;

        public List<ADPropertyParameters>   AdPropertyParams;
        
        public XElement GetXmlFromInstance()
        {
            XElement eltTab = new XElement(XName.Get("Tab"));

            eltTab.Add(new XAttribute(XName.Get("Name"), this.Name));

            foreach (ADPropertyParameters adAttr in this.AdPropertyParams)
                eltTab.Add(adAttr.GetXmlFromInstance());

            return eltTab;
        }

        /// <summary>
        /// Gets a configuration instance from the XML definition.
        /// </summary>
        public static ADPropertiesTabConfig GetInstanceFromXml(XElement eltTab)
        {
            ADPropertiesTabConfig tabCfg = new ADPropertiesTabConfig();

            tabCfg.Name = (string)eltTab.Attribute(XName.Get("Name")) ?? string.Empty;

            // Every child element is parsed as a property in document order, whatever its element
            // name.
            foreach (XElement eltProp in eltTab.Elements())
            {
                ADPropertyParameters adAttr = ADPropertyParameters.GetInstanceFromXml(eltProp);
                tabCfg.AdPropertyParams.Add(adAttr);
            }

            return tabCfg;
        }

        public ADPropertiesTabConfig()
        {
            // The list has to exist before GetInstanceFromXml adds parsed properties to it.
            this.AdPropertyParams = new List<ADPropertyParameters>();
        }
    }
}
