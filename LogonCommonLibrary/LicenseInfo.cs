/*
 * Holds license data and converts it to and from XML. ConvertClassObjToLicKeyXml writes each field
 * as an attribute of a License element, and ConvertXmlToClass reads those attributes back.
 * ConvertLicStrToXml wraps only the key as a child element. ConvertLicKeyStrToClass reads that
 * child, passes its text through PasswordUtils.GetDecryptedPasswordString, parses the result as
 * attribute XML and then puts the undecrypted key text back. Parse errors are written to the
 * console, and the object built up to that point is returned.
 */
using System;
using System.Xml.Linq;
using GeneralLib.PasswordUtil;
using System.Globalization;

namespace LogonCommonLibrary
{
    [Serializable]
    public class LicenseInfo
    {
        public string DomainName;
        public int NoOfLics;
        public DateTime ValidFrom;
        public DateTime ValidUntil;
        public string LicKey;
        public string LicStatus;


        public static readonly string attrScopeDn = "ScopeDomainDN";
        public static readonly string attrNoOfLics = "NoOfLics";
        public static readonly string attrValidFrom = "ValidFrom";
        public static readonly string attrValidTo = "ValidUntil";
        public static readonly string attrLicKey = "LicenseKey";
        public static readonly string attrLic = "License";
        public static readonly string attrstatus = "LicStatus";


        public XElement ConvertClassObjToLicKeyXml()
        {
            XElement retVal = new XElement(attrLic);

            retVal.Add(new XAttribute(attrScopeDn, DomainName));
            retVal.Add(new XAttribute(attrNoOfLics, NoOfLics.ToString()));
            // Dates are written with the invariant culture, and ConvertXmlToClass parses them with
            // the same culture, so the round trip does not depend on the machine's locale.
            retVal.Add(new XAttribute(attrValidFrom, ValidFrom.ToString(CultureInfo.InvariantCulture)));
            retVal.Add(new XAttribute(attrValidTo, ValidUntil.ToString(CultureInfo.InvariantCulture)));
            retVal.Add(new XAttribute(attrLicKey, LicKey));
            retVal.Add(new XAttribute(attrstatus, LicStatus));

            return retVal;
        }

        public XElement ConvertLicStrToXml()
        {
            XElement retVal = new XElement(attrLic);

            retVal.Add(new XElement(attrLicKey, LicKey));
            return retVal;
        }

        public static LicenseInfo ConvertXmlToClass(string xmlStr)
        {
            LicenseInfo retVal = new LicenseInfo();

            try
            {
                XElement elem = XElement.Parse(xmlStr);

                // A missing required attribute makes .Value throw, and the catch below handles it.
                // Fields assigned before that keep their values and later ones keep their
                // defaults. For example, a missing NoOfLics leaves both dates set but NoOfLics at
                // 0.
                retVal.DomainName = elem.Attribute(attrScopeDn).Value;
                retVal.ValidFrom = DateTime.Parse(elem.Attribute(attrValidFrom).Value, CultureInfo.InvariantCulture);
                retVal.ValidUntil = DateTime.Parse(elem.Attribute(attrValidTo).Value, CultureInfo.InvariantCulture);
                retVal.NoOfLics = int.Parse(elem.Attribute(attrNoOfLics).Value);
                // Key and status are optional, and a missing attribute becomes an empty string.
                retVal.LicKey = (elem.Attribute(attrLicKey) ?? new XAttribute(attrLicKey, "")).Value;
                retVal.LicStatus = (elem.Attribute(attrstatus) ?? new XAttribute(attrstatus, "")).Value;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return retVal;
        }

        public static LicenseInfo ConvertLicKeyStrToClass(string xmlStr)
        {
            LicenseInfo retVal = new LicenseInfo();

            try
            {
                XElement elem = XElement.Parse(xmlStr);

                // The LicKey read from the decrypted XML is overwritten with the raw element text.
                // If the LicenseKey element is missing, a fresh default object is returned.
                retVal = ConvertXmlToClass(PasswordUtils.GetDecryptedPasswordString(elem.Element(attrLicKey).Value));
                retVal.LicKey = elem.Element(attrLicKey).Value;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Strings start empty rather than null, because XAttribute rejects a null value and
        /// serializing a default object would fail otherwise.
        /// </summary>
        public LicenseInfo()
        {
            DomainName = string.Empty;
            LicKey = string.Empty;
            this.LicStatus = string.Empty;
        }
    }
}
