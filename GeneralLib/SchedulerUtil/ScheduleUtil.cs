using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.IO;
using System.Management;
using System.Reflection;
using System.Threading;
using System.Timers;
using System.Xml.Linq;
using Microsoft.Web.Administration;
using Timer = System.Timers.Timer;

namespace GeneralLib.SchedulerUtil
{
    /// <summary>
    /// Keeps one timer per schedule in triggers and stores each schedule as an XML file named after
    /// ScheduleName in the folder from GetScheduleFolder.
    /// </summary>
    public class ScheduleUtil
    {
        /// <summary>
        /// AppFolder attribute value in IIS.
        /// </summary>
        public static string ScheduleDirName;
        /// <summary>
        /// The folder in which reside the local deployment manager app.
        /// </summary>
        private static string exeDir = string.Empty;

        /// <summary>
        /// Keyed by ScheduleId, not by name; StartSchedule replaces an existing entry and
        /// RemoveSchedule disposes and drops it.
        /// </summary>
        public static Dictionary<string, BELLARIATimer> triggers = new Dictionary<string, BELLARIATimer>();

        /// <summary>
        /// Returns the schedule folder.
        /// </summary>
        /// <param name="targetDomain">The target domain will produce different value when querying IIS.</param>
        /// <returns>The schedule folder.</returns>
        public static string GetScheduleFolder(string targetDomain)
        {
            // ScheduleDirName must be set first, because Path.Combine throws on null. Example: exe
            // dir C:\App, domain "corp", ScheduleDirName "site" gives C:\App\Schedules\corp\site.
            var schePath = Path.Combine(Path.Combine(Path.Combine(GetExeDir, Utilities.TemplateScheduleFolderName), targetDomain), ScheduleDirName);
            // The folder is created as a side effect, so every caller, GetAllSchedules included,
            // gets a folder that exists.
            if (!Directory.Exists(schePath))
                Directory.CreateDirectory(schePath);
            return schePath;
        }

        /// <summary>
        /// The current folder in which reside the local deployment manager app.
        /// </summary>
        public static string GetExeDir
        {
            get
            {
                // Resolved once from the executing assembly's location and then cached.
                if (string.IsNullOrEmpty(exeDir))
                {
                    exeDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                }
                return exeDir;
            }
        }

        /// <summary>
        /// Starts a schedule.
        /// </summary>
        /// <param name="scheduler">The scheduler instance.</param>
        /// <returns>a boolean value indicating if the schedule has started successfully.</returns>
        public static bool StartSchedule(BELLARIAScheduler scheduler)
        {
            double interval;
            BELLARIATimer trigger;
            TimeSpan maxInterval;
            var success = false;
            //The time span until the next run may exceed Int32.MaxValue milliseconds
            // so we limit it to 14 days and we check in timer_Elapsed
            // if the current date is as planned then we perform job otherwise we just recalculate the timer
            try
            {
                // A disabled schedule returns false with no timer touched and nothing saved.
                if (scheduler.Status != ScheduleStatus.Disabled)
                {
                    // The old timer is closed and removed first, so restarting a schedule never
                    // leaves two timers firing for one id.
                    if (triggers.ContainsKey(scheduler.ScheduleId))
                    {
                        triggers[scheduler.ScheduleId].Close();
                        triggers[scheduler.ScheduleId].Enabled = false;
                        triggers[scheduler.ScheduleId].Dispose();
                        triggers.Remove(scheduler.ScheduleId);
                    }
                    // GetNextRun writes NextRun and Status straight into the scheduler and returns
                    // the wait in milliseconds.
                    interval = scheduler.ScheInstance.GetNextRun(out scheduler.NextRun, out scheduler.Status);
                    // default(ScheduleStatus) is Active. A timer is made only for an active
                    // schedule with a future run; an expired one is still saved below with its new
                    // status.
                    if (scheduler.Status == default(ScheduleStatus) && interval > 0)
                    {
                        // A timer interval must fit in Int32 milliseconds, about 24.8 days. Longer
                        // waits are cut to 14 days (1,209,600,000 ms), and timer_Elapsed then
                        // finds the date does not match and only recomputes.
                        if (interval >= Int32.MaxValue)
                        {
                            maxInterval = new TimeSpan(14, 0, 0, 0);
                            interval = maxInterval.TotalMilliseconds;
                        }
                        trigger = new BELLARIATimer(interval);
                        trigger.Elapsed += timer_Elapsed;
                        trigger.Enabled = true;
                        // AutoReset stays on, but timer_Elapsed disables the timer on entry and
                        // re-arms it with a fresh interval.
                        trigger.AutoReset = true;
                        // Tag is how timer_Elapsed gets back to the scheduler.
                        trigger.Tag = scheduler;
                        triggers.Add(scheduler.ScheduleId, trigger);
                    }
                    // Saved even when no timer was made, so the file holds the newly computed
                    // NextRun and Status.
                    SaveSchedule(scheduler);
                    success = true;
                }
            }
            catch { }
            return success;
        }
        /// <summary>
        /// Timer elapsed handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            var trigger = sender as BELLARIATimer;
            var scheduler = trigger.Tag as BELLARIAScheduler;
            var interval = 0.0;

            // Disabled before anything else so no further tick can fire while the next interval is
            // being worked out.
            trigger.Enabled = false;
            // Only the date is compared. A tick from the 14-day cap that lands on a day other than
            // NextRun's just recomputes and re-arms. Example: a run 30 days away gets a tick at
            // day 14 that starts no job.
            if (scheduler.NextRun.Date == DateTime.Today)
            {
                // The next run is computed before the job thread starts, so NextRun already points
                // at the following occurrence while the job runs.
                interval = scheduler.ScheInstance.GetNextRun(out scheduler.NextRun, out scheduler.Status);
                //start the app which is a console app in background.
                var x = new Thread(BELLARIAScheduler.DelTarget);
                x.Start(scheduler);
                // Overrides whatever status GetNextRun returned, so the file saved below records
                // Running.
                scheduler.Status = ScheduleStatus.Running;
            }
            else
            {
                interval = scheduler.ScheInstance.GetNextRun(out scheduler.NextRun, out scheduler.Status);
            }
            // With no future run the timer stays disabled but its entry stays in triggers until
            // RemoveSchedule or StartSchedule replaces it.
            if (interval > 0)
            {
                //Limit the long interval
                if (interval >= Int32.MaxValue)
                {
                    var maxInterval = new TimeSpan(14, 0, 0, 0);
                    interval = maxInterval.TotalMilliseconds;
                }
                trigger.Interval = interval;
                trigger.Enabled = true;
            }
            else
            {
                trigger.Enabled = false;
            }
            SaveSchedule(scheduler);
        }

        /// <summary>
        /// Saves and perform a schedule
        /// </summary>
        /// <param name="scheduler">The scheduler contains all info about this schedule.</param>
        /// <returns>boolean value indicating whether the schedule has saved and started successfully</returns>
        public static bool SaveAndStartSchedule(BELLARIAScheduler scheduler)
        {
            // The returned value reflects only this first save. StartSchedule saves again after it
            // has computed NextRun and Status.
            var saved = SaveSchedule(scheduler);
            StartSchedule(scheduler);
            return saved;
        }

        /// <summary>
        /// Saves a schedule
        /// </summary>
        /// <param name="scheduler">The scheduler contains all info about this schedule.</param>
        /// <returns>boolean value indicating whether the schedule has saved successfully</returns>
        public static bool SaveSchedule(BELLARIAScheduler scheduler)
        {
            try
            {
                var folder = GetScheduleFolder(scheduler.TargetDomain);
                var path = Path.Combine(folder, scheduler.ScheduleName + ".xml");
                var elt = XElement.Parse(scheduler.GetStringFromInstance());
                elt.Save(path);
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// The schedule internal function which actually saves a schedule
        /// </summary>
        /// <param name="scheElt">The scheduler string represents the scheduler.</param>
        /// <returns>boolean value indicating whether the schedule has saved successfully</returns>
        public static bool SaveSchedule(string scheElt)
        {
            try
            {
                // The string must parse both as a scheduler and as XML. The file name comes from
                // ScheduleName, and any failure returns false.
                var scheduler = BELLARIAScheduler.GetSchedulerFromString(scheElt);
                var folder = GetScheduleFolder(scheduler.TargetDomain);
                var path = Path.Combine(folder, scheduler.ScheduleName + ".xml");
                var elt = XElement.Parse(scheElt);
                elt.Save(path);
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Saves a schedule.
        /// </summary>
        /// <param name="scheId">Old schedule Id(used when schedule modified).</param>
        /// <param name="scheElt">The scheduler string represents the scheduler.</param>
        /// <returns>boolean value indicating whether the schedule has saved successfully</returns>
        public static bool SaveSchedule(string scheId, string scheElt)
        {

            try
            {
                var scheduler = BELLARIAScheduler.GetSchedulerFromString(scheElt);
                var folder = GetScheduleFolder(scheduler.TargetDomain);
                var path = Path.Combine(folder, scheduler.ScheduleName + ".xml");
                var elt = XElement.Parse(scheElt);
                elt.Save(path);
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Starts many schedules.
        /// </summary>
        /// <param name="schedulers"></param>
        public static void StartMultipleSchedules(List<BELLARIAScheduler> schedulers)
        {
            foreach (var scheduler in schedulers)
            {
                StartSchedule(scheduler);
            }
        }
        /// <summary>
        /// Enables or disables a schedule.
        /// </summary>
        /// <param name="scheduleId"></param>
        /// <param name="enable"></param>
        public static void EnableDisableSchedule(string scheduleId, bool enable)
        {
            // Only the running timer is toggled. An unknown id is ignored and nothing is written
            // to the file.
            if (triggers.ContainsKey(scheduleId))
            {
                triggers[scheduleId].Enabled = enable;
            }
        }

        /// <summary>
        /// Removes a schedule.
        /// </summary>
        /// <param name="scheduleName"></param>
        /// <param name="targetDomain"></param>
        /// <returns></returns>
        public static bool RemoveSchedule(string scheduleName, string targetDomain)
        {
            var success = false;
            var schFile = Path.Combine(GetScheduleFolder(targetDomain), scheduleName + ".xml");
            // A missing file returns false and leaves any timer running.
            if (!File.Exists(schFile)) return success;
            // The file is read before it is deleted, because the timer key is the ScheduleId
            // stored inside it, not the schedule name.
            var sch = BELLARIAScheduler.GetSchedulerFromString(XElement.Load(schFile).ToString());
            File.Delete(schFile);
            if (triggers.ContainsKey(sch.ScheduleId))
            {
                triggers[sch.ScheduleId].Close();
                triggers[sch.ScheduleId].Enabled = false;
                triggers[sch.ScheduleId].Dispose();
                triggers.Remove(sch.ScheduleId);
            }
            success = true;
            return success;
        }

        /// <summary>
        /// Returns all schedules by target domain.
        /// </summary>
        /// <param name="targetDomain"></param>
        /// <returns></returns>
        public static List<BELLARIAScheduler> GetAllSchedules(string targetDomain)
        {
            var sches = new List<BELLARIAScheduler>();
            var folder = GetScheduleFolder(targetDomain);
            if (!Directory.Exists(folder))return sches;
            // Files that fail to load or parse are skipped without notice.
            var files = Directory.GetFiles(folder, "*.xml");
            Array.ForEach(files, file =>
                                 {
                                     try
                                     {
                                         var elt = XElement.Load(file);
                                         var sch = BELLARIAScheduler.GetSchedulerFromString(elt.ToString());
                                         sches.Add(sch);
                                     }
                                     catch
                                     {
                                     }
                                 });
            return sches;
        }

        /// <summary>
        /// Example: code 10 = Monday (2) + Wednesday (8) gives ["Monday", "Wednesday"]. Bits
        /// outside the WeekDay values are ignored.
        /// </summary>
        public static List<string> GetDaysFromCode(int code)
        {
            var daysInts = new List<string>();
            foreach (WeekDay day in Enum.GetValues(typeof(WeekDay)))
            {
                if ((code & (int)day) != 0)
                    daysInts.Add(day.ToString());
            }
            return daysInts;
        }
        /// <summary>
        /// Values are added, not ORed, so a repeated name doubles its bit: ["Monday", "Monday"]
        /// gives 4, which reads back as Tuesday. An unknown name makes Enum.Parse throw.
        /// </summary>
        public static int GetDaysCodeFromDays(List<string> days)
        {
            var daysCode = 0;
            foreach (var iday in days)
            {
                var day = (WeekDay)Enum.Parse(typeof(WeekDay), iday.Trim());
                daysCode += ((int)day);
            }
            return daysCode;
        }

        /// <summary>
        /// Example: code 17 = First (1) + Last (16) gives ["First", "Last"].
        /// </summary>
        public static List<string> GetWeeksFromCode(int code)
        {
            var weeksInts = new List<string>();

            foreach (MonthlyWeeks iKey in Enum.GetValues(typeof(MonthlyWeeks)))
            {
                if ((code & (int)iKey) != 0)
                    weeksInts.Add(iKey.ToString());
            }
            return weeksInts;
        }

        /// <summary>
        /// As for days, names are trimmed, repeated names add twice and unknown names make
        /// Enum.Parse throw.
        /// </summary>
        public static int GetWeeksCodeFromWeeks(List<string> weeks)
        {
            var weeksCode = 0;
            foreach (var iWeek in weeks)
            {
                var iKey = (MonthlyWeeks)Enum.Parse(typeof(MonthlyWeeks), iWeek.Trim());
                weeksCode += (int)iKey;
            }
            return weeksCode;
        }

        /// <summary>
        /// Example: code 5 = January (1) + March (4) gives ["January", "March"]. All twelve months
        /// give 4095.
        /// </summary>
        public static List<string> GetMonthsFromCode(int code)
        {
            var mounthsIInts = new List<string>();
            foreach (MonthsOfYear month in Enum.GetValues(typeof(MonthsOfYear)))
            {
                if ((code & (int)month) != 0)
                    mounthsIInts.Add(month.ToString());
            }
            return mounthsIInts;
        }

        /// <summary>
        /// Same rules as GetDaysCodeFromDays: trimmed names, additive, unknown names throw.
        /// </summary>
        public static int GetMonthsCodeFromMonths(List<string> months)
        {
            var monthsCode = 0;
            foreach (var imonth in months)
            {
                var month = (MonthsOfYear)Enum.Parse(typeof(MonthsOfYear), imonth.Trim());
                monthsCode += ((int)month);
            }
            return monthsCode;
        }


    }
}
