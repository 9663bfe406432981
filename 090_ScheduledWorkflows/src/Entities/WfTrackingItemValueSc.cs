/*
 * Plain data row for one timestamped value recorded against a workflow tracking item.
 */
using System;

namespace ScheduledWorkflows.Entities
{
    public class WfTrackingItemValueSc
    {
        public long Id { get; set; }

        public int IdWfTrackingItem { get; set; }

        public string Value { get; set; }

        public DateTime Timestamp { get; set; }
    }
}
