using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class SchedulerWeekly
    {
        public SchedulerWeekly()
        {
            WfSchedule = new HashSet<WfSchedule>();
        }

        public int Id { get; set; }
        public int? NumberOfExecutions { get; set; }
        public bool? RepeatDayFr { get; set; }
        public bool? RepeatDayM { get; set; }
        public bool? RepeatDaySa { get; set; }
        public bool? RepeatDaySu { get; set; }
        public bool? RepeatDayT { get; set; }
        public bool? RepeatDayTh { get; set; }
        public bool? RepeatDayW { get; set; }
        public int RepeatEachWeek { get; set; }
        public DateTime Start { get; set; }
        public int? StopAfter { get; set; }
        public bool? StopNever { get; set; }
        public DateTime? StopOn { get; set; }

        public ICollection<WfSchedule> WfSchedule { get; set; }
    }
}
