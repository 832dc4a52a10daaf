/*
 * Starts the logon service either as a Windows service or, when any command-line argument is
 * given, as a plain process listening on the TCP port read from the service settings file. Before
 * either path, Main calls RegisterApplication, which writes the executing assembly's version under
 * a ClassesRoot registry key. When it first creates that key, it also stores an encrypted
 * timestamp there. It then rewrites the license file into a Licenses wrapper when the file fails
 * validation. The small internal helpers each wrap one framework or library call behind
 * object-typed parameters that are cast back inside, so a wrong argument type fails with
 * InvalidCastException.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.ServiceProcess;
using ADLibrary;
using LogonCommonLibrary;
using System.Threading;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using GeneralLib.PasswordUtil;
using System.Xml.Linq;

namespace LogonService
{
    internal static class Program
    {
        /// <summary>
        /// サービス実行関数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Main(string[] arg)
        {
            ServiceBase[] ServicesToRun;
            // 環境チェック
            RegisterApplication();

            // Any argument, whatever its value, selects the console-style path; with no arguments
            // the process is handed to the service framework below.
            if (arg != null && arg.Length != 0)
            {
                // 以下、サービス起動処理
                ServiceSetting ss = ServiceSetting.Load(
                    Path.Combine(LogonCommonVariables.GetExeDirectory, LogonCommonVariables.SERVICE_SETTING_FILE));
                new LogonServiceManager().StartService(ss.TcpPort.ToString());
                // A timeout of -1 is Timeout.Infinite, so the main thread blocks forever and the
                // process stays alive after StartService returns.
                Thread.Sleep(-1);
                return;
            }

            ServicesToRun = new ServiceBase[]
            {
                new LogonServiceManager()
            };
            // Blocks until every listed service has stopped.
            ServiceBase.Run(ServicesToRun);
        }

        /// <summary>
        /// 実行環境を登録する。
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool RegisterApplication()
        {
            // Becomes true only when this call writes the version value to the registry.
            var UseFulPeriod = false;
            try
            {
                // 32bit or 64bitに応じてチェック開始
                var rk = (RegistryKey)OpenBaseKey(RegistryHive.ClassesRoot, Is64BitOperatingSystem() ? RegistryView.Registry64 : RegistryView.Registry32);
                // Opened writable because the branches below may set values; the result is null
                // when the subkey does not exist.
                var appKey = (RegistryKey)OpenSubKey3(rk, ADConstants.KEY_BROWSERHELPEROBJECT_WOW, true);
                // This executable's own version, which is compared with the stored value.
                var utilPeriod = (System.Version)GetAssemblyVersion(GetAssemblyName(GetExecutingAssembly()));
                if (appKey == null)
                {
                    appKey = (RegistryKey)CreateSubKey2(rk, ADConstants.KEY_BROWSERHELPEROBJECT_WOW, RegistryKeyPermissionCheck.ReadWriteSubTree);
                    if (appKey != null)
                    {
                        // An empty name writes the key's default value. The local time is
                        // formatted with the invariant culture before encryption, so the text does
                        // not depend on regional settings. This happens only when the key is newly
                        // created.
                        SetRegistryValue(appKey, "", EncryptPassword(GetNow().ToString((IFormatProvider)GetInvariantCulture())));
                        SetRegistryValueWithKind(appKey, LogonCommonVariables.LOGON_VERSION_KEY_WOW, utilPeriod.ToString(), RegistryValueKind.String);
                        UseFulPeriod = true;
                    }
                }
                else if (GetRegistryValue(appKey, LogonCommonVariables.LOGON_VERSION_KEY_WOW) == null)
                {
                    SetRegistryValueWithKind(appKey, LogonCommonVariables.LOGON_VERSION_KEY_WOW, utilPeriod.ToString(), RegistryValueKind.String);
                    UseFulPeriod = true;
                }
                else
                {
                    System.Version registeredVersion;
                    //LogonVersionKeyが存在している場合はその値を使用します。
                    if (!System.Version.TryParse(GetRegistryValue(appKey, LogonCommonVariables.LOGON_VERSION_KEY_WOW).ToString(), out registeredVersion))
                    {
                        registeredVersion = new System.Version(4, 0);
                    }
                    if (IsVersionGreater(utilPeriod, registeredVersion))
                    {
                        SetRegistryValueWithKind(appKey, LogonCommonVariables.LOGON_VERSION_KEY_WOW, utilPeriod.ToString(), RegistryValueKind.String);
                        UseFulPeriod = true;
                    }
                }
                CloseRegistryKey(appKey);
                CloseRegistryKey(rk);
            }
            catch
            {
            }

            // The license step runs whatever the registry step did.
            if (FileExists(GetLicenseFilePath()))
            {
                try
                {
                    // XMLからインスタンスを作成
                    var xelement = (XElement)LoadXElement(GetLicenseFilePath());
                    // A file that fails validation is treated as one license key string. The whole
                    // element's text is converted to a LicenseInfo, added as the only entry of a
                    // new Licenses, and saved over the same path.
                    if (!IsValidLicenseXml(xelement))
                    {
                        var oLicenses = new Licenses();
                        oLicenses.RegdLicenses.Add((LicenseInfo)ConvertToLicenseInfo(xelement.ToString()));
                        SaveXml(GetLicensesXml(oLicenses), GetLicenseFilePath());
                    }
                }
                catch
                {
                }
            }
            return UseFulPeriod;
        }

        /// <summary>
        /// Each helper is marked NoInlining, so it stays a separate method at runtime instead of
        /// being folded into its caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool Is64BitOperatingSystem() =>
            Environment.Is64BitOperatingSystem;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object OpenBaseKey(RegistryHive e, RegistryView o) =>
            RegistryKey.OpenBaseKey(e, o);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object OpenSubKey3(object e, object o, bool x) =>
            ((RegistryKey)e).OpenSubKey((string)o, x);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExecutingAssembly() =>
            Assembly.GetExecutingAssembly();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAssemblyName(object e) =>
            ((Assembly)e).GetName();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAssemblyVersion(object e) =>
            ((AssemblyName)e).Version;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateSubKey2(object e, object o, RegistryKeyPermissionCheck x) =>
            ((RegistryKey)e).CreateSubKey((string)o, x);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow() =>
            DateTime.Now;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetInvariantCulture() =>
            CultureInfo.InvariantCulture;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EncryptPassword(object e) =>
            PasswordUtils.GetEncryptPasswordString((string)e);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRegistryValue(object e, object o, object x)
        {
            ((RegistryKey)e).SetValue((string)o, x);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRegistryValueWithKind(object e, object o, object x, RegistryValueKind ae)
        {
            ((RegistryKey)e).SetValue((string)o, x, ae);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRegistryValue(object e, object o) =>
            ((RegistryKey)e).GetValue((string)o);

        /// <summary>
        /// Versions compare Major, Minor, Build, then Revision, and the first differing component
        /// decides the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsVersionGreater(object e, object o) =>
            (Version)e> (Version)o;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseRegistryKey(object e)
        {
        ((RegistryKey)e).Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLicenseFilePath() =>
            LogonCommonVariables.GetLicenseFilePath;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object e) =>
            File.Exists((string)e);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadXElement(object e) =>
            XElement.Load((string)e);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsValidLicenseXml(object e) =>
            Licenses.IsValidXml((XElement)e);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConvertToLicenseInfo(object e) =>
            LicenseInfo.ConvertLicKeyStrToClass((string)e);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLicensesXml(object e) =>
            ((Licenses)e).GetXmlFromInstance();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveXml(object e, object o)
        {
            ((XElement)e).Save((string)o);
        }
    }
}
