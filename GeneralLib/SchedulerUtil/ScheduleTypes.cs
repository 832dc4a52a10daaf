using System;
using System.Collections.Generic;

namespace GeneralLib.SchedulerUtil
{
    /// <summary>State of a schedule; Active must stay the default (ScheduleUtil tests default(ScheduleStatus)).</summary>
    public enum ScheduleStatus { Active, Expired, Disabled, Running }

    public enum ScheduleType { Once, Daily, Weekly, Monthly }

    public enum MonthlyScheduleType { ByDay, ByNumber }

    /// <summary>Week-day bits; the names equal the DayOfWeek names and log2 of a bit is the day offset.</summary>
    [Flags]
    public enum WeekDay { Sunday = 1, Monday = 2, Tuesday = 4, Wednesday = 8, Thursday = 16, Friday = 32, Saturday = 64 }

    /// <summary>
    /// One bit per month, so ScheduleUtil's month codes are sums of these values. All twelve months
    /// give 4095.
    /// </summary>
    [Flags]
    public enum MonthsOfYear
    {
        January = 1, February = 2, March = 4, April = 8, May = 16, June = 32,
        July = 64, August = 128, September = 256, October = 512, November = 1024, December = 2048
    }

    /// <summary>Week of the month bits; log2 of a bit is the index of the week day within the month.</summary>
    [Flags]
    public enum MonthlyWeeks { First = 1, Second = 2, Third = 4, Fourth = 8, Last = 16 }

    /// <summary>
    /// These strings are the attribute names in the saved schedule XML. Changing a value stops
    /// older files from being read back, and the files keep the string value, not the constant
    /// name.
    /// </summary>
    public static class ScheduleElementNames
    {
        public const string WeeklyScheduleElement = "WeeklySchedule";
        public const string StartTimeAttribute = "StartTime";
        public const string EndTimeAttribute = "EndTime";
        public const string RunEveryNWeeksAttribute = "RunEveryNWeeks";
        public const string DaysCodeAttribute = "DaysCode";
        public const string RunMinutesAttribute = "RunMinute";
        public const string RunHoursAttribute = "RunHour";
    }

    public static class Utilities
    {
        /// <summary>Folder under the library's folder that holds the schedules of each domain.</summary>
        public static string TemplateScheduleFolderName = "Schedules";
    }

    public partial class OnceSchedule
    {
        /// <summary>
        /// Takes minute before hour, while the WeeklySchedule and MonthlySchedule constructors take
        /// hour before minute.
        /// </summary>
        public OnceSchedule(DateTime date, int minute, int hour)
        {
            Date = date;
            RunMinute = minute;
            RunHour = hour;
        }
    }

    public partial class DailySchedule
    {
        public DailySchedule(int runEveryNDays, int minute, int hour, DateTime startTime, DateTime endTime)
        {
            RunEveryNDays = runEveryNDays;
            RunMinute = minute;
            RunHour = hour;
            StartTime = startTime;
            EndTime = endTime;
        }
    }

    public partial class WeeklySchedule
    {
        public WeeklySchedule(int runEveryNWeeks, int daysCode, int hour, int minute, DateTime startTime, DateTime endTime)
        {
            RunEveryNWeeks = runEveryNWeeks;
            DaysCode = daysCode;
            RunHour = hour;
            RunMinute = minute;
            StartTime = startTime;
            EndTime = endTime;
        }
    }

    public partial class MonthlySchedule
    {
        /// <summary>
        /// MonthDates starts empty rather than null, and ScheType is always ByDay here, so this
        /// constructor builds a week-day based monthly schedule.
        /// </summary>
        public MonthlySchedule(int monthsCode, int monthWeeks, int weekDaysCode, int hour, int minute, DateTime startTime, DateTime endTime)
        {
            MothsCode = monthsCode;
            MonthWeeks = monthWeeks;
            WeekDaysCode = weekDaysCode;
            MonthDates = new List<int>();
            RunHour = hour;
            RunMinute = minute;
            ScheType = MonthlyScheduleType.ByDay;
            StartTime = startTime;
            EndTime = endTime;
        }
    }
}
