using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class SchedulerMonthly
    {
        public SchedulerMonthly()
        {
            WfSchedule = new HashSet<WfSchedule>();
        }

        public int Id { get; set; }
        public int? NumberOfExecutions { get; set; }
        public bool RepeatAfter { get; set; }
        public int RepeatEach { get; set; }
        public DateTime Start { get; set; }
        public int? StopAfter { get; set; }
        public bool? StopNever { get; set; }
        public DateTime? StopOn { get; set; }

        public ICollection<WfSchedule> WfSchedule { get; set; }
    }
}
