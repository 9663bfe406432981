/*
 * Check-in of a workflow timestamp by a named user, with a flag for whether it was cloned.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class WorkflowCheckinVM
    {
        public WorkflowCheckinVM()
        {
        }

        /// <summary>
        /// Sets three fields only; CategoryIdAlready is not a parameter, so it stays 0 unless set
        /// afterwards.
        /// </summary>
        public WorkflowCheckinVM(WorkflowTimestampDto timestamp, string username, bool isCloned)
        {
            Timestamp = timestamp;
            Username = username;
            IsCloned = isCloned;
        }

        public WorkflowTimestampDto Timestamp { get; set; }
        public string Username { get; set; }
        public bool IsCloned { get; set; }

        /// <summary>
        /// Plain int, so 0 means either unset or a real zero value.
        /// </summary>
        public int CategoryIdAlready { get; set; }
    }
}
