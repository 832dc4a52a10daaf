/*
 * Checks and records product licensing for an Active Directory domain, using a licence XML file
 * and encrypted values kept under the ClassesRoot registry hive. IsValidTrialorLicensedVersion
 * picks a licence entry from the file for a domain and passes it to IsValidLicense. When no entry
 * is passed, IsValidLicense falls back to a licence stored in the registry, and then to a 30-day
 * trial counted from the install date that GetInstalledDate reads. A licence is judged on its
 * validity window, on the domain being reachable, and on the domain's controller count against the
 * licensed number. Stored values go through PasswordUtils encryption, and failures come back
 * through out messages instead of exceptions.
 */
using ADLibrary;
using GeneralLib;
using GeneralLib.PasswordUtil;
using LogonCommonLibrary;
using LogonTableManager;
using Microsoft.Win32;
using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace LogonService
{
    public class LicenceUtil
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SaveEvaluationLicense(LicenseInfo licInfo, out string resultStr)
        {
            bool isSaved = false;
            resultStr = string.Empty;
            try
            {
                // LicKey is set first, to the encrypted XML form of the licence object, before the
                // object is turned into the XML that gets saved.
                licInfo.LicKey = PasswordUtils.GetEncryptPasswordString(licInfo.ConvertClassObjToLicKeyXml().ToString());
                // Saving to the licence file path replaces whatever file is already there. Any
                // failure here or above is caught and reported through resultStr with a false
                // result.
                licInfo.ConvertLicStrToXml().Save(LogonCommonVariables.GetLicenseFilePath);
                isSaved = true;
                resultStr = ResourceStrings.ResourceStrings.eyj01t0av(1662);
            }
            catch (Exception)
            {
                resultStr = ResourceStrings.ResourceStrings.eyj01t0av(1736);
            }
            return isSaved;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LicStatus IsValidLicense(LicenseInfo licenseDetails, out string message)
        {
            LicStatus licStatus = LicStatus.Failure;
            message = string.Empty;
            string regLic = string.Empty;
            try
            {
                // Reads the trial install date and any registry-held licence string in one pass.
                // Both stay at their defaults (MinValue and empty) when the key is absent or
                // unreadable.
                DateTime installedDate = LicenceUtil.GetInstalledDate(out regLic);
                // The registry licence is used only when the caller supplied no licence. A licence
                // passed in always takes precedence.
                if (!string.IsNullOrWhiteSpace(regLic) && null == licenseDetails)
                {
                    licenseDetails = LicenseInfo.ConvertXmlToClass(PasswordUtils.GetDecryptedPasswordString(regLic));
                }
                if (null != licenseDetails)
                {
                    DateTime licValFrom = licenseDetails.ValidFrom;
                    DateTime licValTill = licenseDetails.ValidUntil;
                    // The window checks compare calendar dates only. A licence is therefore still
                    // valid on the whole of its last day and from the start of its first day.
                    if (DateTime.Now.Date > licValTill.Date)
                    {
                        message = ResourceStrings.ResourceStrings.eyj01t0av(2146);
                        licStatus = LicStatus.OutOfPeriod;
                    }
                    else if (DateTime.Now.Date < licValFrom.Date)
                    {
                        message = String.Format(ResourceStrings.ResourceStrings.eyj01t0av(2326), licValFrom.ToString());
                        licStatus = LicStatus.OutOfPeriod;
                    }
                    else
                    {
                        ScopeManagement scopeMgmt;
                        bool isValidScope;
                        scopeMgmt = null;
                        isValidScope = false;
                        // The out message from this lookup is overwritten by the later calls at 74
                        // and 80.
                        scopeMgmt = DomainAndControllerManager.GetScopeManagement(licenseDetails.DomainName, out message);
                        if (null != scopeMgmt)
                        {
                            isValidScope = true;
                            if (!ADCommonMethods.CheckDomainStatus(scopeMgmt, out message))
                            {
                                isValidScope = false;
                                message = ResourceStrings.ResourceStrings.eyj01t0av(2392);
                            }
                        }
                        int dcsCount = ADCommonMethods.GetDomainDcsCount(scopeMgmt, out message);
                        if (false == isValidScope)
                        {
                            licStatus = LicStatus.Failure;
                            message = string.IsNullOrEmpty(message) ? String.Format(ResourceStrings.ResourceStrings.eyj01t0av(2962), licenseDetails.DomainName) : message;
                        }
                        else if (dcsCount <= licenseDetails.NoOfLics)
                        {
                            licStatus = LicStatus.Success;
                            // Within the last five days before ValidUntil, a warning is added. It
                            // uses full time values, not dates, so the reported day count is
                            // truncated. For example, a ValidUntil 2.5 days away reports 2.
                            if (DateTime.Now > licValTill.AddDays(-5))
                            {
                                message = String.Format(ResourceStrings.ResourceStrings.eyj01t0av(2760), (licValTill - DateTime.Now).Days);
                            }
                        }
                        else
                        {
                            licStatus = LicStatus.LicenseExceeded;
                            message = String.Format(ResourceStrings.ResourceStrings.eyj01t0av(2572), dcsCount - licenseDetails.NoOfLics);
                        }
                    }
                }
                else if (!installedDate.Equals(DateTime.MinValue))//trial version
                {
                    // A trial lasts 30 days from the install date. An install date later than now,
                    // as when the clock has been set back, is treated as expired too.
                    DateTime trialExpiryDate = installedDate.AddDays(30);
                    if (trialExpiryDate < DateTime.Now || installedDate > DateTime.Now)
                    {
                        message = String.Format(ResourceStrings.ResourceStrings.eyj01t0av(2066), trialExpiryDate.ToLongDateString());
                        licStatus = LicStatus.Expired;
                    }
                    else
                    {
                        // Whole calendar days left. For example, installed 20 days ago gives an
                        // expiry 10 days ahead, so the message shows 10.
                        TimeSpan dayDifference = trialExpiryDate.Date - DateTime.Now.Date;
                        message = String.Format(ResourceStrings.ResourceStrings.eyj01t0av(1988), dayDifference.Days);
                        licStatus = LicStatus.Trial;
                    }
                }
                else
                {
                    // Reached when there is no licence from the caller or the registry, and no
                    // install date, so neither a licence nor a trial applies.
                    message = ResourceStrings.ResourceStrings.eyj01t0av(1778);
                    licStatus = LicStatus.Failure;
                }
            }
            catch (Exception e)
            {
                // Any exception leaves the status at Failure and surfaces the exception text as
                // the message.
                message = e.Message;
            }
            return licStatus;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime GetInstalledDate(out string regLic)
        {
            RegistryKey key = default;
            DateTime date = DateTime.MinValue;
            regLic = string.Empty;
            try
            {
                RegistryKey regKey;
                string regStr, regLicSS;
                // The registry view follows the OS bitness, so a 32-bit process on a 64-bit system
                // still reads the 64-bit view.
                if (Environment.Is64BitOperatingSystem)
                {
                    key = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry64);
                }
                else
                {
                    key = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry32);
                }
                regKey = key.OpenSubKey(ResourceStrings.ResourceStrings.eyj01t0av(3210));
                if (regKey != null)
                {
                    // The key's default (unnamed) value holds the encrypted install date.
                    regStr = regKey.GetValue("").ToString();
                    regLicSS = regKey.GetValue(ResourceStrings.ResourceStrings.eyj01t0av(3224)) == null ? "" : regKey.GetValue(ResourceStrings.ResourceStrings.eyj01t0av(3234)).ToString();
                    if (!string.IsNullOrEmpty(regStr))
                    {
                        // The decrypted date is parsed with the invariant culture, so it does not
                        // depend on the machine's regional settings.
                        date = DateTime.Parse(PasswordUtils.GetDecryptedPasswordString(regStr), CultureInfo.InvariantCulture);
                    }
                    if (!string.IsNullOrEmpty(regLicSS))
                    {
                        regLic = PasswordUtils.GetDecryptedPasswordString(regLicSS);
                    }
                    regKey.Close();
                }
                key.Close();
            }
            catch (Exception e)
            {
                // Any registry, decryption or parse failure is only written to the console. The
                // caller sees MinValue and an empty regLic, or whatever was set before the
                // failure.
                Console.Write(e.Message);
            }
            return date;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LicStatus IsValidTrialorLicensedVersion(string scopeDn, out string message)
        {
            XElement xEle = default;
            Licenses perfectLics = default;
            LicenseInfo foundLicenseInfo = default;
            // Without a licence file, null is passed on, so IsValidLicense decides from the
            // registry licence or the trial alone.
            bool isDomExists = File.Exists(LogonCommonVariables.GetLicenseFilePath);
            if (isDomExists)
            {
                xEle = XElement.Load(LogonCommonVariables.GetLicenseFilePath);
                perfectLics = Licenses.GetLicensesFromXml(xEle);
                // Domain names are matched case-insensitively.
                foundLicenseInfo = perfectLics.RegdLicenses.Find(x => x.DomainName.Equals(scopeDn, StringComparison.InvariantCultureIgnoreCase));
                if (foundLicenseInfo == null)
                {
                    // An entry with an empty domain name serves as a fallback licence for any
                    // domain that has no entry of its own.
                    foundLicenseInfo = perfectLics.RegdLicenses.Find(x => x.DomainName.Equals(string.Empty, StringComparison.InvariantCultureIgnoreCase));
                }
            }
            return IsValidLicense(foundLicenseInfo, out message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetRegistedDateSetting(object value)
        {
            RegistryKey key = default, dateKey = default;
            try
            {
                if (!Environment.Is64BitOperatingSystem)
                {
                    key = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry32);
                }
                else
                {
                    key = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry64);
                }
                dateKey = key.OpenSubKey(ResourceStrings.ResourceStrings.eyj01t0av(3244), true);
                if (dateKey != null)
                {
                    dateKey.SetValue(ResourceStrings.ResourceStrings.eyj01t0av(3258), PasswordUtils.GetEncryptPasswordString((string)value));
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetTokenCount(out string message)
        {
            int tokenCount = default;
            RegistryKey key = default, tokenKey = default;
            tokenCount = 0;
            message = string.Empty;
            try
            {
                bool is64Bit;
                is64Bit = Environment.Is64BitOperatingSystem;
                if (!is64Bit)
                {
                    key = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry32);
                }
                else
                {
                    key = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry64);
                }
                // The key is opened writable even though it is only read here. Opening it that way
                // needs write access to the key, and a refusal falls into the catch below.
                tokenKey = key.OpenSubKey(ResourceStrings.ResourceStrings.eyj01t0av(3268), true);
                if (tokenKey == null)
                {
                    message = ResourceStrings.ResourceStrings.eyj01t0av(3512);
                }
                else if (tokenKey.GetValue(ResourceStrings.ResourceStrings.eyj01t0av(3282)) == null)
                {
                    message = ResourceStrings.ResourceStrings.eyj01t0av(3302);
                }
                else
                {
                    // The decrypted text must be a plain integer for int.Parse. Anything else
                    // throws and falls into the catch, which keeps tokenCount at 0.
                    tokenCount = int.Parse(PasswordUtils.GetDecryptedPasswordString(tokenKey.GetValue(ResourceStrings.ResourceStrings.eyj01t0av(3292)).ToString()));
                }
            }
            catch
            {
                message = ResourceStrings.ResourceStrings.eyj01t0av(3722);
            }
            return tokenCount;
        }
    }
}
