using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using System;

namespace RALVIDOR.Flowster.PlatformHealth.LoggingService.ViewModels
{
    /// <summary>
    /// The end of a workflow run as the agent posts it to api/Agent/UpdateWorkflowLog.
    /// </summary>
    public class WorkflowLogVM
    {
        public WorkflowLogVM()
        {
        }

        public WorkflowLogVM(int userId, string guid, string workflowData,
            DateTime endDate, string errorMessage
            , WorkflowStateEnum workflowStateEnum, byte[] workflwoStartParameters = null)
        {
            UserId = userId;
            Guid = guid;
            WorkflowData = workflowData;
            EndDate = endDate;
            ErrorMessage = errorMessage;
            WfStateEnum = workflowStateEnum;
            WorkflwoStartParameters = workflwoStartParameters;
        }

        public int UserId { get; set; }
        public string Guid { get; set; }
        public string WorkflowData { get; set; }

        public DateTime EndDate { get; set; }
        public string ErrorMessage { get; set; }
        public WorkflowStateEnum WfStateEnum { get; set; }
        public byte[] WorkflwoStartParameters { get; set; }
    }
}
