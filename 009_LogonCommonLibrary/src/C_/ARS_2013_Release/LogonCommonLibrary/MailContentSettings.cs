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
            MailContentSettings result = new MailContentSettings();
            object path;
            if (isDefault)
                path = GetMailContentFilePath();
            else
                path = CombinePath(CombinePath(GetConfigDirectory(), domainName), LogonCommonVariables.MailContentSettingsFileName);
            string filePath = (string)path;
            if (!FileExists(filePath))
                return result;

            XElement root = (XElement)LoadXml(filePath);

            object contentsElement = GetElement(root, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(564)));
            if (contentsElement == null)
                contentsElement = new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(584)), (object)string.Empty);
            IEnumerator<XElement> enumerator = ((XContainer)contentsElement).Elements().GetEnumerator();
            try
            {
                while (MoveNext(enumerator))
                {
                    XElement contentElement = enumerator.Current;
                    MailContentPars content = new MailContentPars();
                    content.Subject = (string)GetValue(GetElement(contentElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(604))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(622)), (object)string.Empty));
                    content.Content = (string)GetValue(GetElement(contentElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(640))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(658)), (object)string.Empty));
                    content.NotifyOption = System.Enum.TryParse<NotificationOptions>((string)GetValue(GetElement(contentElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(676))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(708)), (object)ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(740))), out content.NotifyOption) ? content.NotifyOption : NotificationOptions.None;
                    content.AdAction = System.Enum.TryParse<GeneralLib.ADAction>((string)GetValue(GetElement(contentElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(760))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(776)), (object)GeneralLib.ADAction.None)), out content.AdAction) ? content.AdAction : GeneralLib.ADAction.None;
                    result.MailContents.Add(content);
                }
            }
            finally
            {
                if (enumerator != null) DisposeObject(enumerator);
            }

            XElement macroElement = (XElement)GetElement(root, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(792)));
            if (macroElement != null)
            {
                result.UserNotifyLdapAttr = (string)GetValue(GetElement(macroElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(812))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(840)), (object)ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(868)));
                result.UseDefMacroValue = bool.TryParse((string)GetValue(GetElement(macroElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(880))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(906)), (object)bool.FalseString)), out result.UseDefMacroValue) ? result.UseDefMacroValue : false;
                result.EnableFailedNotifyToAdmins = bool.TryParse((string)GetValue(GetElement(macroElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(932))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(982)), (object)bool.FalseString)), out result.EnableFailedNotifyToAdmins) ? result.EnableFailedNotifyToAdmins : false;
                object adminIds = ReplaceText(GetValue(GetElement(macroElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1032))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1052)), (object)"")), ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1072), string.Empty);
                char[] separators = new char[1];
                separators[0] = ',';
                result.AdminIdForFailedNotify = ((string[])SplitText(adminIds, separators)).ToList<string>();
                result.DefMacroValue = (string)GetValue(GetElement(macroElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1078))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1104)), (object)""));
            }

            XElement restoreElement = (XElement)GetElement(root, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1130)));
            if (restoreElement != null)
            {
                result.RestoreSetting.AlwaysRestoreContainer = (string)GetValue(GetElement(restoreElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1148))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1196)), (object)""));
                result.RestoreSetting.AlwaysRestoreToDefaultContainer = bool.TryParse((string)GetValue(GetElement(restoreElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1244))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1288)), (object)bool.FalseString)), out result.RestoreSetting.AlwaysRestoreToDefaultContainer) ? result.RestoreSetting.AlwaysRestoreToDefaultContainer : false;
                result.RestoreSetting.RestoreChildObjectsForContainer = bool.TryParse((string)GetValue(GetElement(restoreElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1332))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1362)), (object)bool.FalseString)), out result.RestoreSetting.RestoreChildObjectsForContainer) ? result.RestoreSetting.RestoreChildObjectsForContainer : false;
                result.RestoreSetting.RestoreOption = System.Enum.TryParse<GeneralLib.ADUtil.RestoreOptions>((string)GetValue(GetElement(restoreElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1392))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1422)), (object)default(GeneralLib.ADUtil.RestoreOptions))), out result.RestoreSetting.RestoreOption) ? result.RestoreSetting.RestoreOption : default(GeneralLib.ADUtil.RestoreOptions);
                result.RestoreSetting.UseThisContainerWhenLKPNotAvail = (string)GetValue(GetElement(restoreElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1452))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1496)), (object)""));
            }

            XElement deleteElement = (XElement)GetElement(root, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1540)));
            if (deleteElement != null)
            {
                result.DeleteSetting.AllowToDeleteContainers = bool.TryParse((string)GetValue(GetElement(deleteElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1556))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1600)), (object)bool.FalseString)), out result.DeleteSetting.AllowToDeleteContainers) ? result.DeleteSetting.AllowToDeleteContainers : false;
                result.DeleteSetting.DeleteOption = System.Enum.TryParse<DeleteOptions>((string)GetValue(GetElement(deleteElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1644))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1672)), (object)DeleteOptions.DoNotDeleteProtected)), out result.DeleteSetting.DeleteOption) ? result.DeleteSetting.DeleteOption : DeleteOptions.DoNotDeleteProtected;
            }

            XElement exportOptionElement = (XElement)GetElement(root, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1700)));
            if (exportOptionElement != null)
            {
                result.ExportOption = System.Enum.TryParse<ExportOptions>((string)GetValue(GetElement(exportOptionElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1712))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1736)), (object)ExportOptions.OnlyVisible)), out result.ExportOption) ? result.ExportOption : ExportOptions.OnlyVisible;
            }

            XElement searchElement = (XElement)GetElement(root, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1760)));
            if (searchElement != null)
            {
                result.CaseSensitiveSearch = bool.TryParse((string)GetValue(GetElement(searchElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1776))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1806)), (object)bool.FalseString)), out result.CaseSensitiveSearch) ? result.CaseSensitiveSearch : false;
            }

            object exportParameterNode = GetElement(root, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1836)));
            if (exportParameterNode == null)
                exportParameterNode = new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1872)));
            XElement exportParameterElement = (XElement)exportParameterNode;
            if (exportOptionElement != null)
            {
                result.ExportParameter.ImageName = (string)GetValue(GetElement(exportParameterElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1908))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1930)), (object)string.Empty));
                result.ExportParameter.FooterText = (string)GetValue(GetElement(exportParameterElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1952))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(1976)), (object)ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2000)));
                result.ExportParameter.Theme = (string)GetValue(GetElement(exportParameterElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2040))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2054)), (object)ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2068)));
                SetPageSize(result.ExportParameter, GetValue(GetElement(exportParameterElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2078))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2098)), (object)ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2118))));
                result.ExportParameter.needLogo = ParseBool(GetValue(GetElement(exportParameterElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2134))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2154)), (object)true)));
                result.ExportParameter.needFooter = ParseBool(GetValue(GetElement(exportParameterElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2174))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2198)), (object)true)));
                result.ExportParameter.needPageNumber = ParseBool(GetValue(GetElement(exportParameterElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2222))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2254)), (object)true)));
            }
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
            MailContentSettings result = new MailContentSettings();
            message = string.Empty;
            try
            {
                XElement root = new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2286)));
                if (!IsNullOrEmpty(xmlString)) root = (XElement)ParseXml(xmlString);
                IEnumerator<XElement> enumerator = ((XContainer)(GetElement(root, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2318))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2338)), (object)string.Empty))).Elements().GetEnumerator();
                try
                {
                    while (MoveNext(enumerator))
                    {
                        XElement contentElement = enumerator.Current;
                        MailContentPars content = new MailContentPars();
                        content.Subject = (string)GetValue(GetElement(contentElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2358))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2376)), (object)string.Empty));
                        content.Content = (string)GetValue(GetElement(contentElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2394))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2412)), (object)string.Empty));
                        content.NotifyOption = System.Enum.TryParse<NotificationOptions>((string)GetValue(GetElement(contentElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2430))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2462)), (object)ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2494))), out content.NotifyOption) ? content.NotifyOption : NotificationOptions.None;
                        content.AdAction = System.Enum.TryParse<GeneralLib.ADAction>((string)GetValue(GetElement(contentElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2514))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2530)), (object)GeneralLib.ADAction.None)), out content.AdAction) ? content.AdAction : GeneralLib.ADAction.None;
                        result.MailContents.Add(content);
                    }
                }
                finally { if (enumerator != null) DisposeObject(enumerator); }

                XElement macroElement = (XElement)GetElement(root, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2546)));
                if (macroElement != null)
                {
                    result.UserNotifyLdapAttr = (string)GetValue(GetElement(macroElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2566))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2594)), (object)ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2622)));
                    result.UseDefMacroValue = bool.TryParse((string)GetValue(GetElement(macroElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2634))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2660)), (object)bool.FalseString)), out result.UseDefMacroValue) ? result.UseDefMacroValue : false;
                    result.EnableFailedNotifyToAdmins = bool.TryParse((string)GetValue(GetElement(macroElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2686))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2736)), (object)bool.FalseString)), out result.EnableFailedNotifyToAdmins) ? result.EnableFailedNotifyToAdmins : false;
                    object adminIds = ReplaceText(GetValue(GetElement(macroElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2786))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2806)), (object)"")), ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2826), string.Empty);
                    char[] separators = new char[1];
                    separators[0] = ',';
                    result.AdminIdForFailedNotify = ((string[])SplitText(adminIds, separators)).ToList<string>();
                    result.DefMacroValue = (string)GetValue(GetElement(macroElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2832))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2858)), (object)""));
                }
                XElement restoreElement = (XElement)GetElement(root, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2884)));
                if (restoreElement != null)
                {
                    result.RestoreSetting.AlwaysRestoreContainer = (string)GetValue(GetElement(restoreElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2902))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2950)), (object)""));
                    result.RestoreSetting.AlwaysRestoreToDefaultContainer = bool.TryParse((string)GetValue(GetElement(restoreElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(2998))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3042)), (object)bool.FalseString)), out result.RestoreSetting.AlwaysRestoreToDefaultContainer) ? result.RestoreSetting.AlwaysRestoreToDefaultContainer : false;
                    result.RestoreSetting.RestoreChildObjectsForContainer = bool.TryParse((string)GetValue(GetElement(restoreElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3086))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3116)), (object)bool.FalseString)), out result.RestoreSetting.RestoreChildObjectsForContainer) ? result.RestoreSetting.RestoreChildObjectsForContainer : false;
                    result.RestoreSetting.RestoreOption = System.Enum.TryParse<GeneralLib.ADUtil.RestoreOptions>((string)GetValue(GetElement(restoreElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3146))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3176)), (object)default(GeneralLib.ADUtil.RestoreOptions))), out result.RestoreSetting.RestoreOption) ? result.RestoreSetting.RestoreOption : default(GeneralLib.ADUtil.RestoreOptions);
                    result.RestoreSetting.UseThisContainerWhenLKPNotAvail = (string)GetValue(GetElement(restoreElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3206))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3250)), (object)""));
                }
                XElement deleteElement = (XElement)GetElement(root, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3294)));
                if (deleteElement != null)
                {
                    result.DeleteSetting.AllowToDeleteContainers = bool.TryParse((string)GetValue(GetElement(deleteElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3310))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3354)), (object)bool.FalseString)), out result.DeleteSetting.AllowToDeleteContainers) ? result.DeleteSetting.AllowToDeleteContainers : false;
                    result.DeleteSetting.DeleteOption = System.Enum.TryParse<DeleteOptions>((string)GetValue(GetElement(deleteElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3398))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3426)), (object)DeleteOptions.DoNotDeleteProtected)), out result.DeleteSetting.DeleteOption) ? result.DeleteSetting.DeleteOption : DeleteOptions.DoNotDeleteProtected;
                }
                XElement exportOptionElement = (XElement)GetElement(root, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3454)));
                if (exportOptionElement != null)
                {
                    result.ExportOption = System.Enum.TryParse<ExportOptions>((string)GetValue(GetElement(exportOptionElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3466))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3490)), (object)ExportOptions.OnlyVisible)), out result.ExportOption) ? result.ExportOption : ExportOptions.OnlyVisible;
                }
                XElement searchElement = (XElement)GetElement(root, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3514)));
                if (searchElement != null)
                {
                    result.CaseSensitiveSearch = bool.TryParse((string)GetValue(GetElement(searchElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3530))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3560)), (object)bool.FalseString)), out result.CaseSensitiveSearch) ? result.CaseSensitiveSearch : false;
                }
                XElement exportParameterElement = (XElement)(GetElement(root, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3590))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3626))));
                if (exportOptionElement != null)
                {
                    result.ExportParameter.ImageName = (string)GetValue(GetElement(exportParameterElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3662))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3684)), (object)string.Empty));
                    result.ExportParameter.FooterText = (string)GetValue(GetElement(exportParameterElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3706))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3730)), (object)ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3754)));
                    result.ExportParameter.Theme = (string)GetValue(GetElement(exportParameterElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3794))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3808)), (object)ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3822)));
                    SetPageSize(result.ExportParameter, GetValue(GetElement(exportParameterElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3832))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3852)), (object)ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3872))));
                    result.ExportParameter.needLogo = ParseBool(GetValue(GetElement(exportParameterElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3888))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3908)), (object)true)));
                    result.ExportParameter.needFooter = ParseBool(GetValue(GetElement(exportParameterElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3928))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3952)), (object)true)));
                    result.ExportParameter.needPageNumber = ParseBool(GetValue(GetElement(exportParameterElement, ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(3976))) ?? new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4008)), (object)true)));
                }
            }
            catch (System.Exception ex) { message = (string)GetMessage(ex); }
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
            bool result = false;
            message = string.Empty;
            try
            {
                XElement root = new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4040)));
                XElement contentsElement = new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4072)));
                XElement macroElement, restoreElement, deleteElement, exportOptionElement, searchElement, exportParameterElement;
                string filePath;
                foreach (MailContentPars content in MailContents)
                {
                    XElement contentElement = new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4092)));
                    AddContent(contentElement, new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4110)), (object)content.AdAction));
                    AddContent(contentElement, new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4126)), (object)content.Subject));
                    AddContent(contentElement, new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4144)), (object)content.NotifyOption));
                    AddContent(contentElement, new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4176)), (object)content.Content));
                    AddContent(contentsElement, contentElement);
                }
                AddContent(root, contentsElement);
                macroElement = new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4194)));
                AddContent(macroElement, new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4214)), (object)UseDefMacroValue));
                AddContent(macroElement, new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4240)), (object)DefMacroValue));
                AddContent(macroElement, new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4266)), JoinText(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4286), ToStringArray(AdminIdForFailedNotify))));
                AddContent(macroElement, new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4292)), (object)EnableFailedNotifyToAdmins));
                AddContent(macroElement, new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4342)), (object)UserNotifyLdapAttr));
                AddContent(root, macroElement);
                restoreElement = new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4370)));
                AddContent(restoreElement, new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4388)), (object)RestoreSetting.AlwaysRestoreContainer));
                AddContent(restoreElement, new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4436)), (object)RestoreSetting.AlwaysRestoreToDefaultContainer));
                AddContent(restoreElement, new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4480)), (object)RestoreSetting.RestoreChildObjectsForContainer));
                AddContent(restoreElement, new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4510)), (object)RestoreSetting.RestoreOption));
                AddContent(restoreElement, new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4540)), (object)RestoreSetting.UseThisContainerWhenLKPNotAvail));
                AddContent(root, restoreElement);
                deleteElement = new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4584)));
                AddContent(deleteElement, new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4600)), (object)DeleteSetting.AllowToDeleteContainers));
                AddContent(deleteElement, new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4644)), (object)DeleteSetting.DeleteOption));
                AddContent(root, deleteElement);
                exportOptionElement = new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4672)));
                AddContent(exportOptionElement, new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4684)), (object)ExportOption));
                AddContent(root, exportOptionElement);
                searchElement = new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4708)));
                AddContent(searchElement, new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4724)), (object)CaseSensitiveSearch));
                AddContent(root, searchElement);
                exportParameterElement = new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4754)));
                AddContent(exportParameterElement, new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4790)), (object)ExportParameter.ImageName));
                AddContent(exportParameterElement, new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4812)), (object)ExportParameter.FooterText));
                AddContent(exportParameterElement, new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4836)), (object)ExportParameter.Theme));
                AddContent(exportParameterElement, new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4850)), (object)ExportParameter.needLogo));
                AddContent(exportParameterElement, new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4870)), (object)ExportParameter.needFooter));
                AddContent(exportParameterElement, new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4894)), (object)ExportParameter.needPageNumber));
                AddContent(exportParameterElement, new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4926)), GetPageSize(ExportParameter)));
                AddContent(root, exportParameterElement);
                filePath = (string)CombinePath(CombinePath(GetConfigDirectory(), domainName), LogonCommonVariables.MailContentSettingsFileName);
                SaveXml(root, filePath);
                message = ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4946);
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
            string result = string.Empty;
            try
            {
                XElement root = new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(4992)));
                XElement contentsElement = new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5024)));
                XElement macroElement, restoreElement, deleteElement, exportOptionElement, searchElement, exportParameterElement;
                foreach (MailContentPars content in MailContents)
                {
                    XElement contentElement = new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5044)));
                    contentElement.Add(new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5062)), (object)content.AdAction));
                    contentElement.Add(new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5078)), (object)content.Subject));
                    contentElement.Add(new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5096)), (object)content.NotifyOption));
                    contentElement.Add(new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5128)), (object)content.Content));
                    contentsElement.Add(contentElement);
                }
                root.Add(contentsElement);
                macroElement = new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5146)));
                macroElement.Add(new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5166)), (object)UseDefMacroValue));
                macroElement.Add(new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5192)), (object)DefMacroValue));
                macroElement.Add(new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5218)), JoinText(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5238), ToStringArray(AdminIdForFailedNotify))));
                macroElement.Add(new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5244)), (object)EnableFailedNotifyToAdmins));
                macroElement.Add(new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5294)), (object)UserNotifyLdapAttr));
                root.Add(macroElement);
                restoreElement = new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5322)));
                restoreElement.Add(new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5340)), (object)RestoreSetting.AlwaysRestoreContainer));
                restoreElement.Add(new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5388)), (object)RestoreSetting.AlwaysRestoreToDefaultContainer));
                restoreElement.Add(new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5432)), (object)RestoreSetting.RestoreChildObjectsForContainer));
                restoreElement.Add(new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5462)), (object)RestoreSetting.RestoreOption));
                restoreElement.Add(new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5492)), (object)RestoreSetting.UseThisContainerWhenLKPNotAvail));
                root.Add(restoreElement);
                deleteElement = new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5536)));
                deleteElement.Add(new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5552)), (object)DeleteSetting.AllowToDeleteContainers));
                deleteElement.Add(new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5596)), (object)DeleteSetting.DeleteOption));
                root.Add(deleteElement);
                exportOptionElement = new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5624)));
                exportOptionElement.Add(new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5636)), (object)ExportOption));
                root.Add(exportOptionElement);
                searchElement = new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5660)));
                searchElement.Add(new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5676)), (object)CaseSensitiveSearch));
                root.Add(searchElement);
                exportParameterElement = new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5706)));
                exportParameterElement.Add(new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5742)), (object)ExportParameter.ImageName));
                exportParameterElement.Add(new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5764)), (object)ExportParameter.FooterText));
                exportParameterElement.Add(new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5788)), (object)ExportParameter.Theme));
                exportParameterElement.Add(new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5802)), (object)ExportParameter.needLogo));
                exportParameterElement.Add(new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5822)), (object)ExportParameter.needFooter));
                exportParameterElement.Add(new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5846)), (object)ExportParameter.needPageNumber));
                exportParameterElement.Add(new XElement((XName)ToXName(ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5878)), GetPageSize(ExportParameter)));
                root.Add(exportParameterElement);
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
            InitializeModule();
            MailContents = new List<MailContentPars>();
            DefMacroValue = string.Empty;
            UserNotifyLdapAttr = ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(5898);
            AdminIdForFailedNotify = new List<string>();
            RestoreSetting = new RestoreSettings();
            DeleteSetting = new DeleteSettings();
            ExportOption = ExportOptions.OnlyVisible;
            ExportParameter = new WelleTor.ExportParameter();
            j8y01dvAoY8YPl1Yajo(this);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetConfigDirectory() { return LogonCommonVariables.GetConfigDirectory; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object CombinePath(object first, object second) { return System.IO.Path.Combine((string)first, (string)second); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetMailContentFilePath() { return LogonCommonVariables.GetMailContentFilePath; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool FileExists(object path) { return System.IO.File.Exists((string)path); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object LoadXml(object path)
        {
            using (FileStream stream = File.OpenRead((string)path))
            using (XmlReader reader = XmlReader.Create(stream, CreateReaderSettings()))
            {
                return XElement.Load(reader);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object ToXName(object name) { return (System.Xml.Linq.XName)(string)name; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetElement(object container, object name) { return ((XContainer)container).Element((XName)name); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetValue(object element) { return ((XElement)element).Value; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool MoveNext(object enumerator) { return ((System.Collections.IEnumerator)enumerator).MoveNext(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void DisposeObject(object disposable) { ((IDisposable)disposable).Dispose(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object ReplaceText(object text, object oldValue, object newValue) { return ((string)text).Replace((string)oldValue, (string)newValue); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object SplitText(object text, object separators) { return ((string)text).Split((char[])separators); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SetPageSize(object parameter, object pageSize) { ((WelleTor.ExportParameter)parameter).PageSize = (string)pageSize; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool ParseBool(object text) { return bool.Parse((string)text); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static bool IsNullOrEmpty(object text) { return string.IsNullOrEmpty((string)text); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ParseXml(object text)
        {
            using (XmlReader reader = XmlReader.Create(new StringReader((string)text), CreateReaderSettings()))
            {
                return XElement.Load(reader);
            }
        }
        private static XmlReaderSettings CreateReaderSettings()
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            settings.IgnoreWhitespace = true;
            return settings;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetMessage(object exception) { return ((System.Exception)exception).Message;}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void AddContent(object container, object content) { ((System.Xml.Linq.XContainer)container).Add(content); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object ToStringArray(object list) { return ((List<string>)list).ToArray();}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object JoinText(object separator, object values) { return string.Join((string)separator, (string[])values);}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static object GetPageSize(object parameter) { return ((WelleTor.ExportParameter)parameter).PageSize; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void SaveXml(object element, object path) { ((System.Xml.Linq.XElement)element).Save((string)path); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void InitializeModule() { eBEFSiQ1oNwhUa8Ijh.eEUDWpgeHRwFyCfRQD.EMMkT1lzw8R0M(); }
    }
}
