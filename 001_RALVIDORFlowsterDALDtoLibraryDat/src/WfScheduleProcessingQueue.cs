/*
 * Data record for a processing-queue entry; its schedule id is nullable, so the type allows an
 * entry with no schedule id, and it also carries the schedule object itself.
 */
using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfScheduleProcessingQueue
    {
        public int Id { get; set; }
        public int? IdWfSchedule { get; set; }
        public DateTime? ProcessingTimestamp { get; set; }
        public int? IdWfTimestamp { get; set; }
        public string TriggerMachine { get; set; }

        public WfSchedule WfSchedule { get; set; }
    }
}
