/*
 * Data record for one scheduled workflow run: it points to a group child and a workflow timestamp
 * by both id and object reference, carries compiled byte payloads, run and abort flags, and timing
 * values, and owns a set of processing-queue entries.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfSchedule
    {
        public WfSchedule()
        {
            // Because the set starts empty, a new instance can take queue entries without a null
            // check; the property is still settable, so code may replace the set.
            WfScheduleProcessingQueue = new HashSet<WfScheduleProcessingQueue>();
        }

        public int Id { get; set; }
        /// <summary>
        /// Each id here is a separate property from its matching reference below, and nothing in
        /// this class keeps the two in sync.
        /// </summary>
        public int IdGroupChild { get; set; }
        public int IdWfTimestamp { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime SubmitedAt { get; set; }
        public bool HasRun { get; set; }
        public bool Aborted { get; set; }
        public byte[] CompiledWorkflow { get; set; }
        public byte[] CompiledApprovalInfo { get; set; }
        /// <summary>
        /// Nullable, unlike the ids above, so a schedule may carry no scheduler type or id.
        /// </summary>
        public int? SchedulerType { get; set; }
        public int? SchedulerId { get; set; }
        public bool? OnlyUser { get; set; }
        public bool? Fallback { get; set; }
        public ScheduleWfState? ScheduleWfState { get; set; }

        public GroupChild GroupChild { get; set; }
        public WfTimestamp WfTimestamp { get; set; }

        //Scheduler types
        public SchedulerDaily SchedulerDaily { get; set; }
        /// <summary>
        /// Six optional scheduler references sit side by side, and this class does not require any
        /// particular one to be set.
        /// </summary>
        public SchedulerMinutely SchedulerMinutely { get; set; }
        public SchedulerMonthly SchedulerMonthly { get; set; }
        public SchedulerWeekly SchedulerWeekly { get; set; }
        public SchedulerYearly SchedulerYearly { get; set; }
        public SchedulerHourly SchedulerHourly { get; set; }

        public DateTime? LastExecutionTime { get; set; }
        public DateTime? NextExecutionTime { get; set; }

        public ICollection<WfScheduleProcessingQueue> WfScheduleProcessingQueue { get; set; }
    }
}
