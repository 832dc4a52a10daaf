/*
 * Keeps search settings for each object type and converts them to and from an XML document stored
 * in a per-domain config file. Load builds the file path, reads the file if it exists and passes
 * its XML text to GetInstanceFromXmlString. Save serializes through GetXmlStringFromInstance and
 * writes to the same path. Parsing and loading swallow exceptions, so a bad file yields only the
 * entries parsed before the failure, or an empty set.
 */
namespace GeneralLib
{
    using GeneralLib.DesktopControls;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Linq;

    public class SearchSetting
    {
        /// <summary>
        /// Holds one entry per object type; a later XML element with the same objType overwrites an
        /// earlier one.
        /// </summary>
        public Dictionary<ObjectType, ObjTypeSearchSetting> searchPars;

        public static SearchSetting GetInstanceFromXmlString(string xmlStr)
        {
            GeneralLib.SearchSetting setting = new GeneralLib.SearchSetting();
            try
            {
                foreach (XElement objTypeSearchSetting in XElement.Parse(xmlStr).Elements("ObjTypeSearchSetting"))
                {
                    GeneralLib.ObjTypeSearchSetting typeSetting = new GeneralLib.ObjTypeSearchSetting();
                    // A missing objType attribute defaults to User. An unknown name makes
                    // Enum.Parse throw, which ends parsing here but keeps the types already
                    // stored.
                    typeSetting.objType = (ObjectType) Enum.Parse(typeof(ObjectType), (objTypeSearchSetting.Attribute("objType") ?? new XAttribute("objType", ObjectType.User)).Value);
                    // Falls back to false when the attribute is absent or is not a boolean string.
                    typeSetting.isNeedAnd = (bool.TryParse((objTypeSearchSetting.Attribute("isNeedAnd") ?? new XAttribute("isNeedAnd", false)).Value, out typeSetting.isNeedAnd) ? typeSetting.isNeedAnd : false);
                    typeSetting.propColList = new Dictionary<string, string>();
                    foreach (XElement colElement in (objTypeSearchSetting.Element("propertyColList") ?? new XElement("propertyColList")).Elements())
                    {
                        // Keys are lowercased, so propName "Name" and "name" share one entry and
                        // the last one wins. Missing attributes give empty-string keys or values.
                        typeSetting.propColList[(colElement.Attribute("propName") ?? new XAttribute("propName", string.Empty)).Value.ToLower()] = (colElement.Attribute("colName") ?? new XAttribute("colName", string.Empty)).Value;
                    }
                    // Because keys are lowercased, a supplied "Name" entry already satisfies this
                    // check; otherwise "name" is mapped to the default column.
                    if (!typeSetting.propColList.ContainsKey("name"))
                    {
                        typeSetting.propColList["name"] = "nombre";
                    }
                    typeSetting.propertyWidSearchMode = new Dictionary<string, int>();
                    foreach (XElement modeElement in (objTypeSearchSetting.Element("propertyWidSearchMode") ?? new XElement("propertyWidSearchMode")).Elements())
                    {
                        XAttribute attribute = new XAttribute("type", 1);
                        int num;
                        // A missing or non-integer type is stored as 1; for example, type="x"
                        // becomes 1.
                        if (!int.TryParse((modeElement.Attribute("type") ?? attribute).Value, out num))
                        {
                            num = 1;
                        }
                        // Add throws on a repeated propertyName, so parsing stops and this type's
                        // setting is not stored.
                        typeSetting.propertyWidSearchMode.Add((modeElement.Attribute("propertyName") ?? new XAttribute("propertyName", string.Empty)).Value, num);
                    }
                    setting.searchPars[typeSetting.objType] = typeSetting;
                }
            }
            catch (Exception)
            {
            }
            return setting;
        }

        /// <summary>
        /// Emits the attribute and child names the parser reads, under a "schema" root. The parser
        /// reads the children whatever their names, so naming them "element" is enough for a round
        /// trip.
        /// </summary>
        public string GetXmlStringFromInstance()
        {
            XElement element = new XElement("schema");
            foreach (ObjTypeSearchSetting setting in this.searchPars.Values)
            {
                XElement content = new XElement("ObjTypeSearchSetting");
                // The bool is written as "true" or "false", which bool.TryParse reads back.
                content.SetAttributeValue("isNeedAnd", setting.isNeedAnd);
                content.SetAttributeValue("objType", setting.objType.ToString());
                XElement colList = new XElement("propertyColList");
                foreach (KeyValuePair<string, string> pair in setting.propColList)
                {
                    XElement colElement = new XElement("element");
                    colElement.Add(new XAttribute("propName", pair.Key));
                    colElement.Add(new XAttribute("colName", pair.Value));
                    colList.Add(colElement);
                }
                content.Add(colList);
                XElement modeList = new XElement("propertyWidSearchMode");
                foreach (KeyValuePair<string, int> modePair in setting.propertyWidSearchMode)
                {
                    XElement modeElement = new XElement("element");
                    modeElement.SetAttributeValue("propertyName", modePair.Key);
                    modeElement.SetAttributeValue("type", modePair.Value);
                    modeList.Add(modeElement);
                }
                content.Add(modeList);
                element.Add(content);
            }
            return element.ToString();
        }

        public static SearchSetting Load(string domainName)
        {
            GeneralLib.SearchSetting setting = new GeneralLib.SearchSetting();
            // The path is the config directory, then a subfolder named after the domain, then the
            // settings file name.
            string path = Path.Combine(Path.Combine(GeneralVariables.GetConfigDirectory, domainName), GeneralVariables.SearchSettingsFileName);
            if (File.Exists(path))
            {
                try
                {
                    // If XElement.Load throws, the empty instance created above is returned.
                    setting = GetInstanceFromXmlString(XElement.Load(path).ToString());
                }
                catch (Exception)
                {
                }
            }
            return setting;
        }

        public bool Save(string domainName, out string message)
        {
            bool flag = false;
            message = string.Empty;
            try
            {
                // Any failure, including a missing domain folder, is caught below; its message is
                // returned with false.
                XElement element = XElement.Parse(this.GetXmlStringFromInstance());
                element.Save(Path.Combine(Path.Combine(GeneralVariables.GetConfigDirectory, domainName), GeneralVariables.SearchSettingsFileName));
                message = "Configuración de búsqueda guardada satisfactoriamente.";
                flag = true;
            }
            catch (Exception exception)
            {
                message = exception.Message;
            }
            return flag;
        }

        public SearchSetting()
        {
            // Created here so that the parser can index into it and the serializer can enumerate
            // it on a new instance.
            this.searchPars = new Dictionary<ObjectType, ObjTypeSearchSetting>();
        }
    }
}
