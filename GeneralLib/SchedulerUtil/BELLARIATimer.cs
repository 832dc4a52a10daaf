using System;

namespace GeneralLib.SchedulerUtil
{
    /// <summary>
    /// A System.Timers.Timer that carries one arbitrary object in Tag, so an Elapsed handler can
    /// reach its data through the sender.
    /// </summary>
    public class BELLARIATimer : System.Timers.Timer
    {
        public BELLARIATimer() { }

        public BELLARIATimer(double interval) : base(interval) { }

        /// <summary>
        /// Contains an object encapsulating all custom data associated with this instance.
        /// </summary>
        private Object t;
        /// <summary>
        /// Custom Extension: Gets or sets an object encapsulating all custom data associated with this instance.
        /// </summary>
        public Object Tag
        {
            get { return t; }
            set { t = value; }
        }
    }
}
