using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class SchedulerHourly
    {
        public SchedulerHourly()
        {
            WfSchedule = new HashSet<WfSchedule>();
        }

        public int Id { get; set; }
        public int? NumberOfExecutions { get; set; }
        public int RepeatEach { get; set; }
        public DateTime Start { get; set; }
        public int? StopAfter { get; set; }
        public bool? StopNever { get; set; }
        public DateTime? StopOn { get; set; }
        public string TimeRange { get; set; }

        public ICollection<WfSchedule> WfSchedule { get; set; }

        /// <summary>
        /// A new row for the time window "HH:mm-HH:mm" (109's schedule updates).
        /// </summary>
        public SchedulerHourly(string timeRange) : this()
        {
            TimeRange = timeRange;
        }
    }
}
