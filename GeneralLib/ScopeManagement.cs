/*
 * Holds the settings of one domain scope and converts them to and from a single XML element whose
 * attributes carry each field. Parsing fills missing attributes with defaults and passes the
 * stored password through PasswordUtils for decryption, while serialising passes it through
 * PasswordUtils for encryption. The root element name is not checked on parsing, and ConnectedDC
 * is neither written to nor read from the XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GeneralLib.PasswordUtil;

namespace GeneralLib
{
    public class ScopeManagement
    {
        public string DomainName;
        public string Scope;
        public string ScopeName;
        public string Username;
        public string Password;
        public List<string> DomainControllers;
        public string Status;
        public string ConnectedDC;

        public static ScopeManagement GetInstanceFromXmlStr(string xmlStr)
        {
            XElement root = XElement.Parse(xmlStr);

            ScopeManagement result = new ScopeManagement();
            // The DC attribute is a comma-separated list: "dc1,dc2" gives two entries, while a
            // missing or empty attribute gives a list with one empty string.
            result.DomainControllers = (root.Attribute("DC") ?? new XAttribute("DC", string.Empty)).Value.Split(',').ToList();
            result.DomainName = (root.Attribute("Domain") ?? new XAttribute("Domain", string.Empty)).Value;
            result.Scope = (root.Attribute("Scope") ?? new XAttribute("Scope", string.Empty)).Value;
            // Falls back to the domain name, so DomainName must be assigned before this line.
            result.ScopeName = (root.Attribute("ScopeName") ?? new XAttribute("ScopeName", result.DomainName)).Value;
            result.Status = (root.Attribute("Status") ?? new XAttribute("Status", string.Empty)).Value;
            result.Username = (root.Attribute("Username") ?? new XAttribute("Username", string.Empty)).Value;
            result.Password = PasswordUtils.GetDecryptedPasswordString((root.Attribute("Password") ?? new XAttribute("Password", string.Empty)).Value);

            return result;
        }

        public string ConvertInstanceToString()
        {
            XElement root = new XElement("ScopeManagement");
            // XAttribute rejects null values, so every field here must be non-null; the
            // constructor's empty-string defaults cover fresh instances.
            root.Add(new XAttribute("Domain", this.DomainName));
            root.Add(new XAttribute("ScopeName", this.ScopeName));
            root.Add(new XAttribute("Scope", this.Scope));
            root.Add(new XAttribute("Username", this.Username));
            root.Add(new XAttribute("Password", PasswordUtils.GetEncryptPasswordString(this.Password)));
            root.Add(new XAttribute("DC", string.Join(",", this.DomainControllers.ToArray())));
            root.Add(new XAttribute("Status", this.Status));

            return root.ToString();
        }

        public ScopeManagement()
        {
            this.DomainName = String.Empty;
            this.Scope = String.Empty;
            this.ScopeName = String.Empty;
            this.Username = String.Empty;
            this.Password = String.Empty;
            this.DomainControllers = new List<string>();
            this.Status = String.Empty;
            this.ConnectedDC = String.Empty;
        }
    }
}
