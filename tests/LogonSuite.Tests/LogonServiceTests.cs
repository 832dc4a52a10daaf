using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Xml.Linq;
using GeneralLib.PasswordUtil;
using Microsoft.Win32;
using ILogonManager;
using LogonCommonLibrary;
using Xunit;

namespace LogonSuite.Tests
{
    /// <summary>
    /// Each test starts its own host in a new folder, so it sees a new install.
    /// </summary>
    public class LogonServiceStartTests
    {
        [Fact]
        public void NewServiceReportsVersionConfigurationDatabaseAndTrial()
        {
            using (var host = new LogonServiceHost())
            {
                ILogonClient client = host.Client();
                string message, licMessage;
                Assert.Equal(typeof(LogonService.LogonManager).Assembly.GetName().Version.ToString(), client.ServiceVersion(out message));

                MissingConfiguration missing;
                // On a new install the logon settings are the first missing item reported.
                Assert.False(client.AllSettingsConfigured(out missing, out message));
                Assert.Equal(MissingConfiguration.LogonSettingsNotConfigured, missing);

                DBManagement db = client.DBStatus(out message);
                // With no database configured, the status reports the file-system edition.
                Assert.Equal(DBConstant.FileSystemEdition, db.Edition);
                Assert.False(client.DataBaseConfigured(out message));

                // With no licence file, the domain runs as a trial.
                Assert.Equal(LicStatus.Trial, client.IsValidTrialorLicensedVersion("corp.local", out licMessage, out message));
                Assert.Equal(string.Empty, client.GetLicenseInfo(out message));
            }
        }

        [Fact]
        public void TrialExpiresThirtyDaysAfterTheFirstStart()
        {
            // The trial's first start is kept encrypted as the default value of this key. The view
            // matches the system's bitness.
            using (var host = new LogonServiceHost())
            using (RegistryKey root = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32))
            using (RegistryKey trial = root.OpenSubKey(ADLibrary.ADConstants.KEY_BROWSERHELPEROBJECT_WOW, true))
            {
                // The current value is kept so finally can put it back.
                string started = (string)trial.GetValue(""), message, licMessage;
                try
                {
                    // 31 days ago is one day past the 30-day trial. The invariant culture gives a
                    // date format the service can parse on any machine.
                    trial.SetValue("", PasswordUtils.GetEncryptPasswordString(DateTime.Now.AddDays(-31).ToString(CultureInfo.InvariantCulture)));
                    // Flushed so the service process reads the new value.
                    trial.Flush();
                    Assert.Equal(LicStatus.Expired, host.Client().IsValidTrialorLicensedVersion("corp.local", out licMessage, out message));
                }
                finally
                {
                    // Restoring the value leaves the machine's trial state as it was before the
                    // test.
                    trial.SetValue("", started);
                }
            }
        }
    }

    /// <summary>
    /// One host serves every test in this class, so each test uses its own domain names.
    /// </summary>
    public class LogonServiceDomainTests : IClassFixture<LogonServiceHost>
    {
        private readonly LogonServiceHost host;
        private readonly ILogonClient client;

        public LogonServiceDomainTests(LogonServiceHost host)
        {
            this.host = host;
            client = host.Client();
        }

        [Fact]
        public void DomainsAreAddedListedGivenTheirSettingsAndDeleted()
        {
            string message;
            var dcs = new Dictionary<string, bool> { { "dc1.east.local", true }, { "dc2.east.local", false } };
            Assert.True(client.InsertDomain("east.local", "dc=east,dc=local", @"EAST\admin", "pw", dcs, out message), message);

            ScopeInfo listed = client.ConfiguredDomainList(out message).Single(d => d.DomainName == "east.local");
            Assert.Equal("dc=east,dc=local", listed.Scope);
            // Controllers flagged false are kept in the list too.
            Assert.Equal(dcs, listed.DomainControllers);
            Assert.Contains("east.local", client.GetAllDomains(out message));
            Assert.Equal(@"EAST\admin", client.GetScopeManagement("east.local", out message).Username);

            client.DoCopyDefaultSettingsToDomainFolder("east.local", out message);
            // The domain's settings live in a folder named after it under the host's ConfigDir.
            string folder = Path.Combine(host.ConfigDir, "east.local");
            Assert.True(File.Exists(Path.Combine(folder, LogonCommonVariables.MailContentSettingsFileName)));
            Assert.True(File.Exists(Path.Combine(folder, LogonCommonVariables.SearchSettingsFileName)));

            Assert.True(client.DeleteDomain("east.local", true, true, out message), message);
            Assert.DoesNotContain(client.ConfiguredDomainList(out message), d => d.DomainName == "east.local");
            // Deleting with both flags set also removes the domain's folder.
            Assert.False(Directory.Exists(folder));
        }

        [Fact]
        public void AdministratorIsCheckedInTheDomainNamedNotInAChildDomain()
        {
            string message;
            // The child domains are added before and after corp.local, so a lookup by name suffix
            // would find their administrator instead.
            Assert.True(client.InsertDomain("sub.corp.local", "dc=sub,dc=corp,dc=local", "bob", "pw", new Dictionary<string, bool>(), out message), message);
            Assert.True(client.InsertDomain("corp.local", "dc=corp,dc=local", "alice", "pw", new Dictionary<string, bool>(), out message), message);
            Assert.True(client.InsertDomain("lab.corp.local", "dc=lab,dc=corp,dc=local", "carol", "pw", new Dictionary<string, bool>(), out message), message);
            try
            {
                Assert.True(client.UserExistInAdmins("alice", "corp.local", out message), message);
                Assert.True(client.UserExistInAdmins("bob", "sub.corp.local", out message), message);
            }
            finally
            {
                client.DeleteDomain("lab.corp.local", true, true, out message);
                client.DeleteDomain("sub.corp.local", true, true, out message);
                client.DeleteDomain("corp.local", true, true, out message);
            }
        }

        [Fact]
        public void LicenceRefusesMoreControllersThanItCovers()
        {
            string message;
            var licence = new LicenseInfo { DomainName = "west.local", NoOfLics = 1, ValidFrom = DateTime.Today.AddDays(-1), ValidUntil = DateTime.Today.AddDays(30) };
            var licences = new Licenses();
            licences.RegdLicenses.Add(licence);
            // The service reads licences from this file in its own folder.
            string file = Path.Combine(host.Folder, LogonCommonVariables.LicensesXmlFileName);
            licences.GetXmlFromInstance().Save(file);
            try
            {
                var dcs = new Dictionary<string, bool> { { "dc1.west.local", true }, { "dc2.west.local", true } };
                // Two controllers against one licence are refused, and the domain is not added.
                Assert.False(client.InsertDomain("west.local", "dc=west,dc=local", "admin", "pw", dcs, out message));
                Assert.Contains("maximum of 1", message);
                Assert.DoesNotContain(client.ConfiguredDomainList(out message), d => d.DomainName == "west.local");
            }
            finally
            {
                // Without the file, the other tests in this shared host run as a trial.
                File.Delete(file);
            }
        }

        [Fact]
        public void SettingsFilesAreLoadedSavedAndCopiedToAllDomains()
        {
            string message;
            foreach (string domain in new[] { "north.local", "south.local" })
            {
                Assert.True(client.InsertDomain(domain, "dc=" + domain.Replace(".", ",dc="), "admin", "pw", new Dictionary<string, bool>(), out message), message);
                client.DoCopyDefaultSettingsToDomainFolder(domain, out message);
            }
            // Settings paths are relative to the config directory: the domain folder, then the
            // file name.
            string file = Path.Combine("north.local", LogonCommonVariables.MailContentSettingsFileName);
            MailContentSettings settings = MailContentSettings.GetObjectFromXmlString(client.LoadSettings(file, out message), out message);
            settings.CaseSensitiveSearch = true;
            Assert.True(client.SaveSettings(settings.GetXmlStringFromObject(), file, out message));
            Assert.True(MailContentSettings.GetObjectFromXmlString(client.LoadSettings(file, out message), out message).CaseSensitiveSearch);

            // Copies north.local's file over every other domain's copy.
            client.CopySettingsToAllDomains("north.local", LogonCommonVariables.MailContentSettingsFileName, out message);
            string copied = client.LoadSettings(Path.Combine("south.local", LogonCommonVariables.MailContentSettingsFileName), out message);
            Assert.True(MailContentSettings.GetObjectFromXmlString(copied, out message).CaseSensitiveSearch);
        }

        [Fact]
        public void LicencesAreSavedOnlyWithinTheirCountAndCheckedForTheirPeriod()
        {
            string message;
            var dcs = new Dictionary<string, bool> { { "dc1.lic.local", true }, { "dc2.lic.local", true } };
            Assert.True(client.InsertDomain("lic.local", "dc=lic,dc=local", "admin", "pw", dcs, out message), message);
            var licence = new LicenseInfo { DomainName = "lic.local", NoOfLics = 1, ValidFrom = DateTime.Today.AddDays(-1), ValidUntil = DateTime.Today.AddDays(60) };
            var licences = new Licenses();
            licences.RegdLicenses.Add(licence);
            string file = Path.Combine(host.Folder, LogonCommonVariables.LicensesXmlFileName);
            try
            {
                // One licence does not cover a domain with two controllers, so nothing is written.
                Assert.False(client.SaveLicence("lic.local", licences.GetXmlFromInstance().ToString(), out message));
                Assert.False(File.Exists(file));
                licence.NoOfLics = 2;
                Assert.True(client.SaveLicence("lic.local", licences.GetXmlFromInstance().ToString(), out message), message);

                LicenseInfo registered = Licenses.GetLicensesFromXml(XElement.Parse(client.GetLicenseInfo(out message))).RegdLicenses.Single();
                Assert.Equal(2, registered.NoOfLics);
                // The service fills in the status when it reports the licence.
                Assert.NotEqual(string.Empty, registered.LicStatus);

                // A licence that ended two days ago is out of period, even though it was saved
                // while valid.
                licence.ValidUntil = DateTime.Today.AddDays(-2);
                Assert.Equal(LicStatus.OutOfPeriod, client.IsValidLicense(licence.ConvertClassObjToLicKeyXml().ToString(), out message));
            }
            finally
            {
                File.Delete(file);
                client.DeleteDomain("lic.local", true, true, out message);
            }
        }
    }
}
