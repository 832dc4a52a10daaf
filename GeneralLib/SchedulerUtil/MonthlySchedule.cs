/*
 * Works out when a schedule that fires at a set hour and minute in chosen months should next run,
 * and converts the schedule to and from an XML string. The run days are either listed days of the
 * month or chosen weekdays in chosen weeks. GetNextRun turns the month bit mask into a sorted
 * month list and passes it to GetIntervalByNumber or GetIntervalByDays, depending on ScheType. The
 * ByDay path calls GetDatesInMonthFromDays to turn the weekday and week masks into actual dates
 * for one month. GetStringFromInstance and GetInstanceFromString must use the same attribute
 * names, including ScheTye.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Globalization;

using GeneralLib.Maths;

namespace GeneralLib.SchedulerUtil
{
    public partial class MonthlySchedule:ScheduleBase
    {
        /// <summary>
        /// Bit mask over MonthsOfYear, decoded into month numbers by GetNextRun.
        /// </summary>
        public int MothsCode;
        public MonthlyScheduleType ScheType;
        /// <summary>
        /// Bit mask over MonthlyWeeks, read only by the ByDay path.
        /// </summary>
        public int MonthWeeks;
        /// <summary>
        /// Days of the month used by the ByNumber path; the interval code sorts this list in place.
        /// </summary>
        public List<int> MonthDates;
        /// <summary>
        /// Bit mask over WeekDay, read only by GetDatesInMonthFromDays.
        /// </summary>
        public int WeekDaysCode;
        /// <summary>
        /// Builds a ByNumber schedule, keeping the caller's list itself rather than a copy.
        /// WeekDaysCode is left at 0 and MonthWeeks at 1.
        /// </summary>
        public MonthlySchedule(int monthsCode, List<int>dates, int hour, int minute,DateTime startTime, DateTime endTime)
        {
            MothsCode = 1;
            MonthWeeks = 1;
            MonthDates = new List<int>();
            MothsCode = monthsCode;
            MonthDates = dates;
            RunHour = hour;
            RunMinute = minute;
            ScheType = MonthlyScheduleType.ByNumber;
            StartTime = startTime;
            EndTime = endTime;
        }
        public override double GetNextRun(out DateTime nextRun, out ScheduleStatus status)
        {
            double tempMilliSeconds = 0;
            List<int> Months = new List<int>();
            // Each MonthsOfYear flag set in MothsCode adds one entry: the MathUtil.GetRootBase2
            // result plus one, which is compared with DateTime.Now.Month as a 1-based month.
            foreach (MonthsOfYear moY in Enum.GetValues(typeof(MonthsOfYear)))
            {
                if ((MothsCode & (int)moY) != 0)
                {
                    Months.Add(MathUtil.GetRootBase2((int)moY) + 1);
                }
            }
            status = ScheduleStatus.Active;
            // Both interval methods rely on this order, reading months[0] as the earliest month
            // and the last entry as the latest.
            Months.Sort();
            if (ScheType == MonthlyScheduleType.ByDay)
            {
                tempMilliSeconds = GetIntervalByDays(Months, out nextRun);
            }
            else
            {
                tempMilliSeconds = GetIntervalByNumber(Months, out nextRun);
            }
            // Only EndTime is checked here; the interval is returned even when the status becomes
            // Expired.
            if (nextRun > EndTime)
                status = ScheduleStatus.Expired;
            return tempMilliSeconds;
        }
        /// <summary>
        /// Returns the milliseconds from now to the next run. It first looks for a later date in
        /// the current month, then falls back to the earliest listed date in the next selected
        /// month, moving to next year when no selected month comes later this year.
        /// </summary>
        private double GetIntervalByNumber(List<int>months, out DateTime scheduledTime)
        {
            double tempMilliSeconds = 0;
            bool isFound = false;
            scheduledTime = DateTime.MinValue;
            MonthDates.Sort();
            bool bNextMonthThisYear = true;

            // Needs at least one month bit set, or this index throws. The flag is true when some
            // selected month still lies ahead in this year.
            int lastMonth = months[months.Count - 1];
            bNextMonthThisYear = lastMonth > DateTime.Now.Month;
            foreach (int month in months)
            {
                if (month == DateTime.Now.Month)
                {
                    // Dates are ascending, so the first date giving a positive interval is the
                    // nearest one; a date equal to today counts only while its run time is still
                    // ahead.
                    foreach (int date in MonthDates)
                    {
                        if (date == DateTime.Now.Day)
                        {
                            scheduledTime = DateTime.Today.AddHours(RunHour).AddMinutes(RunMinute);
                        }
                        else if (date > DateTime.Now.Day)
                        {
                            scheduledTime = DateTime.Today.AddHours(RunHour).AddMinutes(RunMinute).AddDays(date - DateTime.Now.Day);
                            // A date past the month's end, such as 31 in a 30-day month, rolls
                            // into the next month; resetting to today's midnight makes the
                            // interval non-positive, so that date is passed over.
                            if (month != scheduledTime.Month)
                            {
                                scheduledTime = DateTime.Today;
                            }
                        }
                        // Dates earlier than today leave scheduledTime at its previous value,
                        // which is either MinValue or a non-positive time, so the loop keeps
                        // looking.
                        tempMilliSeconds = (scheduledTime - DateTime.Now).TotalMilliseconds;
                        if (tempMilliSeconds > 0)
                        {
                            isFound = true;
                            break;
                        }
                    }
                }
                if (!isFound)
                {
                    // Starts from 1 January of this year at the run time plus the earliest listed
                    // date. Example: dates {15} gives 15 January; for month 6, adding five months
                    // gives 15 June. AddMonths clamps, so 31 January plus three months becomes 30
                    // April.
                    scheduledTime = DateTime.Today.AddDays(-(DateTime.Today.DayOfYear - 1)).AddHours(RunHour).AddMinutes(RunMinute);
                    scheduledTime = scheduledTime.AddDays(MonthDates[0] - 1);
                    if (bNextMonthThisYear)
                    {
                        if (month <= DateTime.Now.Month)
                            continue;
                        scheduledTime = scheduledTime.AddMonths(month - 1);
                        tempMilliSeconds = (scheduledTime - DateTime.Now).TotalMilliseconds;
                        break;
                    }
                    else
                    {
                        // When the current month is selected, earlier months are skipped so the
                        // current month is tried first. Example: on 20 November with months {2,11}
                        // and dates {5}, November has no later date, so the result is 5 February
                        // next year.
                        if (month < DateTime.Now.Month && months.Contains(DateTime.Now.Month))
                            continue;
                        scheduledTime = scheduledTime.AddYears(1).AddMonths(months[0] - 1);
                        tempMilliSeconds = (scheduledTime - DateTime.Now).TotalMilliseconds;
                        break;
                    }
                }
                if (isFound)
                    break;
            }
            
            return tempMilliSeconds;
        }
        /// <summary>
        /// Works like GetIntervalByNumber, but the candidate dates for each month come from
        /// GetDatesInMonthFromDays. Since those dates all fall inside that month, no month-overflow
        /// check is needed.
        /// </summary>
        private double GetIntervalByDays(List<int> months, out DateTime scheduledTime)
        {
            double tempMilliSeconds = 0;
            bool isFound = false;
            scheduledTime = DateTime.MinValue;
            MonthDates.Sort();
            bool bNextMonthThisYear = true;

            int lastMonth = months[months.Count - 1];
            bNextMonthThisYear = lastMonth > DateTime.Now.Month;

            List<int> datesInCurrentMonth = new List<int>();
            foreach (int month in months)
            {
                if (month == DateTime.Now.Month)
                {
                    foreach (int date in GetDatesInMonthFromDays(DateTime.Now.Year, DateTime.Now.Month))
                    {
                        if (date == DateTime.Now.Day)
                        {
                            scheduledTime = DateTime.Today.AddHours(RunHour).AddMinutes(RunMinute);
                        }
                        else if (date > DateTime.Now.Day)
                        {
                            scheduledTime = DateTime.Today.AddHours(RunHour).AddMinutes(RunMinute).AddDays(date - DateTime.Now.Day);
                            
                        }
                        tempMilliSeconds = (scheduledTime - DateTime.Now).TotalMilliseconds;
                        if (tempMilliSeconds > 0)
                        {
                            isFound = true;
                            break;
                        }
                    }
                }
                if (!isFound)
                {
                    scheduledTime = DateTime.Today.AddDays(-(DateTime.Today.DayOfYear - 1)).AddHours(RunHour).AddMinutes(RunMinute);
                    if (bNextMonthThisYear)
                    {
                        if (month <= DateTime.Now.Month)
                            continue;
                        scheduledTime = scheduledTime.AddMonths(month - 1);
                        // Dates are computed for the target month itself, because weekday
                        // positions differ from month to month.
                        datesInCurrentMonth = GetDatesInMonthFromDays(scheduledTime.Year, scheduledTime.Month);
                        // Moves from the 1st to the earliest matching date, for example from 1
                        // June to 3 June when the first match is the 3rd.
                        scheduledTime = scheduledTime.AddDays(datesInCurrentMonth[0] - 1);
                        tempMilliSeconds = (scheduledTime - DateTime.Now).TotalMilliseconds;
                        break;
                    }
                    else
                    {
                        if (month < DateTime.Now.Month && months.Contains(DateTime.Now.Month))
                            continue;
                        scheduledTime = scheduledTime.AddYears(1).AddMonths(months[0] - 1);

                        datesInCurrentMonth = GetDatesInMonthFromDays(scheduledTime.Year, scheduledTime.Month);
                        scheduledTime = scheduledTime.AddDays(datesInCurrentMonth[0] - 1);
                        tempMilliSeconds = (scheduledTime - DateTime.Now).TotalMilliseconds;
                        break;
                    }
                }
                if (isFound)
                    break;
            }

            return tempMilliSeconds;
        }
        /// <summary>
        /// Returns the sorted, distinct days of the given month that match a selected weekday in a
        /// selected week, using the WeekDaysCode and MonthWeeks masks.
        /// </summary>
        private List<int> GetDatesInMonthFromDays(int year, int month)
        {
            int daysInMonth = DateTime.DaysInMonth(year, month);
            WeekDay firstDay = (WeekDay)Enum.Parse(typeof(WeekDay),new DateTime(year, month, 1).DayOfWeek.ToString());
            WeekDay lastDay = (WeekDay)Enum.Parse(typeof(WeekDay),new DateTime(year, month, daysInMonth).DayOfWeek.ToString());
            List<WeekDay> weekDays = new List<WeekDay>();
            foreach(WeekDay day in Enum.GetValues(typeof(WeekDay)))
            {
                if(((int)day&WeekDaysCode)!=0)
                {
                    weekDays.Add(day);
                }
            }
            Dictionary<WeekDay, List<int>> dates = new Dictionary<WeekDay, List<int>>();
            for (int i = 1; i <= daysInMonth; i++)
            {
                // WeekDay names must match DayOfWeek names, or Enum.Parse throws. Every weekday
                // occurs at least four times in any month, so each selected weekday gets a list.
                WeekDay day=(WeekDay)Enum.Parse(typeof(WeekDay),new DateTime(year, month, i).DayOfWeek.ToString());
                if (weekDays.Contains(day))
                {
                    if (!dates.ContainsKey(day))
                    {
                        dates[day]=new List<int>();
                    }
                    dates[day].Add(i);
                }
            }
            List<int> weeks = new List<int>();
            foreach (MonthlyWeeks week in Enum.GetValues(typeof(MonthlyWeeks)))
            {
                if ((MonthWeeks & (int)week) != 0)
                {
                    // The GetRootBase2 result is used directly as a zero-based occurrence index: 0
                    // to 3 pick the first to fourth occurrence, and 4 picks the last.
                    weeks.Add(MathUtil.GetRootBase2((int)week));
                }
            }
            List<int> datesInMonth = new List<int>();
            foreach (WeekDay weekDay in weekDays)
            {
                foreach (int week in weeks)
                {
                    switch (week)
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                            {
                                // In February 2021 the Mondays are 1, 8, 15 and 22, so index 1
                                // gives 8.
                                if (dates[weekDay].Count > week)
                                    datesInMonth.Add(dates[weekDay][week]);
                                break;

                            }
                        case 4:
                            {
                                // Index 4 takes the fifth occurrence if there is one, otherwise
                                // the fourth. March 2021 has Mondays 1, 8, 15, 22 and 29, so it
                                // gives 29; February 2021 gives 22.
                                if (dates[weekDay].Count > 4)
                                {
                                    datesInMonth.Add(dates[weekDay][4]);
                                }
                                else if (dates[weekDay].Count > 3)
                                {
                                    datesInMonth.Add(dates[weekDay][3]);
                                }
                                break;
                            }
                    }

                }
            }


            // Unioning the list with itself removes dates picked twice by overlapping weeks; the
            // interval methods then read index 0 as the earliest date.
            return datesInMonth.Union(datesInMonth).OrderBy(d => d).ToList<int>();
        }
        public override string GetStringFromInstance()
        {
            XElement root = new XElement("MonthlySchedule");

            // Invariant culture keeps the text readable by the matching DateTime.Parse in
            // GetInstanceFromString; the default format stores whole seconds only.
            root.Add(new XAttribute("StartTime", StartTime.ToString(CultureInfo.InvariantCulture)));
            root.Add(new XAttribute("EndTime", EndTime.ToString(CultureInfo.InvariantCulture)));
            // The reader looks up this exact attribute name.
            root.Add(new XAttribute("ScheTye", ScheType));
            root.Add(new XAttribute("Months", MothsCode));
            root.Add(new XAttribute("MonthWeeks", MonthWeeks));
            root.Add(new XAttribute("WeekDaysCode", WeekDaysCode));
            // Dates are written comma-separated and split on commas again when read back.
            root.Add(new XAttribute("MonthDates", string.Join(",",MonthDates.ToArray())));
            root.Add(new XAttribute("RunMinute", RunMinute));
            root.Add(new XAttribute("RunHour", RunHour));
            return root.ToString();
        }
        public static MonthlySchedule GetInstanceFromString(string xmlStr)
        {
            MonthlySchedule sche = null;
            XElement root = XElement.Parse(xmlStr);
            
                // A missing attribute falls back to a default: months 1, MonthWeeks 1,
                // WeekDaysCode 1, minute 30, hour 17. A present but non-numeric value makes
                // int.Parse throw.
                int monthCode = int.Parse(root.Attribute("Months") == null ? "1" : root.Attribute("Months").Value);
            
                int monthWeeks = int.Parse(root.Attribute("MonthWeeks") == null ? "1" : root.Attribute("MonthWeeks").Value);
            
                int weekDaysCode = int.Parse(root.Attribute("WeekDaysCode") == null ? "1" : root.Attribute("WeekDaysCode").Value);
            
                int minute = int.Parse(root.Attribute("RunMinute") == null ? "30" : root.Attribute("RunMinute").Value);
           
                int hour = int.Parse(root.Attribute("RunHour") == null ? "17" : root.Attribute("RunHour").Value);
           
                DateTime startTime =root.Attribute("StartTime")==null?DateTime.MinValue: DateTime.Parse(root.Attribute("StartTime").Value, CultureInfo.InvariantCulture);
            
                DateTime endTime =root.Attribute("EndTime")==null?DateTime.MinValue:DateTime.Parse(root.Attribute("EndTime").Value, CultureInfo.InvariantCulture);

                // A missing type attribute means ByDay; an unknown name makes Enum.Parse throw.
                MonthlyScheduleType monthlyScheType=(MonthlyScheduleType)Enum.Parse(typeof(MonthlyScheduleType),root.Attribute("ScheTye")==null?MonthlyScheduleType.ByDay.ToString():root.Attribute("ScheTye").Value);
            if(monthlyScheType==MonthlyScheduleType.ByDay)
            {
                // In the ByDay case the MonthDates attribute is ignored and the seven-argument
                // constructor receives the week and weekday masks.
                sche = new MonthlySchedule(monthCode, monthWeeks, weekDaysCode,hour, minute, startTime, endTime);
            }
            else
            {
                // An empty MonthDates attribute splits into one empty string, which int.Parse
                // rejects.
                string[] tempMonthsOfDay = (root.Attribute("MonthDates") == null ? "1" : root.Attribute("MonthDates").Value).Split(',');
                List<int> monthDates = new List<int>();
                for (int i = 0; i < tempMonthsOfDay.Length; i++)
                {
                    monthDates.Add(int.Parse(tempMonthsOfDay[i]));
                }
                sche = new MonthlySchedule(monthCode,monthDates,hour,minute,startTime,endTime);
            }
            return sche;
        }
    }
}
