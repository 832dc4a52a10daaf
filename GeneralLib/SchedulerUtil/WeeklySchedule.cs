/*
 * Works out when a weekly schedule fires next and converts it to and from an XML element.
 * GetNextRun decodes DaysCode into weekday flags and anchors each chosen day to the Sunday-started
 * week of StartTime. It then steps each day forward in RunEveryNWeeks-week strides past the
 * current time and keeps the soonest result. GetStringFromInstance writes every setting as an
 * attribute, and GetInstanceFromString reads them back, filling in defaults for any missing
 * attribute.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Globalization;
using GeneralLib.Maths;

namespace GeneralLib.SchedulerUtil
{
    public partial class WeeklySchedule : ScheduleBase
    {
        /// <summary>
        /// Stride between runs in weeks, applied as 7 * RunEveryNWeeks days per step; 2 means a
        /// selected day runs every 14 days, in phase with StartTime's week.
        /// </summary>
        public int RunEveryNWeeks;
        /// <summary>
        /// Bitmask of WeekDay flag values; a day is selected when its bit is set.
        /// </summary>
        public int DaysCode;

        #region Instance Methods
        /// <summary>
        /// Returns the milliseconds until the soonest upcoming run and sets nextRun to that time;
        /// with no day selected it returns 0.0 with a default DateTime and Expired.
        /// </summary>
        override public double GetNextRun(out DateTime nextRun, out ScheduleStatus status)
        {
            double result;
            Dictionary<double, DateTime> runTimes = new Dictionary<double, DateTime>();

            var weekDays = new List<WeekDay>();
            foreach (WeekDay val in Enum.GetValues(typeof(WeekDay)))
            {
                if ((this.DaysCode & (int)val) != 0)
                {
                    weekDays.Add(val);
                }
            }
            // DayOfWeek counts Sunday as 0, so a Wednesday StartTime gives weekStart three days
            // earlier, the preceding Sunday at midnight.
            DateTime weekStart = this.StartTime.Date.AddDays(-(int)this.StartTime.DayOfWeek);
            foreach (WeekDay weekDay in weekDays)
            {
                // The day's offset from weekStart comes from MathUtil.GetRootBase2 applied to that
                // day's flag value.
                DateTime nxtRun = weekStart.AddDays((MathUtil.GetRootBase2((int)weekDay)));
                DateTime tmpTime = nxtRun.AddHours(this.RunHour);
                tmpTime = tmpTime.AddMinutes(this.RunMinute);
                // Stepping from the anchor week, not from today, keeps the N-week phase set by
                // StartTime.
                while (tmpTime <= DateTime.Now)
                {
                    tmpTime = tmpTime.AddDays(7 * RunEveryNWeeks);
                }
                double timeDiff = (tmpTime - DateTime.Now).TotalMilliseconds;
                // Keying by the time left lets the smallest key select the soonest run below.
                runTimes.Add(timeDiff, tmpTime);
            }
            if (runTimes.Count > 0)
            {
                result = runTimes.Keys.Min();
            }
            else
            {
                result = 0.0;
            }

            if (runTimes.Count > 0)
            {
                nextRun = runTimes[result];
                status = ScheduleStatus.Active;
            }
            else
            {
                nextRun = new DateTime();
                status = ScheduleStatus.Expired;
            }
            // A run found after EndTime still comes back in nextRun, but marked Expired.
            if (nextRun > this.EndTime)
            {
                status = ScheduleStatus.Expired;
            }
            return result;
        }

        public override string GetStringFromInstance()
        {

            // Dates use the invariant culture so GetInstanceFromString can parse them back the
            // same way.
            XElement outData = new XElement(ScheduleElementNames.WeeklyScheduleElement,
                new XAttribute(ScheduleElementNames.StartTimeAttribute, StartTime.ToString(CultureInfo.InvariantCulture)),
                new XAttribute(ScheduleElementNames.EndTimeAttribute, EndTime.ToString(CultureInfo.InvariantCulture)),
                new XAttribute(ScheduleElementNames.RunEveryNWeeksAttribute, this.RunEveryNWeeks),
                new XAttribute(ScheduleElementNames.DaysCodeAttribute, this.DaysCode),
                new XAttribute(ScheduleElementNames.RunMinutesAttribute, this.RunMinute),
                new XAttribute(ScheduleElementNames.RunHoursAttribute, this.RunHour)
                );
            return outData.ToString();
        }
        #endregion

        #region Static Methods

        public static WeeklySchedule GetInstanceFromString(string xmlStr)
        {
            XElement inputData = XElement.Parse(xmlStr);

            // Missing attributes default to DateTime.MinValue for both times, 17:30 for the run
            // time, one week and a DaysCode of 1; with EndTime at MinValue, any run GetNextRun
            // finds comes back Expired.
            DateTime startDt = DateTime.Parse(
                (inputData.Attribute(ScheduleElementNames.StartTimeAttribute)
                    ?? new XAttribute(ScheduleElementNames.StartTimeAttribute, DateTime.MinValue.ToString(CultureInfo.InvariantCulture))).Value, CultureInfo.InvariantCulture);
            DateTime endTime = DateTime.Parse(
                (inputData.Attribute(ScheduleElementNames.EndTimeAttribute)
                    ?? new XAttribute(ScheduleElementNames.EndTimeAttribute, DateTime.MinValue.ToString(CultureInfo.InvariantCulture))).Value, CultureInfo.InvariantCulture);

            int runMinute = int.Parse(
                (inputData.Attribute(ScheduleElementNames.RunMinutesAttribute)
                    ?? new XAttribute(ScheduleElementNames.RunMinutesAttribute, 30)).Value);
            int runHour = int.Parse(
                (inputData.Attribute(ScheduleElementNames.RunHoursAttribute)
                    ?? new XAttribute(ScheduleElementNames.RunHoursAttribute, 17)).Value);
            int interval = int.Parse(
                            (inputData.Attribute(ScheduleElementNames.RunEveryNWeeksAttribute)
                                ?? new XAttribute(ScheduleElementNames.RunEveryNWeeksAttribute, 1)).Value);
            int daysCode = int.Parse(
                            (inputData.Attribute(ScheduleElementNames.DaysCodeAttribute)
                                 ?? new XAttribute(ScheduleElementNames.RunHoursAttribute, 1)).Value);

            return new WeeklySchedule(interval, daysCode, runHour, runMinute, startDt, endTime);
        }
        #endregion
    }
}
