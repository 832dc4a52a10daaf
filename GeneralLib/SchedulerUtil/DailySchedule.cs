/*
 * Works out when a repeating time-of-day schedule fires next and saves it to or loads it from a
 * single XML element. GetNextRun starts at today's RunHour:RunMinute and steps forward in
 * whole-day periods until it reaches a time that is not in the past. It returns the milliseconds
 * until that time and flags the schedule Expired once that time lies after EndTime.
 * GetStringFromInstance writes the schedule as attributes, and GetInstanceFromString reads them
 * back with fixed defaults.
 */
using System;
using System.Xml.Linq;

namespace GeneralLib.SchedulerUtil
{
    public partial class DailySchedule : ScheduleBase
    {
        /// <summary>
        /// Number of days between runs; zero or negative values are stepped as 1 day.
        /// </summary>
        public int RunEveryNDays;

        public override double GetNextRun(out DateTime nextRun, out ScheduleStatus status)
        {
            double ms = -1;
            status = ScheduleStatus.Active;

            DateTime next = DateTime.Today.AddHours(RunHour);
            nextRun = next.AddMinutes(RunMinute);
            // Stepping begins from today, not StartTime. For example, at 18:00 with 17:30 and
            // RunEveryNDays 2, today's 17:30 has passed, so the next run is 17:30 two days later.
            while (nextRun < DateTime.Now)
                nextRun = nextRun.AddDays(RunEveryNDays > 0 ? RunEveryNDays : 1);

            // Not negative, since the loop stops once nextRun is no longer before the moment it
            // checks.
            TimeSpan ts = nextRun - DateTime.Now;
            ms = ts.TotalMilliseconds;

            if (nextRun > EndTime)
                status = ScheduleStatus.Expired;

            return ms;
        }

        public override string GetStringFromInstance()
        {
            XElement el = new XElement("DailySchedule");
            // Dates use the invariant culture so that GetInstanceFromString can parse them back
            // with the same culture on any machine.
            el.Add(
                    new XAttribute("StartTime", StartTime.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                    new XAttribute("EndTime", EndTime.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                    new XAttribute("RunEveryNDays", RunEveryNDays),
                    new XAttribute("RunMinute", RunMinute),
                    new XAttribute("RunHour", RunHour)
                );
            return el.ToString();
        }

        public static DailySchedule GetInstanceFromString(string xmlStr)
        {
            XElement el = XElement.Parse(xmlStr);

            // A missing StartTime or EndTime becomes DateTime.MinValue, a missing RunEveryNDays
            // becomes 1, and a missing time of day becomes 17:30.
            DateTime start = DateTime.MinValue;
            DateTime end = DateTime.MinValue;
            int everyNDays = 1;
            int runMinute = 30;
            int runHour = 17;

            XAttribute attStart = el.Attribute("StartTime");
            if (attStart == null)
                attStart = new XAttribute("StartTime", DateTime.MinValue.ToString(System.Globalization.CultureInfo.InvariantCulture));
            start = DateTime.Parse(attStart.Value, System.Globalization.CultureInfo.InvariantCulture);

            XAttribute attEnd = el.Attribute("EndTime");
            if (attEnd == null)
                attEnd = new XAttribute("EndTime", DateTime.MinValue.ToString(System.Globalization.CultureInfo.InvariantCulture));
            end = DateTime.Parse(attEnd.Value, System.Globalization.CultureInfo.InvariantCulture);

            XAttribute attNDays = el.Attribute("RunEveryNDays");
            if (attNDays != null)
                everyNDays = int.Parse(attNDays.Value);

            XAttribute attMin = el.Attribute("RunMinute");
            if (attMin == null)
                attMin = new XAttribute("RunMinute", 30);
            runMinute = int.Parse(attMin.Value);

            XAttribute attHour = el.Attribute("RunHour");
            if (attHour == null)
                attHour = new XAttribute("RunHour", 17);
            runHour = int.Parse(attHour.Value);

            // The constructor takes the days, then minute, hour, start and end, in that order.
            return new DailySchedule(everyNDays, runMinute, runHour, start, end);
        }
    }
}
