using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GeneralLib;
using GeneralLib.PasswordUtil;
using LogonCommonLibrary;
using Xunit;

namespace LogonSuite.Tests
{
    public class LogonCommonLibraryTests
    {
        [Fact]
        public void MailContentSettingsSaveThenLoadGiveTheSameValues()
        {
            string domain = "mcs-" + Guid.NewGuid().ToString("N");
            // The domain's config folder is created here and removed in finally, so nothing from
            // this run remains.
            string folder = LogonCommonVariables.GetDomainConfigFolder(domain);
            Directory.CreateDirectory(folder);
            try
            {
                var settings = new MailContentSettings { CaseSensitiveSearch = true, ExportOption = ExportOptions.Csv, DefMacroValue = "n/a" };
                settings.MailContents.Add(new MailContentPars { Subject = "Logon report", Content = "See the attachment" });
                settings.AdminIdForFailedNotify.AddRange(new[] { "admin1", "admin2" });
                settings.ExportParameter.FooterText = "Corp footer";
                settings.ExportParameter.Theme = "Green";
                settings.ExportParameter.needLogo = false;
                settings.ExportParameter.PageSize = "A4";

                string message;
                Assert.True(settings.Save(domain, out message), message);
                MailContentSettings saved = MailContentSettings.Load(false, domain);
                // The saved file and the in-memory XML string are two separate routes, and both
                // must give the same values.
                MailContentSettings sent = MailContentSettings.GetObjectFromXmlString(settings.GetXmlStringFromObject(), out message);

                foreach (MailContentSettings read in new[] { saved, sent })
                {
                    Assert.True(read.CaseSensitiveSearch);
                    Assert.Equal(ExportOptions.Csv, read.ExportOption);
                    Assert.Equal("n/a", read.DefMacroValue);
                    Assert.Equal(new[] { "admin1", "admin2" }, read.AdminIdForFailedNotify);
                    Assert.Equal("Logon report", read.MailContents.Single().Subject);
                    Assert.Equal("See the attachment", read.MailContents.Single().Content);
                    // needPageNumber is never set above, so true is its default, carried through
                    // both routes.
                    Assert.Equal(new object[] { "Corp footer", "Green", false, true, "A4" },
                        new object[] { read.ExportParameter.FooterText, read.ExportParameter.Theme, read.ExportParameter.needLogo,
                            read.ExportParameter.needPageNumber, read.ExportParameter.PageSize });
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ServiceSettingSaveThenLoad()
        {
            string path = Path.GetTempFileName();
            try
            {
                new ServiceSetting { TcpPort = 9123, Host = "localhost", StartUpApp = "ADAuditReports.exe" }.Save(path);
                ServiceSetting read = ServiceSetting.Load(path);
                Assert.Equal(new object[] { 9123, "localhost", "ADAuditReports.exe" }, new object[] { read.TcpPort, read.Host, read.StartUpApp });
            }
            finally
            {
                File.Delete(path);
            }
            // Once the file is gone, Load gives null instead of throwing.
            Assert.Null(ServiceSetting.Load(path));
        }

        [Fact]
        public void DatabaseSettingsRoundTripThroughXml()
        {
            var db = new DBManagement { DatabaseName = "LogonDB", SqlInstance = @"SRV\SQLEXPRESS", Edition = "SQL Server", Size = "12 MB", IsLocal = true };
            DBManagement read = DBManagement.GetInstanceFromXmlString(db.GetXmlStringFromInstance());
            Assert.Equal(new object[] { "LogonDB", @"SRV\SQLEXPRESS", "SQL Server", "12 MB", true },
                new object[] { read.DatabaseName, read.SqlInstance, read.Edition, read.Size, read.IsLocal });
            // Empty XML gives an instance with an empty DatabaseName, not null.
            Assert.Equal(string.Empty, DBManagement.GetInstanceFromXmlString(string.Empty).DatabaseName);
        }

        [Fact]
        public void LicenceKeysAndLicenceFilesRoundTrip()
        {
            var info = new LicenseInfo { DomainName = "corp.local", NoOfLics = 4, ValidFrom = new DateTime(2026, 1, 1), ValidUntil = new DateTime(2027, 1, 1) };
            // LicKey holds the encrypted key XML built from the other fields.
            info.LicKey = PasswordUtils.GetEncryptPasswordString(info.ConvertClassObjToLicKeyXml().ToString());

            // The licence string carries every field plus the key.
            LicenseInfo fromKey = LicenseInfo.ConvertLicKeyStrToClass(info.ConvertLicStrToXml().ToString());
            Assert.Equal(new object[] { "corp.local", 4, new DateTime(2026, 1, 1), new DateTime(2027, 1, 1), info.LicKey },
                new object[] { fromKey.DomainName, fromKey.NoOfLics, fromKey.ValidFrom, fromKey.ValidUntil, fromKey.LicKey });

            var licenses = new Licenses();
            licenses.RegdLicenses.Add(fromKey);
            XElement file = licenses.GetXmlFromInstance();
            Assert.True(Licenses.IsValidXml(file));
            // A single licence's XML is not a valid licences file.
            Assert.False(Licenses.IsValidXml(info.ConvertLicStrToXml()));
            LicenseInfo read = Licenses.GetLicensesFromXml(file).RegdLicenses.Single();
            Assert.Equal(new object[] { "corp.local", 4, info.LicKey }, new object[] { read.DomainName, read.NoOfLics, read.LicKey });
        }

        [Fact]
        public void SettingsFilesAreSavedAndLoadedUnderConfigDir()
        {
            // A fresh test folder may not have a config directory yet.
            Directory.CreateDirectory(LogonCommonVariables.GetConfigDirectory);
            string file = "test-" + Guid.NewGuid().ToString("N") + ".xml";
            try
            {
                Assert.True(LogonCommonMethods.SaveSettings("<Settings><Port>8880</Port></Settings>", file));
                Assert.Equal("8880", XElement.Parse(LogonCommonMethods.LoadSettings(file)).Element("Port").Value);
                // Text that is not XML is refused rather than written.
                Assert.False(LogonCommonMethods.SaveSettings("not xml", file));
                // A missing settings file reads as an empty string.
                Assert.Equal(string.Empty, LogonCommonMethods.LoadSettings("missing-" + file));
            }
            finally
            {
                File.Delete(Path.Combine(LogonCommonVariables.GetConfigDirectory, file));
            }
        }

        [Fact]
        public void ReportListHoldsTheEightReports()
        {
            var reports = LogonCommonVariables.GetReportItem;
            // Two report types with four filters each give the eight reports.
            Assert.Equal(new[] { ReportType.Logon, ReportType.LogonFailure }, reports.Keys.Select(k => k.Key).ToArray());
            foreach (var filters in reports.Values)
                Assert.Equal(new[] { ReportFilter.All, ReportFilter.User, ReportFilter.DomainController, ReportFilter.Workstation }, filters.Keys.ToArray());
        }
    }
}
