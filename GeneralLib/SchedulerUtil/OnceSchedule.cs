/*
 * Works out the time of a single-run schedule and saves it to or loads it from a single XML
 * element. GetNextRun adds RunHour and RunMinute to Date. It reports Expired with -1 once that
 * moment has passed, and otherwise returns the milliseconds still to wait.
 */
using System;
using System.Xml.Linq;

namespace GeneralLib.SchedulerUtil
{
    public partial class OnceSchedule : ScheduleBase
    {
        public DateTime Date;

        public override double GetNextRun(out DateTime nextRun, out ScheduleStatus status)
        {
            double ms = -1;

            status = ScheduleStatus.Active;

            // With Date at midnight, RunHour 9 and RunMinute 15, the run is at 09:15 on that day;
            // any time part already in Date is added on as well.
            DateTime next = Date.AddHours(RunHour);
            nextRun = next.AddMinutes(RunMinute);

            if (nextRun < DateTime.Now)
            {
                // Callers get DateTime.MinValue and -1 rather than a past time, so an expired
                // schedule is never given a countdown.
                nextRun = DateTime.MinValue;
                status = ScheduleStatus.Expired;
                return ms;
            }

            TimeSpan ts = nextRun - DateTime.Now;

            ms = ts.TotalMilliseconds;

            return ms;
        }

        public override string GetStringFromInstance()
        {
            XElement el = new XElement("OnceSchedule");
            el.Add(
                    new XAttribute("StartTime", StartTime.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                    new XAttribute("EndTime", EndTime.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                    new XAttribute("Date", Date.Date.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                    new XAttribute("RunMinute", RunMinute),
                    new XAttribute("RunHour", RunHour)
                );
            return el.ToString();
        }

        public static OnceSchedule GetInstanceFromString(string xmlStr)
        {
            XElement el = XElement.Parse(xmlStr);

            // A missing Date becomes DateTime.MinValue, and a missing time of day becomes 17:30.
            DateTime sch = DateTime.MinValue;
            int runMinute = 30;
            int runHour = 17;

            XAttribute attDate = el.Attribute("Date");
            if (attDate == null)
                attDate = new XAttribute("Date", DateTime.MinValue.ToString(System.Globalization.CultureInfo.InvariantCulture));
            sch = DateTime.Parse(attDate.Value, System.Globalization.CultureInfo.InvariantCulture);

            XAttribute attMin = el.Attribute("RunMinute");
            if (attMin == null)
                attMin = new XAttribute("RunMinute", 30);
            runMinute = int.Parse(attMin.Value);

            XAttribute attHour = el.Attribute("RunHour");
            if (attHour == null)
                attHour = new XAttribute("RunHour", 17);
            runHour = int.Parse(attHour.Value);

            return new OnceSchedule(sch, runMinute, runHour);
        }
    }
}
