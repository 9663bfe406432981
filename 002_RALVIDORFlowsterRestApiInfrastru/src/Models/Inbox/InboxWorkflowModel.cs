using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Inbox
{
    /// <summary>
    /// One inbox entry: a workflow instance together with the approval the requesting user can act
    /// on. ParametersApp is not initialised and stays null unless set.
    /// </summary>
    public class InboxWorkflowModel
    {
        /// <summary>
        /// The workflow unique guid 
        /// </summary>
        public string Guid { get; set; }

        /// <summary>
        /// The workflow timestamp identifier
        /// Known as workflowId in DESIGNER and WorkflowHistory table of DB
        /// </summary>
        public int TimestampId { get; set; }

        /// <summary>
        /// The workflow display name
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Identifier/Domain of the person who started the workflow
        /// </summary>
        public string StartedBy { get; set; }

        /// <summary>
        /// The submit time of the workflow instance
        /// </summary>
        public DateTime SubmittedTime { get; set; }

        /// <summary>
        /// Value to indicate if the user is also the submitter of the current workflow
        /// </summary>
        public bool UserIsSubmitter { get; set; }

        /// <summary>
        /// The available user parameters for the workflow
        /// </summary>
        public List<ReportingParameter> ParametersApp { get; set; }

        /// <summary>
        /// The workflow status (timestampState)
        /// </summary>
        public WorkflowStateEnum WorkflowStatusId { get; set; }

        #region Approval(Timestamp) parameters

        /// <summary>
        /// The Id of the Approval(timestamp) the user is able to interact
        /// </summary>
        public int ApprovalId { get; set; }

        /// <summary>
        /// The type of the approval(timestamp) the user is able to interact 
        /// </summary>
        public InboxWorkflowApprovalType ApprovalType { get; set; }

        /// <summary>
        /// The Approval configuration value user can vote
        /// If false, the user just has access to react to the form buttons 
        /// </summary>
        public bool ApprovalUserCanVote { get; set; }

        /// <summary>
        /// The subject of mail when user will be notified according to the node configuration
        /// </summary>
        public string ApprovalNotificationSubject { get; set; }

        /// <summary>
        /// This is not nullable. When never set it holds DateTime.MinValue, which cannot be told
        /// apart from a real value of that date.
        /// </summary>
        public DateTime PersistUntilDateTime { get; set; }

        #endregion


        #region OTHERS

        /// <summary>
        /// The node UserCanVote's value for WaitForInput
        /// </summary>
        public bool WaitForInputUserCanApprove { get; set; }

        /// <summary>
        /// The keyword registered for OnEvent node
        /// </summary>
        public string EventKeyword { get; set; }

        #endregion
    }
}
