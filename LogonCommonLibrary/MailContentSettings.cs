/*
 * Holds the mail-content, notification, restore, delete, export and search settings and converts
 * them to and from XML. Load reads a settings file from either a default path or a per-domain
 * folder under the config directory. GetObjectFromXmlString reads the same kind of tree from a
 * string, while Save and GetXmlStringFromObject build a tree from the current fields and write it
 * to the per-domain file or return it as text. Both readers start from a constructor-initialized
 * instance, and each missing section or child element leaves or supplies a default instead of
 * failing. Element names come from LogonStrings.StringTable lookups, and the object-typed helpers
 * at the end wrap the path, XML and string calls the four methods share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net.Mail;
using GeneralLib;
using System.Xml;
using System.Xml.Linq;
namespace LogonCommonLibrary
{
    /// <summary>
    /// Class for storing mail content settings
    /// </summary>
    public partial class MailContentSettings
    {
        /// <summary>
        /// Gets or sets the mail content.
        /// </summary>
        /// <value>The mail content.</value>
        public List<MailContentPars> MailContents;

        /// <summary>
        /// Gets or sets the default macro value.
        /// </summary>
        /// <value>The default macro value.</value>
        public string DefMacroValue;

        /// <summary>
        /// Gets or sets a value indicating whether [use def macro value].
        /// </summary>
        /// <value><c>true</c> if [use def macro value]; otherwise, <c>false</c>.</value>
        public bool UseDefMacroValue;

        /// <summary>
        /// Gets or sets the user notify ldap attr.
        /// </summary>
        /// <value>The user notify ldap attr.</value>
        public string UserNotifyLdapAttr;

        /// <summary>
        /// Gets or sets a value indicating whether [enable failed notify to admins].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [enable failed notify to admins]; otherwise, <c>false</c>.
        /// </value>
        public bool EnableFailedNotifyToAdmins;

        /// <summary>
        /// Gets or sets the admin id for failed notify.
        /// </summary>
        /// <value>The admin id for failed notify.</value>
        public List<string> AdminIdForFailedNotify;

        /// <summary>
        /// Gets or sets the restore setting.
        /// </summary>
        /// <value>The restore setting.</value>
        public RestoreSettings RestoreSetting;

        /// <summary>
        /// Gets or sets the delete setting.
        /// </summary>
        /// <value>The delete setting.</value>
        public DeleteSettings DeleteSetting;

        /// <summary>
        /// Gets or sets a value indicating whether [case sensitive search].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [case sensitive search]; otherwise, <c>false</c>.
        /// </value>
        public bool CaseSensitiveSearch;

        /// <summary>
        /// Gets or sets the export option.
        /// </summary>
        /// <value>The export option.</value>
        public ExportOptions ExportOption;

        /// <summary>
        /// Gets or sets the export parameter.
        /// </summary>
        /// <value>The export parameter.</value>
        public WelleTor.ExportParameter ExportParameter;

        /// <summary>
        /// Loads the specified is default.
        /// </summary>
        /// <param name="isDefault">if set to <c>true</c> [is default].</param>
        /// <param name="domainName">Name of the domain.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MailContentSettings Load(bool isDefault, string domainName)
        {
            // Starts from a constructor-initialized instance, so every field the file does not
            // supply keeps its constructor default, and a missing file returns that instance
            // untouched.
            MailContentSettings result = new MailContentSettings();
            object path;
            // With isDefault the path comes from LogonCommonVariables.GetMailContentFilePath;
            // otherwise it is the config directory, then a folder named domainName, then
            // LogonCommonVariables.MailContentSettingsFileName, which is the path Save writes to.
            // A null domainName makes Path.Combine throw ArgumentNullException, and Load has no
            // catch block to stop it.
            if (isDefault)
                path = GetMailContentFilePath();
            else
                path = CombinePath(CombinePath(GetConfigDirectory(), domainName), LogonCommonVariables.MailContentSettingsFileName);
            string filePath = (string)path;
            // A missing file is not treated as an error: the caller gets the default instance and
            // no message.
            if (!FileExists(filePath))
                return result;

            // LoadXml parses with DTDs prohibited and whitespace ignored. Malformed XML, a DOCTYPE
            // or an I/O error throws straight out of Load, unlike GetObjectFromXmlString, which
            // catches and reports.
            XElement root = (XElement)LoadXml(filePath);

            // When the contents section is absent, a new empty element is substituted so the loop
            // below runs zero times instead of dereferencing null.
            object contentsElement = GetElement(root, ToXName(LogonStrings.StringTable.GetString(564)));
            if (contentsElement == null)
                contentsElement = new XElement((XName)ToXName(LogonStrings.StringTable.GetString(584)), string.Empty);
            // The enumerator is driven by hand and disposed in the finally block, as a foreach
            // over Elements() would do. Every child element of the contents section is read as one
            // entry, whatever its own name.
            IEnumerator<XElement> enumerator = ((XContainer)contentsElement).Elements().GetEnumerator();
            try
            {
                while (MoveNext(enumerator))
                {
                    XElement contentElement = enumerator.Current;
                    // A fresh MailContentPars per child, so entries never share state.
                    MailContentPars content = new MailContentPars();
                    // Each field uses the same pattern: look up the child by name, and when it is
                    // absent build a new element whose text is the default, so GetValue always has
                    // an element to read. A missing subject element gives an empty Subject.
                    content.Subject = (string)GetValue(GetElement(contentElement, ToXName(LogonStrings.StringTable.GetString(604))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(622)), string.Empty));
                    content.Content = (string)GetValue(GetElement(contentElement, ToXName(LogonStrings.StringTable.GetString(640))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(658)), string.Empty));
                    // Enum.TryParse writes the out field directly; the conditional then keeps that
                    // value on success or sets NotificationOptions.None on failure. This overload
                    // matches member names case-sensitively and also accepts numeric text, even a
                    // number that no member defines.
                    content.NotifyOption = System.Enum.TryParse<NotificationOptions>((string)GetValue(GetElement(contentElement, ToXName(LogonStrings.StringTable.GetString(676))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(708)), LogonStrings.StringTable.GetString(740))), out content.NotifyOption) ? content.NotifyOption : NotificationOptions.None;
                    // The fallback element is built from ADAction.None itself. LINQ to XML stores
                    // a non-string, non-bool content object by its ToString text, so an absent
                    // element yields the member name and parses back to None.
                    content.AdAction = System.Enum.TryParse<GeneralLib.ADAction>((string)GetValue(GetElement(contentElement, ToXName(LogonStrings.StringTable.GetString(760))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(776)), ADAction.None)), out content.AdAction) ? content.AdAction : GeneralLib.ADAction.None;
                    // Entries are appended in document order, so MailContents matches the order of
                    // the child elements in the file.
                    result.MailContents.Add(content);
                }
            }
            finally
            {
                if (enumerator != null) DisposeObject(enumerator);
            }

            // Every section after contents is optional: when one is absent, none of its fields are
            // touched and they keep their constructor values.
            XElement macroElement = (XElement)GetElement(root, ToXName(LogonStrings.StringTable.GetString(792)));
            if (macroElement != null)
            {
                // When the child is absent, UserNotifyLdapAttr takes its value from a string-table
                // entry.
                result.UserNotifyLdapAttr = (string)GetValue(GetElement(macroElement, ToXName(LogonStrings.StringTable.GetString(812))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(840)), LogonStrings.StringTable.GetString(868)));
                // bool.TryParse ignores case and surrounding whitespace, so the lowercase true or
                // false that XElement writes for bool content parses back; any other text, or a
                // missing child, leaves the field false.
                result.UseDefMacroValue = bool.TryParse((string)GetValue(GetElement(macroElement, ToXName(LogonStrings.StringTable.GetString(880))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(906)), bool.FalseString)), out result.UseDefMacroValue) ? result.UseDefMacroValue : false;
                result.EnableFailedNotifyToAdmins = bool.TryParse((string)GetValue(GetElement(macroElement, ToXName(LogonStrings.StringTable.GetString(932))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(982)), bool.FalseString)), out result.EnableFailedNotifyToAdmins) ? result.EnableFailedNotifyToAdmins : false;
                // The admin-id text has every occurrence of a string-table text removed before
                // splitting; a missing child gives an empty text.
                object adminIds = ReplaceText(GetValue(GetElement(macroElement, ToXName(LogonStrings.StringTable.GetString(1032))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(1052)), "")), LogonStrings.StringTable.GetString(1072), string.Empty);
                char[] separators = new char[1];
                separators[0] = ',';
                // Splitting is on commas only and keeps empty entries. Assuming the removed text
                // does not occur, "a,b" gives two ids, "a,,b" gives three with an empty middle
                // one, and an empty text gives a list holding one empty string, not an empty list.
                result.AdminIdForFailedNotify = ((string[])SplitText(adminIds, separators)).ToList<string>();
                // A missing default-macro child yields an empty DefMacroValue, which matches the
                // constructor default.
                result.DefMacroValue = (string)GetValue(GetElement(macroElement, ToXName(LogonStrings.StringTable.GetString(1078))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(1104)), ""));
            }

            // Restore fields are written into the RestoreSetting object the constructor created;
            // an absent section leaves that object as constructed.
            XElement restoreElement = (XElement)GetElement(root, ToXName(LogonStrings.StringTable.GetString(1130)));
            if (restoreElement != null)
            {
                // Container paths are plain strings; a missing child gives an empty string.
                result.RestoreSetting.AlwaysRestoreContainer = (string)GetValue(GetElement(restoreElement, ToXName(LogonStrings.StringTable.GetString(1148))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(1196)), ""));
                result.RestoreSetting.AlwaysRestoreToDefaultContainer = bool.TryParse((string)GetValue(GetElement(restoreElement, ToXName(LogonStrings.StringTable.GetString(1244))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(1288)), bool.FalseString)), out result.RestoreSetting.AlwaysRestoreToDefaultContainer) ? result.RestoreSetting.AlwaysRestoreToDefaultContainer : false;
                result.RestoreSetting.RestoreChildObjectsForContainer = bool.TryParse((string)GetValue(GetElement(restoreElement, ToXName(LogonStrings.StringTable.GetString(1332))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(1362)), bool.FalseString)), out result.RestoreSetting.RestoreChildObjectsForContainer) ? result.RestoreSetting.RestoreChildObjectsForContainer : false;
                // RestoreOption falls back to default(RestoreOptions), the enum's zero value, both
                // when the element is missing and when its text does not parse.
                result.RestoreSetting.RestoreOption = System.Enum.TryParse<GeneralLib.ADUtil.RestoreOptions>((string)GetValue(GetElement(restoreElement, ToXName(LogonStrings.StringTable.GetString(1392))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(1422)), default(GeneralLib.ADUtil.RestoreOptions))), out result.RestoreSetting.RestoreOption) ? result.RestoreSetting.RestoreOption : default(GeneralLib.ADUtil.RestoreOptions);
                // As with AlwaysRestoreContainer, a missing child gives an empty string.
                result.RestoreSetting.UseThisContainerWhenLKPNotAvail = (string)GetValue(GetElement(restoreElement, ToXName(LogonStrings.StringTable.GetString(1452))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(1496)), ""));
            }

            // Delete fields are written into the DeleteSetting object the constructor created.
            XElement deleteElement = (XElement)GetElement(root, ToXName(LogonStrings.StringTable.GetString(1540)));
            if (deleteElement != null)
            {
                result.DeleteSetting.AllowToDeleteContainers = bool.TryParse((string)GetValue(GetElement(deleteElement, ToXName(LogonStrings.StringTable.GetString(1556))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(1600)), bool.FalseString)), out result.DeleteSetting.AllowToDeleteContainers) ? result.DeleteSetting.AllowToDeleteContainers : false;
                // DeleteOption falls back to DoNotDeleteProtected for a missing child and for
                // unparseable text alike, not to the enum's zero value as RestoreOption does.
                result.DeleteSetting.DeleteOption = System.Enum.TryParse<DeleteOptions>((string)GetValue(GetElement(deleteElement, ToXName(LogonStrings.StringTable.GetString(1644))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(1672)), DeleteOptions.DoNotDeleteProtected)), out result.DeleteSetting.DeleteOption) ? result.DeleteSetting.DeleteOption : DeleteOptions.DoNotDeleteProtected;
            }

            XElement exportOptionElement = (XElement)GetElement(root, ToXName(LogonStrings.StringTable.GetString(1700)));
            if (exportOptionElement != null)
            {
                // A missing child or unparseable text both give OnlyVisible, the same value the
                // constructor sets.
                result.ExportOption = System.Enum.TryParse<ExportOptions>((string)GetValue(GetElement(exportOptionElement, ToXName(LogonStrings.StringTable.GetString(1712))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(1736)), ExportOptions.OnlyVisible)), out result.ExportOption) ? result.ExportOption : ExportOptions.OnlyVisible;
            }

            XElement searchElement = (XElement)GetElement(root, ToXName(LogonStrings.StringTable.GetString(1760)));
            if (searchElement != null)
            {
                // Case sensitivity stays false unless the stored text parses as true.
                result.CaseSensitiveSearch = bool.TryParse((string)GetValue(GetElement(searchElement, ToXName(LogonStrings.StringTable.GetString(1776))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(1806)), bool.FalseString)), out result.CaseSensitiveSearch) ? result.CaseSensitiveSearch : false;
            }

            // A missing export-parameter section is replaced with an empty element, so each child
            // lookup below falls back to its own default.
            object exportParameterNode = GetElement(root, ToXName(LogonStrings.StringTable.GetString(1836)));
            if (exportParameterNode == null)
                exportParameterNode = new XElement((XName)ToXName(LogonStrings.StringTable.GetString(1872)));
            XElement exportParameterElement = (XElement)exportParameterNode;
            if (exportOptionElement != null)
            {
                // A missing image-name child gives an empty ImageName; footer text and theme fall
                // back to string-table entries.
                result.ExportParameter.ImageName = (string)GetValue(GetElement(exportParameterElement, ToXName(LogonStrings.StringTable.GetString(1908))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(1930)), string.Empty));
                result.ExportParameter.FooterText = (string)GetValue(GetElement(exportParameterElement, ToXName(LogonStrings.StringTable.GetString(1952))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(1976)), LogonStrings.StringTable.GetString(2000)));
                result.ExportParameter.Theme = (string)GetValue(GetElement(exportParameterElement, ToXName(LogonStrings.StringTable.GetString(2040))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(2054)), LogonStrings.StringTable.GetString(2068)));
                // SetPageSize casts the element text to string and assigns
                // ExportParameter.PageSize.
                SetPageSize(result.ExportParameter, GetValue(GetElement(exportParameterElement, ToXName(LogonStrings.StringTable.GetString(2078))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(2098)), LogonStrings.StringTable.GetString(2118))));
                // The three need flags use ParseBool, which is bool.Parse. A missing child
                // defaults to true, written by XElement as "true", but text that is not a boolean
                // throws FormatException, and Load does not catch it.
                result.ExportParameter.needLogo = ParseBool(GetValue(GetElement(exportParameterElement, ToXName(LogonStrings.StringTable.GetString(2134))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(2154)), true)));
                result.ExportParameter.needFooter = ParseBool(GetValue(GetElement(exportParameterElement, ToXName(LogonStrings.StringTable.GetString(2174))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(2198)), true)));
                result.ExportParameter.needPageNumber = ParseBool(GetValue(GetElement(exportParameterElement, ToXName(LogonStrings.StringTable.GetString(2222))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(2254)), true)));
            }
            // The same instance is returned whether the file filled every section or only some.
            return result;
        }
        /// <summary>
        /// Gets the object from XML string.
        /// </summary>
        /// <param name="xmlString">The XML string.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MailContentSettings GetObjectFromXmlString(string xmlString, out string message)
        {
            // All parsing here sits inside a try block. A failure returns the instance as filled
            // up to the failing step, with message set to the exception text; on success message
            // stays empty.
            MailContentSettings result = new MailContentSettings();
            message = string.Empty;
            try
            {
                // A null or empty xmlString leaves this empty root in place, so every section is
                // absent and the result carries only constructor defaults.
                XElement root = new XElement((XName)ToXName(LogonStrings.StringTable.GetString(2286)));
                // ParseXml uses the same reader settings as LoadXml, so a DOCTYPE or malformed
                // text throws and is reported through message.
                if (!IsNullOrEmpty(xmlString)) root = (XElement)ParseXml(xmlString);
                // The contents section falls back to an empty element, so an absent section leaves
                // MailContents as an empty list. The enumerator is disposed in the finally block
                // even when an entry fails to parse.
                IEnumerator<XElement> enumerator = ((XContainer)(GetElement(root, ToXName(LogonStrings.StringTable.GetString(2318))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(2338)), string.Empty))).Elements().GetEnumerator();
                try
                {
                    while (MoveNext(enumerator))
                    {
                        // Each child is read with the same lookup-or-default rule as in Load.
                        XElement contentElement = enumerator.Current;
                        MailContentPars content = new MailContentPars();
                        content.Subject = (string)GetValue(GetElement(contentElement, ToXName(LogonStrings.StringTable.GetString(2358))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(2376)), string.Empty));
                        content.Content = (string)GetValue(GetElement(contentElement, ToXName(LogonStrings.StringTable.GetString(2394))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(2412)), string.Empty));
                        // The parse-or-None rule is the same as in Load: unparseable text gives
                        // NotificationOptions.None.
                        content.NotifyOption = System.Enum.TryParse<NotificationOptions>((string)GetValue(GetElement(contentElement, ToXName(LogonStrings.StringTable.GetString(2430))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(2462)), LogonStrings.StringTable.GetString(2494))), out content.NotifyOption) ? content.NotifyOption : NotificationOptions.None;
                        content.AdAction = System.Enum.TryParse<GeneralLib.ADAction>((string)GetValue(GetElement(contentElement, ToXName(LogonStrings.StringTable.GetString(2514))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(2530)), ADAction.None)), out content.AdAction) ? content.AdAction : GeneralLib.ADAction.None;
                        // Entries already added stay in the list if a later step throws.
                        result.MailContents.Add(content);
                    }
                }
                finally { if (enumerator != null) DisposeObject(enumerator); }

                // Macro fields are read only when this section exists; otherwise they keep
                // constructor values.
                XElement macroElement = (XElement)GetElement(root, ToXName(LogonStrings.StringTable.GetString(2546)));
                if (macroElement != null)
                {
                    result.UserNotifyLdapAttr = (string)GetValue(GetElement(macroElement, ToXName(LogonStrings.StringTable.GetString(2566))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(2594)), LogonStrings.StringTable.GetString(2622)));
                    result.UseDefMacroValue = bool.TryParse((string)GetValue(GetElement(macroElement, ToXName(LogonStrings.StringTable.GetString(2634))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(2660)), bool.FalseString)), out result.UseDefMacroValue) ? result.UseDefMacroValue : false;
                    result.EnableFailedNotifyToAdmins = bool.TryParse((string)GetValue(GetElement(macroElement, ToXName(LogonStrings.StringTable.GetString(2686))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(2736)), bool.FalseString)), out result.EnableFailedNotifyToAdmins) ? result.EnableFailedNotifyToAdmins : false;
                    // The admin-id text has a string-table text removed first; a missing child
                    // gives an empty text.
                    object adminIds = ReplaceText(GetValue(GetElement(macroElement, ToXName(LogonStrings.StringTable.GetString(2786))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(2806)), "")), LogonStrings.StringTable.GetString(2826), string.Empty);
                    char[] separators = new char[1];
                    separators[0] = ',';
                    // Splitting is comma-only with empty entries kept, so an empty text becomes a
                    // one-element list holding an empty string.
                    result.AdminIdForFailedNotify = ((string[])SplitText(adminIds, separators)).ToList<string>();
                    result.DefMacroValue = (string)GetValue(GetElement(macroElement, ToXName(LogonStrings.StringTable.GetString(2832))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(2858)), ""));
                }
                // Restore fields are assigned into the existing RestoreSetting object, each with
                // the same fallbacks as in Load.
                XElement restoreElement = (XElement)GetElement(root, ToXName(LogonStrings.StringTable.GetString(2884)));
                if (restoreElement != null)
                {
                    result.RestoreSetting.AlwaysRestoreContainer = (string)GetValue(GetElement(restoreElement, ToXName(LogonStrings.StringTable.GetString(2902))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(2950)), ""));
                    result.RestoreSetting.AlwaysRestoreToDefaultContainer = bool.TryParse((string)GetValue(GetElement(restoreElement, ToXName(LogonStrings.StringTable.GetString(2998))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(3042)), bool.FalseString)), out result.RestoreSetting.AlwaysRestoreToDefaultContainer) ? result.RestoreSetting.AlwaysRestoreToDefaultContainer : false;
                    result.RestoreSetting.RestoreChildObjectsForContainer = bool.TryParse((string)GetValue(GetElement(restoreElement, ToXName(LogonStrings.StringTable.GetString(3086))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(3116)), bool.FalseString)), out result.RestoreSetting.RestoreChildObjectsForContainer) ? result.RestoreSetting.RestoreChildObjectsForContainer : false;
                    // A missing child or unparseable text gives the enum's zero value.
                    result.RestoreSetting.RestoreOption = System.Enum.TryParse<GeneralLib.ADUtil.RestoreOptions>((string)GetValue(GetElement(restoreElement, ToXName(LogonStrings.StringTable.GetString(3146))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(3176)), default(GeneralLib.ADUtil.RestoreOptions))), out result.RestoreSetting.RestoreOption) ? result.RestoreSetting.RestoreOption : default(GeneralLib.ADUtil.RestoreOptions);
                    result.RestoreSetting.UseThisContainerWhenLKPNotAvail = (string)GetValue(GetElement(restoreElement, ToXName(LogonStrings.StringTable.GetString(3206))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(3250)), ""));
                }
                // Delete fields follow the same fallbacks as in Load, with DoNotDeleteProtected
                // for the option.
                XElement deleteElement = (XElement)GetElement(root, ToXName(LogonStrings.StringTable.GetString(3294)));
                if (deleteElement != null)
                {
                    result.DeleteSetting.AllowToDeleteContainers = bool.TryParse((string)GetValue(GetElement(deleteElement, ToXName(LogonStrings.StringTable.GetString(3310))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(3354)), bool.FalseString)), out result.DeleteSetting.AllowToDeleteContainers) ? result.DeleteSetting.AllowToDeleteContainers : false;
                    result.DeleteSetting.DeleteOption = System.Enum.TryParse<DeleteOptions>((string)GetValue(GetElement(deleteElement, ToXName(LogonStrings.StringTable.GetString(3398))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(3426)), DeleteOptions.DoNotDeleteProtected)), out result.DeleteSetting.DeleteOption) ? result.DeleteSetting.DeleteOption : DeleteOptions.DoNotDeleteProtected;
                }
                // The export option defaults to OnlyVisible when missing or unparseable.
                XElement exportOptionElement = (XElement)GetElement(root, ToXName(LogonStrings.StringTable.GetString(3454)));
                if (exportOptionElement != null)
                {
                    result.ExportOption = System.Enum.TryParse<ExportOptions>((string)GetValue(GetElement(exportOptionElement, ToXName(LogonStrings.StringTable.GetString(3466))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(3490)), ExportOptions.OnlyVisible)), out result.ExportOption) ? result.ExportOption : ExportOptions.OnlyVisible;
                }
                // The case-sensitivity flag stays false unless the text parses as true.
                XElement searchElement = (XElement)GetElement(root, ToXName(LogonStrings.StringTable.GetString(3514)));
                if (searchElement != null)
                {
                    result.CaseSensitiveSearch = bool.TryParse((string)GetValue(GetElement(searchElement, ToXName(LogonStrings.StringTable.GetString(3530))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(3560)), bool.FalseString)), out result.CaseSensitiveSearch) ? result.CaseSensitiveSearch : false;
                }
                // Substituting an empty element when the export-parameter section is missing lets
                // each child below fall back on its own.
                XElement exportParameterElement = (XElement)(GetElement(root, ToXName(LogonStrings.StringTable.GetString(3590))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(3626))));
                if (exportOptionElement != null)
                {
                    result.ExportParameter.ImageName = (string)GetValue(GetElement(exportParameterElement, ToXName(LogonStrings.StringTable.GetString(3662))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(3684)), string.Empty));
                    result.ExportParameter.FooterText = (string)GetValue(GetElement(exportParameterElement, ToXName(LogonStrings.StringTable.GetString(3706))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(3730)), LogonStrings.StringTable.GetString(3754)));
                    result.ExportParameter.Theme = (string)GetValue(GetElement(exportParameterElement, ToXName(LogonStrings.StringTable.GetString(3794))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(3808)), LogonStrings.StringTable.GetString(3822)));
                    SetPageSize(result.ExportParameter, GetValue(GetElement(exportParameterElement, ToXName(LogonStrings.StringTable.GetString(3832))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(3852)), LogonStrings.StringTable.GetString(3872))));
                    // ParseBool throws FormatException on non-boolean text; here the catch turns
                    // that into message and keeps the fields already set.
                    result.ExportParameter.needLogo = ParseBool(GetValue(GetElement(exportParameterElement, ToXName(LogonStrings.StringTable.GetString(3888))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(3908)), true)));
                    result.ExportParameter.needFooter = ParseBool(GetValue(GetElement(exportParameterElement, ToXName(LogonStrings.StringTable.GetString(3928))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(3952)), true)));
                    result.ExportParameter.needPageNumber = ParseBool(GetValue(GetElement(exportParameterElement, ToXName(LogonStrings.StringTable.GetString(3976))) ?? new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4008)), true)));
                }
            }
            catch (System.Exception ex) { message = (string)GetMessage(ex); }
            // Callers must check message to tell a full parse from a partial one, since the result
            // is never null.
            return result;
        }
        /// <summary>
        /// Saves the specified domain name.
        /// </summary>
        /// <param name="domainName">Name of the domain.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Save(string domainName, out string message)
        {
            // Returns true only once the file has been written; result stays false if any step
            // throws.
            bool result = false;
            message = string.Empty;
            try
            {
                // The tree is rebuilt from the current field values alone; nothing is read from an
                // existing file, so saving replaces the whole file.
                XElement root = new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4040)));
                XElement contentsElement = new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4072)));
                XElement macroElement, restoreElement, deleteElement, exportOptionElement, searchElement, exportParameterElement;
                string filePath;
                // A null MailContents throws NullReferenceException here; the catch reports it
                // through message and Save returns false.
                foreach (MailContentPars content in MailContents)
                {
                    XElement contentElement = new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4092)));
                    // Enum and bool values are passed as objects. XElement stores enums by their
                    // ToString name and bools as lowercase true or false, and the readers'
                    // TryParse calls accept both forms.
                    AddContent(contentElement, new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4110)), content.AdAction));
                    // A null Subject or Content produces an empty element, which the readers read
                    // back as an empty string.
                    AddContent(contentElement, new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4126)), content.Subject));
                    AddContent(contentElement, new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4144)), content.NotifyOption));
                    AddContent(contentElement, new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4176)), content.Content));
                    AddContent(contentsElement, contentElement);
                }
                // The contents section is added even with no entries, as an empty element.
                AddContent(root, contentsElement);
                // The macro section's children are written in a fixed order; the readers find them
                // by name, so the order does not matter for loading.
                macroElement = new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4194)));
                AddContent(macroElement, new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4214)), UseDefMacroValue));
                AddContent(macroElement, new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4240)), DefMacroValue));
                // Admin ids are joined with a string-table separator while the readers split on
                // commas, so the two must agree for the list to survive a round trip. A null list
                // makes ToStringArray throw NullReferenceException.
                AddContent(macroElement, new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4266)), JoinText(LogonStrings.StringTable.GetString(4286), ToStringArray(AdminIdForFailedNotify))));
                AddContent(macroElement, new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4292)), EnableFailedNotifyToAdmins));
                AddContent(macroElement, new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4342)), UserNotifyLdapAttr));
                AddContent(root, macroElement);
                // Restore fields are read from RestoreSetting; a null RestoreSetting throws here
                // and Save returns false.
                restoreElement = new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4370)));
                AddContent(restoreElement, new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4388)), RestoreSetting.AlwaysRestoreContainer));
                AddContent(restoreElement, new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4436)), RestoreSetting.AlwaysRestoreToDefaultContainer));
                AddContent(restoreElement, new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4480)), RestoreSetting.RestoreChildObjectsForContainer));
                // RestoreOption is written by enum name.
                AddContent(restoreElement, new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4510)), RestoreSetting.RestoreOption));
                AddContent(restoreElement, new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4540)), RestoreSetting.UseThisContainerWhenLKPNotAvail));
                AddContent(root, restoreElement);
                // Delete fields are read from DeleteSetting, with DeleteOption written by enum
                // name.
                deleteElement = new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4584)));
                AddContent(deleteElement, new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4600)), DeleteSetting.AllowToDeleteContainers));
                AddContent(deleteElement, new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4644)), DeleteSetting.DeleteOption));
                AddContent(root, deleteElement);
                // The export option is written by enum name, which the readers parse back.
                exportOptionElement = new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4672)));
                AddContent(exportOptionElement, new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4684)), ExportOption));
                AddContent(root, exportOptionElement);
                // The case-sensitivity flag is written as lowercase true or false.
                searchElement = new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4708)));
                AddContent(searchElement, new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4724)), CaseSensitiveSearch));
                AddContent(root, searchElement);
                // The export-parameter section is written in full, including the three need flags
                // the readers parse with bool.Parse.
                exportParameterElement = new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4754)));
                AddContent(exportParameterElement, new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4790)), ExportParameter.ImageName));
                AddContent(exportParameterElement, new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4812)), ExportParameter.FooterText));
                AddContent(exportParameterElement, new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4836)), ExportParameter.Theme));
                AddContent(exportParameterElement, new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4850)), ExportParameter.needLogo));
                AddContent(exportParameterElement, new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4870)), ExportParameter.needFooter));
                AddContent(exportParameterElement, new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4894)), ExportParameter.needPageNumber));
                // GetPageSize reads ExportParameter.PageSize; a null page size gives an empty
                // element.
                AddContent(exportParameterElement, new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4926)), GetPageSize(ExportParameter)));
                AddContent(root, exportParameterElement);
                // Always targets the per-domain path, even for an instance loaded with isDefault
                // set. The domain folder is not created here, so a missing folder makes SaveXml
                // throw and Save return false.
                filePath = (string)CombinePath(CombinePath(GetConfigDirectory(), domainName), LogonCommonVariables.MailContentSettingsFileName);
                // XElement.Save creates the file or overwrites an existing one at that path.
                SaveXml(root, filePath);
                // The success message comes from the string table and is set only after the write
                // returns.
                message = LogonStrings.StringTable.GetString(4946);
                result = true;
            }
            catch (System.Exception ex) { message = (string)GetMessage(ex); }
            return result;
        }
        /// <summary>
        /// Gets the XML string from object.
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetXmlStringFromObject()
        {
            // Returns an empty string when building fails. GetMessage is called on the exception
            // but its result is discarded, so callers see only the empty result.
            string result = string.Empty;
            try
            {
                // Mirrors Save's sequence of sections and children, calling XElement.Add directly
                // instead of AddContent, and returns text instead of writing a file.
                XElement root = new XElement((XName)ToXName(LogonStrings.StringTable.GetString(4992)));
                XElement contentsElement = new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5024)));
                XElement macroElement, restoreElement, deleteElement, exportOptionElement, searchElement, exportParameterElement;
                // A null MailContents throws here and the method returns an empty string.
                foreach (MailContentPars content in MailContents)
                {
                    XElement contentElement = new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5044)));
                    // Enums and bools are stored by their text form, as in Save.
                    contentElement.Add(new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5062)), content.AdAction));
                    contentElement.Add(new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5078)), content.Subject));
                    contentElement.Add(new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5096)), content.NotifyOption));
                    contentElement.Add(new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5128)), content.Content));
                    contentsElement.Add(contentElement);
                }
                root.Add(contentsElement);
                macroElement = new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5146)));
                macroElement.Add(new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5166)), UseDefMacroValue));
                macroElement.Add(new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5192)), DefMacroValue));
                // Admin ids are joined with a string-table separator; a null list throws and
                // yields an empty result.
                macroElement.Add(new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5218)), JoinText(LogonStrings.StringTable.GetString(5238), ToStringArray(AdminIdForFailedNotify))));
                macroElement.Add(new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5244)), EnableFailedNotifyToAdmins));
                macroElement.Add(new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5294)), UserNotifyLdapAttr));
                root.Add(macroElement);
                restoreElement = new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5322)));
                restoreElement.Add(new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5340)), RestoreSetting.AlwaysRestoreContainer));
                restoreElement.Add(new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5388)), RestoreSetting.AlwaysRestoreToDefaultContainer));
                restoreElement.Add(new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5432)), RestoreSetting.RestoreChildObjectsForContainer));
                // RestoreOption is written by enum name.
                restoreElement.Add(new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5462)), RestoreSetting.RestoreOption));
                restoreElement.Add(new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5492)), RestoreSetting.UseThisContainerWhenLKPNotAvail));
                root.Add(restoreElement);
                deleteElement = new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5536)));
                deleteElement.Add(new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5552)), DeleteSetting.AllowToDeleteContainers));
                deleteElement.Add(new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5596)), DeleteSetting.DeleteOption));
                root.Add(deleteElement);
                exportOptionElement = new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5624)));
                // The export option is written by enum name.
                exportOptionElement.Add(new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5636)), ExportOption));
                root.Add(exportOptionElement);
                searchElement = new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5660)));
                searchElement.Add(new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5676)), CaseSensitiveSearch));
                root.Add(searchElement);
                exportParameterElement = new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5706)));
                exportParameterElement.Add(new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5742)), ExportParameter.ImageName));
                exportParameterElement.Add(new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5764)), ExportParameter.FooterText));
                exportParameterElement.Add(new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5788)), ExportParameter.Theme));
                exportParameterElement.Add(new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5802)), ExportParameter.needLogo));
                exportParameterElement.Add(new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5822)), ExportParameter.needFooter));
                exportParameterElement.Add(new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5846)), ExportParameter.needPageNumber));
                // Page size is written last in the export-parameter section.
                exportParameterElement.Add(new XElement((XName)ToXName(LogonStrings.StringTable.GetString(5878)), GetPageSize(ExportParameter)));
                root.Add(exportParameterElement);
                // XElement.ToString produces indented XML without an XML declaration.
                result = root.ToString();
            }
            catch (System.Exception ex) { GetMessage(ex); }
            return result;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="MailContentSettings"/> class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MailContentSettings()
        {
            // Runs the module initialization hook before any field is set.
            InitializeModule();
            // Collections and settings objects are created up front so the readers can add to
            // MailContents and assign into RestoreSetting, DeleteSetting and ExportParameter
            // without null checks.
            MailContents = new List<MailContentPars>();
            // DefMacroValue starts as an empty string, the same value the readers use for a
            // missing child.
            DefMacroValue = string.Empty;
            // UserNotifyLdapAttr starts from a string-table entry.
            UserNotifyLdapAttr = LogonStrings.StringTable.GetString(5898);
            // The admin-id list starts empty; the readers replace it, never append to it.
            AdminIdForFailedNotify = new List<string>();
            RestoreSetting = new RestoreSettings();
            DeleteSetting = new DeleteSettings();
            // OnlyVisible is also the readers' fallback for a missing or unparseable export
            // option.
            ExportOption = ExportOptions.OnlyVisible;
            ExportParameter = new WelleTor.ExportParameter();
            // InitializeInstance runs last, after every field has its default.
            InitializeInstance(this);
        }
        /// <summary>
        /// The helpers below take and return object and cast inside, so passing the wrong type
        /// raises InvalidCastException at run time, not a compile error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetConfigDirectory() { return LogonCommonVariables.GetConfigDirectory; }
        /// <summary>
        /// Path.Combine throws ArgumentNullException when either part is null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object CombinePath(object first, object second) { return System.IO.Path.Combine((string)first, (string)second); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetMailContentFilePath() { return LogonCommonVariables.GetMailContentFilePath; }
        /// <summary>
        /// File.Exists returns false, not an exception, for null, empty, invalid or inaccessible
        /// paths, so Load then returns defaults.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool FileExists(object path) { return System.IO.File.Exists((string)path); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object LoadXml(object path)
        {
            // The file stream and reader are disposed when XElement.Load returns or throws, so the
            // file is not held open afterwards.
            using (FileStream stream = File.OpenRead((string)path))
            using (XmlReader reader = XmlReader.Create(stream, CreateReaderSettings()))
            {
                return XElement.Load(reader);
            }
        }
        /// <summary>
        /// Uses the implicit string-to-XName conversion; a name in {namespace}local form yields a
        /// namespaced name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object ToXName(object name) { return (System.Xml.Linq.XName)(string)name; }
        /// <summary>
        /// Element returns the first child with that name, or null; the callers' ?? fallbacks rely
        /// on that null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetElement(object container, object name) { return ((XContainer)container).Element((XName)name); }
        /// <summary>
        /// Value concatenates all descendant text, so a child that has nested elements yields their
        /// combined text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetValue(object element) { return ((XElement)element).Value; }
        /// <summary>
        /// MoveNext is called through the non-generic IEnumerator interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool MoveNext(object enumerator) { return ((System.Collections.IEnumerator)enumerator).MoveNext(); }
        /// <summary>
        /// Disposal goes through IDisposable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void DisposeObject(object disposable) { ((IDisposable)disposable).Dispose(); }
        /// <summary>
        /// string.Replace replaces every occurrence, using ordinal comparison.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object ReplaceText(object text, object oldValue, object newValue) { return ((string)text).Replace((string)oldValue, (string)newValue); }
        /// <summary>
        /// Split keeps empty entries, so consecutive or trailing commas produce empty strings in
        /// the result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object SplitText(object text, object separators) { return ((string)text).Split((char[])separators); }
        /// <summary>
        /// Assigns the text directly to PageSize with no validation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetPageSize(object parameter, object pageSize) { ((WelleTor.ExportParameter)parameter).PageSize = (string)pageSize; }
        /// <summary>
        /// bool.Parse accepts True or False in any case, with surrounding whitespace, and throws
        /// FormatException otherwise, unlike the TryParse fallbacks used for the other flags.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool ParseBool(object text) { return bool.Parse((string)text); }
        /// <summary>
        /// Casts to string first, so a non-string argument throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool IsNullOrEmpty(object text) { return string.IsNullOrEmpty((string)text); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ParseXml(object text)
        {
            // Wraps the text in a StringReader and reuses CreateReaderSettings, so string input is
            // parsed under the same rules as files.
            using (XmlReader reader = XmlReader.Create(new StringReader((string)text), CreateReaderSettings()))
            {
                return XElement.Load(reader);
            }
        }
        private static XmlReaderSettings CreateReaderSettings()
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            // With DtdProcessing.Prohibit, any DOCTYPE in the input makes the reader throw
            // XmlException.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            // A null XmlResolver means no external resources are fetched during parsing.
            settings.XmlResolver = null;
            // Whitespace-only text nodes are dropped, so indentation in a saved file does not add
            // text nodes.
            settings.IgnoreWhitespace = true;
            return settings;
        }
        /// <summary>
        /// Only the top-level exception message is returned; inner exceptions are not included.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetMessage(object exception) { return ((System.Exception)exception).Message;}
        /// <summary>
        /// XContainer.Add accepts child elements or plain values; enums and other non-string
        /// objects are stored by their text form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void AddContent(object container, object content) { ((System.Xml.Linq.XContainer)container).Add(content); }
        /// <summary>
        /// Throws NullReferenceException for a null list; otherwise copies the entries into a new
        /// array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object ToStringArray(object list) { return ((List<string>)list).ToArray();}
        /// <summary>
        /// string.Join puts the separator between entries only, so an empty list gives an empty
        /// string and one entry gives that entry alone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object JoinText(object separator, object values) { return string.Join((string)separator, (string[])values);}
        /// <summary>
        /// Returns PageSize as stored, which may be null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetPageSize(object parameter) { return ((WelleTor.ExportParameter)parameter).PageSize; }
        /// <summary>
        /// XElement.Save writes the tree to the path, creating or overwriting the file.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SaveXml(object element, object path) { ((System.Xml.Linq.XElement)element).Save((string)path); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void InitializeModule() { ObfuscatorRuntime.RuntimeHooks.InitializeModule(); }
    }
}
