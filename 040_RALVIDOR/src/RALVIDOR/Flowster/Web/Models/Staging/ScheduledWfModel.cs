/*
 * Copies a scheduled workflow's start parameters into a selectable staging row, giving a default
 * label when no repetition type is set.
 */
#region Usings
using System;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
#endregion

namespace RALVIDOR.Flowster.Web.Models.Staging
{
    public class ScheduledWfModel : BaseModel
    {
        public ScheduledWfModel()
        {

        }
        public ScheduledWfModel(WorkflowStartParametersDto wf)
        {
            Id = wf.WFSchedulerId;
            Name = wf.WorkflowDisplayName;
            ScheduleTime = wf.ScheduleTime;
            Timestamp = wf.Timestamp;
            Comments = wf.Comments;
            NextRunTime = wf.NextRunTime;
            // A null, empty or whitespace repetition type becomes "Once", and any other value
            // passes through unchanged.
            ScheduledRepetitiveType = string.IsNullOrWhiteSpace(wf.ScheduledRepetitiveType)?"Once":wf.ScheduledRepetitiveType;
        }
        public bool IsSelected { get; set; } = false;
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// ScheduleTime and NextRunTime stay nullable, so a missing time is not turned into a
        /// default date.
        /// </summary>
        public DateTime? ScheduleTime { get; set; }
        public DateTime Timestamp { get; set; }
        public string Comments { get; set; }
        public DateTime? NextRunTime { get; set; }
        public string ScheduledRepetitiveType { get; set; }
    }
}
