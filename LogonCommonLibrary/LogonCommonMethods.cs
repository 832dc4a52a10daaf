/*
 * Reads and writes XML settings files kept under the shared config directory, seeds a per-scope
 * folder with default settings the first time that scope is seen, and sends mail using server
 * settings loaded from that scope's folder. LoadSettings and SaveSettings exchange whole XML
 * documents as strings, and Sendmail reuses LoadSettings to get its mail configuration.
 */
using GeneralLib;
using GeneralLib.MailUtil;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace LogonCommonLibrary
{
    public static class LogonCommonMethods
    {
        public delegate void Progress(string text);

        /// <summary>
        /// Returns the file's XML re-serialized by XElement, or an empty string when the file does
        /// not exist.
        /// </summary>
        public static string LoadSettings(string fileName)
        {
            string str = string.Empty;
            string xmlPath = Path.Combine(LogonCommonVariables.GetConfigDirectory, fileName);
            if (File.Exists(xmlPath))
            {
                // A file that exists but is not well-formed XML throws here; nothing in this
                // method catches it.
                str = XElement.Load(xmlPath).ToString();
            }
            return str;
        }

        /// <summary>
        /// Returns false for a null or empty string, or when parsing or writing fails, and true
        /// once the file is written.
        /// </summary>
        public static bool SaveSettings(string settingStr, string fileName)
        {
            bool ret = false;

            if (!string.IsNullOrEmpty(settingStr))
            {
                try
                {
                    // Parsing happens before the path is built and the file saved, so a malformed
                    // string leaves any existing file untouched.
                    XElement xElement = XElement.Parse(settingStr);
                    string xmlPath = Path.Combine(LogonCommonVariables.GetConfigDirectory, fileName);
                    xElement.Save(xmlPath);
                    ret = true;
                }
                catch (Exception ex)
                {
                    ret = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Copies defaults only when the scope's folder does not exist yet, so a folder that
        /// already exists is never refreshed. Any exception stops the copy partway, and its message
        /// is returned.
        /// </summary>
        public static void DoCopyDefaultSettingsToDomainFolder(string scopeDn,out string message)
        {
            message = string.Empty;
            try
            {
                string domainFolder = LogonCommonVariables.GetDomainConfigFolder(scopeDn);
                if (!Directory.Exists(domainFolder))
                {
                    Directory.CreateDirectory(domainFolder);

                    string[] settingFileNames = Directory.GetFiles(LogonCommonVariables.GetConfigDirectory, "default-settings-pattern", SearchOption.TopDirectoryOnly);
                    foreach (string tmpFileName in settingFileNames)
                    {
                        // The destination name is the source name with the marker text removed.
                        string tmpDestFile = Path.Combine(domainFolder, Path.GetFileName(tmpFileName).Replace("default-settings-marker", string.Empty));
                        if (!File.Exists(tmpDestFile))
                        {
                            File.Copy(tmpFileName, tmpDestFile);
                        }
                    }

                    string propertyFilesPath= Path.Combine(domainFolder,LogonCommonVariables.PropertyFilesDirName);
                    if (!Directory.Exists(propertyFilesPath))
                    {
                        Directory.CreateDirectory(propertyFilesPath);
                    }
                    string propertyFilesSrc = Path.Combine(LogonCommonVariables.GetConfigDirectory, LogonCommonVariables.PropertyFilesDirName, LogonCommonVariables.DefaultPropertyFilesDirName);
                    string[] filenames= Directory.GetFiles(propertyFilesSrc, "*", SearchOption.TopDirectoryOnly);

                    foreach (string tmpFileName in filenames)
                    {
                        string tmpDestFile = Path.Combine(propertyFilesPath, Path.GetFileName(tmpFileName));
                        // Passing false makes the copy throw if the target file already exists.
                        File.Copy(tmpFileName, tmpDestFile, false);
                    }
                }
            }
            catch (Exception ex)
            {
                message =ex.Message;
            }
        }

        public static void Sendmail(string  scopeDn, string subject, string content, List<string> emailsids, out string message)
        {
            // scopeDn is combined with the file name, and LoadSettings then prefixes the config
            // directory, so the file is read from the scope's subfolder.
            MailServerConfiguration mailConfiguration = MailServerConfiguration.ConvertXmlToInstance(LoadSettings(Path.Combine(scopeDn ?? string.Empty, "MailServerSettings.xml")));
            MailClient mailClient = new MailClient(mailConfiguration.HostName, mailConfiguration.Port, mailConfiguration.LoginMailId, mailConfiguration.LoginPassword, mailConfiguration.EnableSSL);

            mailClient.SendMail(mailConfiguration.SenderId, emailsids, subject, content, false, out message);
        }
    }
}
