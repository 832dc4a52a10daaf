/*
 * Abstract schedule holding a daily run time and a start/end window; subclasses compute the next
 * run and serialize themselves.
 */
using System;

namespace GeneralLib.SchedulerUtil
{
    public abstract class ScheduleBase
    {
        public int RunHour;
        public int RunMinute;
        public DateTime StartTime;
        public DateTime EndTime;


        public abstract double GetNextRun(out DateTime nextRun,out ScheduleStatus status);

        public abstract string GetStringFromInstance();
      
    }



}
