using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using System;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
    /// <summary>
    /// A started workflow instance as the inbox lists it: who started it, when, the bookmark it
    /// waits on and, for approvals, the role, days and messages the bookmark or approval detail
    /// carry.
    /// </summary>
    public class Workflow
    {
        /// <summary>
        /// Why the instance is listed.
        /// </summary>
        public enum WorkflowType
        {
            Flow,
            IsPersisted,
            Restored,
            Stopped,
            Approval,
            ApprovalWithValues,
            Waiting,
            WaitingForEvent,
            PersistUntil
        }

        public string Guid { get; set; }
        public int IdGroupChild { get; set; }
        public int IdWfTimestamp { get; set; }
        public string WorkflowDisplayName { get; set; }
        public WorkflowType Type { get; set; }
        public WorkflowStateEnum WorkflowStatusId { get; set; }
        public DateTime Timestamp { get; set; }
        public string Domain { get; set; }
        public string User { get; set; }
        public string BlockingBookmarkName { get; set; }
        /// <summary>
        /// The id of the approval element the workflow waits at (an activity approval role id).
        /// </summary>
        public string ElementGuidRender { get; set; }
        /// <summary>
        /// The start parameters, serialized.
        /// </summary>
        public byte[] RunParameters { get; set; }
        public ParametersObject Parameters { get; set; }
        public DateTime PersistedUntil { get; set; }
        public string EventKeyword { get; set; }
        public string SelectedRole { get; set; }
        public string ApprovalDays { get; set; }
        public bool ContinueExecution { get; set; }
        public string NotificationText { get; set; }
        public string NotifyUser { get; set; }
        public string ApprovedMsg { get; set; }
        public string DeniedMsg { get; set; }
    }
}
