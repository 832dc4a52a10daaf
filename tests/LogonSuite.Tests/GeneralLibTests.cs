using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using GeneralLib;
using GeneralLib.Export;
using GeneralLib.FileUtil;
using GeneralLib.PasswordUtil;
using GeneralLib.SchedulerUtil;
using Xunit;

namespace LogonSuite.Tests
{
    public class GeneralLibTests
    {
        [Fact]
        public void PasswordIsStoredEncryptedAndReadBack()
        {
            string stored = PasswordUtils.GetEncryptPasswordString("S3cret!pass");
            Assert.NotEqual("S3cret!pass", stored);
            Assert.Equal("S3cret!pass", PasswordUtils.GetDecryptedPasswordString(stored));
            Assert.Equal(string.Empty, PasswordUtils.GetDecryptedPasswordString(string.Empty));
        }

        [Fact]
        public void SchedulesGiveTheirNextRun()
        {
            DateTime tomorrow = DateTime.Today.AddDays(1);
            ScheduleStatus status;
            DateTime next;

            double ms = new OnceSchedule(tomorrow, 30, 10).GetNextRun(out next, out status);
            Assert.Equal(tomorrow.AddHours(10).AddMinutes(30), next);
            Assert.Equal(ScheduleStatus.Active, status);
            Assert.True(ms > 0);

            new DailySchedule(2, 0, 0, DateTime.Today, DateTime.Today.AddYears(1)).GetNextRun(out next, out status);
            Assert.Equal(DateTime.Today.AddDays(2), next);
            Assert.Equal(ScheduleStatus.Active, status);

            DateTime inTwoDays = DateTime.Today.AddDays(2);
            int dayBit = 1 << (int)inTwoDays.DayOfWeek;
            new WeeklySchedule(1, dayBit, 9, 15, DateTime.Today, DateTime.Today.AddYears(1)).GetNextRun(out next, out status);
            Assert.Equal(inTwoDays.AddHours(9).AddMinutes(15), next);

            new MonthlySchedule(4095, new List<int> { 1 }, 0, 0, DateTime.Today, DateTime.Today.AddYears(2)).GetNextRun(out next, out status);
            Assert.Equal(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1), next);
        }

        [Fact]
        public void PastSchedulesExpire()
        {
            ScheduleStatus status;
            DateTime next;
            Assert.Equal(-1, new OnceSchedule(DateTime.Today.AddDays(-1), 0, 8).GetNextRun(out next, out status));
            Assert.Equal(ScheduleStatus.Expired, status);
            Assert.Equal(DateTime.MinValue, next);

            new DailySchedule(1, 0, 8, DateTime.Today.AddDays(-10), DateTime.Today.AddDays(-1)).GetNextRun(out next, out status);
            Assert.Equal(ScheduleStatus.Expired, status);

            new MonthlySchedule(4095, new List<int> { 1 }, 0, 0, DateTime.Today.AddYears(-1), DateTime.Today.AddDays(-1)).GetNextRun(out next, out status);
            Assert.Equal(ScheduleStatus.Expired, status);
        }

        [Fact]
        public void SavedSchedulesLoadAsSavedAndCanBeRemoved()
        {
            ScheduleUtil.ScheduleDirName = "Test";
            string domain = "sched-" + Guid.NewGuid().ToString("N");
            DateTime start = new DateTime(2026, 1, 5, 0, 0, 0), end = new DateTime(2030, 1, 1);
            var instances = new Dictionary<ScheduleType, ScheduleBase>
            {
                { ScheduleType.Once, new OnceSchedule(new DateTime(2031, 3, 4), 45, 6) },
                { ScheduleType.Daily, new DailySchedule(3, 5, 22, start, end) },
                { ScheduleType.Weekly, new WeeklySchedule(2, 2 | 32, 7, 40, start, end) },
                { ScheduleType.Monthly, new MonthlySchedule(1 | 64, 2 | 16, 8, 11, 20, start, end) },
            };
            try
            {
                foreach (var pair in instances)
                {
                    var scheduler = new BELLARIAScheduler { ScheduleName = pair.Key.ToString(), ScheduleId = pair.Key.ToString(), ScheType = pair.Key,
                        TargetDomain = domain, TargetStr = "<Target />", ScheInstance = pair.Value };
                    Assert.True(ScheduleUtil.SaveSchedule(scheduler));
                }
                var loaded = ScheduleUtil.GetAllSchedules(domain);
                Assert.Equal(4, loaded.Count);
                foreach (BELLARIAScheduler scheduler in loaded)
                    Assert.Equal(instances[scheduler.ScheType].GetStringFromInstance(), scheduler.ScheInstance.GetStringFromInstance());

                Assert.True(ScheduleUtil.RemoveSchedule("Weekly", domain));
                Assert.Equal(3, ScheduleUtil.GetAllSchedules(domain).Count);
            }
            finally
            {
                Directory.Delete(Path.Combine(ScheduleUtil.GetExeDir, Utilities.TemplateScheduleFolderName, domain), true);
            }
        }

        [Fact]
        public void ZipIsExtracted()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string a = Path.Combine(dir, "a.txt"), b = Path.Combine(dir, "b.xml");
                File.WriteAllText(a, "first file");
                File.WriteAllText(b, "<second />");
                string zip = Path.Combine(dir, "setup.zip"), message;
                CompressUtil.CreateZip(zip, new[] { a, b }, out message);
                Assert.Equal(string.Empty, message);

                CompressUtil.ExtractZip(zip, Path.Combine(dir, "setup"));
                Assert.Equal("first file", File.ReadAllText(Path.Combine(dir, "setup", "a.txt")));
                Assert.Equal("<second />", File.ReadAllText(Path.Combine(dir, "setup", "b.xml")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void DataTableIsExportedToCsvAndHtml()
        {
            var table = new DataTable("Logons");
            table.Columns.Add("User Name");
            table.Columns.Add("Computer");
            table.Rows.Add("alice", "WS01");
            table.Rows.Add("bob, jr", "WS<2>");
            string csv = Path.GetTempFileName(), html = Path.GetTempFileName();
            try
            {
                CSVUtil.CreateCsvFile(csv, table);
                DataTable read = CSVUtil.GetDatatableFromCSV(csv);
                Assert.Equal(new[] { "User Name", "Computer" }, new[] { read.Columns[0].ColumnName, read.Columns[1].ColumnName });
                Assert.Equal(2, read.Rows.Count);
                Assert.Equal("bob, jr", read.Rows[1][0]);

                HTMLUtil.CreateHTMLFile(html, "Logon <Report>", BELLARIAThemes.Blue, table);
                string page = File.ReadAllText(html);
                Assert.Contains("<title>Logon &lt;Report&gt;</title>", page);
                Assert.Contains("#4BACC6", page);
                Assert.Contains("<th>User Name</th>", page);
                Assert.Contains("<td>WS&lt;2&gt;</td>", page);
            }
            finally
            {
                File.Delete(csv);
                File.Delete(html);
            }
        }

        [Fact]
        public void MailServerSettingsRoundTripThroughXml()
        {
            var config = new MailServerConfiguration { HostName = "smtp.local", Port = 2525, TimeOut = 30, SenderId = "reports@corp.local",
                LoginMailId = "reporter", LoginPassword = "p@ss", EnableSSL = true };
            string xml = config.ConvertInstanceToXml();
            Assert.DoesNotContain("p@ss", xml);

            MailServerConfiguration read = MailServerConfiguration.ConvertXmlToInstance(xml);
            Assert.Equal(new object[] { "smtp.local", 2525, 30, "reports@corp.local", "reporter", "p@ss", true },
                new object[] { read.HostName, read.Port, read.TimeOut, read.SenderId, read.LoginMailId, read.LoginPassword, read.EnableSSL });
        }
    }
}
