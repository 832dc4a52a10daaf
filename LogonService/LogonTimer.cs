/*
 * Polls each enabled domain controller on a timer and hands it to an event-log reader chosen by
 * the controller's OS version. Running timers are kept in the shared static readingDcs map, keyed
 * by domain and then controller. StartLogReading creates timers for every domain in one pass, and
 * StartTimer and StopTimer rebuild or tear down one domain. Each timer's Tag holds its domain and
 * controller, so the single timer_Elapsed handler knows which controller to read.
 */
using GeneralLib.SchedulerUtil;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Timers;
namespace LogonService
{
    public class LogonTimer
    {
        /// <summary>
        /// Outer key is the domain name, inner key the controller name, and the value is the timer
        /// polling that controller.
        /// </summary>
        public static Dictionary<string, Dictionary<string, BELLARIATimer>> readingDcs;
        /// <summary>
        /// Timer period given to each new timer and re-applied on every tick. The static
        /// constructor sets it to 600000, and StartLogReading replaces it with the settings-file
        /// value when that loads.
        /// </summary>
        public static int interval;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StartLogReading()
        {
            // If Load returns null, interval keeps its current value.
            LogonCommonLibrary.TimerSettings stat = LogonCommonLibrary.TimerSettings.Load(System.IO.Path.Combine(LogonCommonLibrary.LogonCommonVariables.GetConfigDirectory, LogonCommonLibrary.LogonCommonVariables.TimerSettingsXmlFileName));
            if (stat != null)
            {
                interval = stat.interval;
            }
            string msg = "";
            foreach (KeyValuePair<string, Dictionary<string, bool>> current in LogonTableManager.DomainAndControllerManager.DomainAndDomainControllers(out msg))
            {
                Dictionary<string, BELLARIATimer> dictionary = new Dictionary<string, BELLARIATimer>();
                // Reusing the stored inner dictionary keeps timers for controllers that this pass
                // does not recreate.
                if (readingDcs.Keys.Contains<string>(current.Key))
                {
                    dictionary = readingDcs[current.Key];
                }
                foreach (KeyValuePair<string, bool> controller in current.Value)
                {
                    if (!controller.Value)
                    {
                        continue;
                    }
                    // Any existing timer for the controller is closed, disposed and removed, and
                    // its record status set to false, before the replacement is created. This
                    // leaves one timer per controller in the map.
                    if (dictionary.ContainsKey(controller.Key))
                    {
                        dictionary[controller.Key].Close();
                        dictionary[controller.Key].Enabled = false;
                        dictionary[controller.Key].Dispose();
                        dictionary.Remove(controller.Key);
                        LogonTableManager.RecordManager.UpdateRecordStatus(false, current.Key, controller.Key);
                    }
                    BELLARIATimer asntimer = new BELLARIATimer(interval);
                    asntimer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
                    // Index 0 is the domain and index 1 the controller; timer_Elapsed reads them
                    // by these positions.
                    string[] tag = new string[] { current.Key, controller.Key };
                    asntimer.Tag = tag;
                    asntimer.Start();
                    dictionary[controller.Key] = asntimer;
                }
                readingDcs[current.Key] = dictionary;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            string[] source = (sender as BELLARIATimer).Tag as string[];
            string str2 = "";
            LogonCommonLibrary.LicStatus status = ServiceHelper.CheckDomainLicense(source[0], out str2);
            (sender as BELLARIATimer).Interval = interval;
            // Only Success or Trial proceed. Any other status reads nothing this tick, but the
            // timer keeps running.
            if ((LogonCommonLibrary.LicStatus.Success != status) && (LogonCommonLibrary.LicStatus.Trial != status))
            {
                return;
            }
            string reg = "";
            string val = ADLibrary.ADCommonMethods.GetOsVersion(LogonTableManager.DomainAndControllerManager.GetScopeManagement(source[0], out reg), source[1], out reg);
            // Versions starting "6." or "10" use the 2008 reader and "5." the 2003 reader.
            // Anything else, for example "4.0", reads nothing.
            if (val.StartsWith("6.") || val.StartsWith("10"))
            {
                EventLogsReader.LogonoffReader reader = new EventLogsReader.LogonoffReader();
                reader.InsertLogOnData2008(source[0], source[1]);
                return;
            }
            if (val.StartsWith("5."))
            {
                EventLogsReader.LogonoffReader reader2 = new EventLogsReader.LogonoffReader();
                reader2.InsertLogOnData2003(source[0], source[1]);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StopTimer(string domainName, out string message)
        {
            message = "";
            try
            {
                if (readingDcs.ContainsKey(domainName))
                {
                    Dictionary<string, BELLARIATimer> dictionary = readingDcs[domainName];
                    // Keys are copied into a list first, because removing entries while
                    // enumerating the live Keys collection throws.
                    List<string> list = readingDcs[domainName].Keys.ToList<string>();
                    foreach (string item in list)
                    {
                        dictionary[item].Close();
                        dictionary[item].Enabled = false;
                        dictionary[item].Dispose();
                        dictionary.Remove(item);
                        LogonTableManager.RecordManager.UpdateRecordStatus(false, domainName, item);
                    }
                    readingDcs.Remove(domainName);
                }
            }
            catch (Exception exception)
            {
                // An exception ends the loop partway, so some timers may already be removed while
                // the domain entry remains.
                message = exception.Message;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StartTimer(string domainName, out string message)
        {
            message = "";
            try
            {
                // Clears existing timers for the domain first. Its message is then overwritten by
                // GetDCListToDomain's out parameter, so a StopTimer error is not returned.
                StopTimer(domainName, out message);
                Dictionary<string, BELLARIATimer> dictionary = new Dictionary<string, BELLARIATimer>();
                foreach (KeyValuePair<string, bool> item in LogonTableManager.DomainAndControllerManager.GetDCListToDomain(domainName, out message))
                {
                    if (!item.Value)
                    {
                        continue;
                    }
                    BELLARIATimer value = new BELLARIATimer(interval);
                    value.Elapsed += new ElapsedEventHandler(timer_Elapsed);
                    string[] source = new string[] { domainName, item.Key };
                    value.Tag = source;
                    value.Start();
                    dictionary[item.Key] = value;
                }
                // The new dictionary replaces the domain's entry and holds timers only for enabled
                // controllers.
                readingDcs[domainName] = dictionary;
            }
            catch (Exception exception)
            {
                message = exception.Message;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static LogonTimer()
        {
            readingDcs = new Dictionary<string, Dictionary<string, BELLARIATimer>>();
            // 0x927c0 is 600000.
            interval = 0x927c0;
        }
    }
}
