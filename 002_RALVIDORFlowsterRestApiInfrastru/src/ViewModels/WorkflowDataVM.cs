using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    /// <summary>
    /// Workflow run data whose every property is virtual so a derived class can override any; ids
    /// and ScheduledFallback are nullable, ScheduleTime is a string, and Parameters maps names to
    /// untyped values.
    /// </summary>
    public class WorkflowDataVM
    {
        public virtual int? TimestampId { get; set; }
        public virtual int? WorkflowId { get; set; }
        public virtual string Comments { get; set; }
        public virtual string ScheduleTime { get; set; }
        public virtual bool? ScheduledFallback { get; set; }
        public virtual string ExecutionAgent { get; set; }
        public virtual string LinuxExecutionGroup { get; set; }
        public virtual string WfDisplayName { get; set; }
        public virtual string WfCategory { get; set; }
        public virtual Dictionary<string, object> Parameters { get; set; }
        public virtual string StartedBy { get; set; }
    }
}
