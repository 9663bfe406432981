using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Linq;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using Log = RALVIDOR.Flowster.DAL.DtoLibrary.Database.Log;
using Workflow = RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Workflow;


namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
#if LEFT_OUT // called nowhere; Workflow.WorkflowType.TYPE_APPROVAL_WITH_VALUES exists nowhere
        /// <summary>
        /// Builds a reviewer record for a run paused on an approval-with-values step. The group key
        /// pairs the blocked instance with its log, and the elements are that run's approval
        /// details. The log's WfTimestamp.WfVersion.WfDisplayName and GroupChild chains are read
        /// without null checks, so they must already be loaded.
        /// </summary>
        private Workflow CreateWorkflowApprovalWithValues(IGrouping<(SystemInstancesTable approvalWithValuesInstance, WfLog log), ActivityApprovalDetail> grp)
        {
            // The bookmark name is the '['-separated segment of BlockingBookmarks that starts with
            // the approval-with-values prefix, cut at its first ':'. For example,
            // "x[RALVIDORActivityApprovalWithValuesBookmark7:abc" gives
            // "RALVIDORActivityApprovalWithValuesBookmark7". With no such segment it is null. The
            // notification fields come from the detail with the highest Id, so the newest texts
            // win. Async lookups are waited on with .Result.
            Workflow workflow = new Workflow
            {
                Guid = grp.Key.log.WfGuid,
                Parameters = SelectedParams(grp.Key.approvalWithValuesInstance.BlockingBookmarks.Split('[').FirstOrDefault(x => x.StartsWith("RALVIDORActivityApprovalWithValuesBookmark"))?.Split(':').FirstOrDefault()).Result,
                IdGroupChild = grp.Key.log.IdGroupChild,
                IdWfTimestamp = grp.Key.log.IdWfTimestamp,
                BlockingBookmarkName = grp.Key.approvalWithValuesInstance.BlockingBookmarks.Split('[').FirstOrDefault(x => x.StartsWith("RALVIDORActivityApprovalWithValuesBookmark"))?.Split(':').FirstOrDefault(),
                Type = Workflow.WorkflowType.TYPE_APPROVAL_WITH_VALUES,
                WorkflowDisplayName = grp.Key.log.WfTimestamp.WfVersion.WfDisplayName.DisplayName,
                Timestamp = grp.Key.log.StartTimestamp,
                Domain = grp.Key.log.GroupChild.Domain,
                User = grp.Key.log.GroupChild.Identifier,
                NotifyUser = grp.OrderByDescending(ad => ad.Id)?.FirstOrDefault()?.NotifyUser,
                ApprovedMsg = grp.OrderByDescending(ad => ad.Id)?.FirstOrDefault()?.ApprovedMessage,
                DeniedMsg = grp.OrderByDescending(ad => ad.Id)?.FirstOrDefault()?.DeniedMessage,
                NotificationText = grp.OrderByDescending(ad => ad.Id)?.FirstOrDefault()?.NotificationText,
                RunParameters = _parametersManagementService.GetRunParametersBinary(grp.Key.approvalWithValuesInstance.Id.ToString()).Result,
                WorkflowStatusId = grp.Key.log.WorkflowStatusId
            };

            return workflow;
        }
#endif

#if LEFT_OUT // called nowhere; Workflow.WorkflowType.TYPE_APPROVAL exists nowhere
        /// <summary>
        /// Builds the record for a plain approval step, with the same key, loading and ordering
        /// rules as the with-values case.
        /// </summary>
        private Workflow CreateWorkflowApproval(IGrouping<(SystemInstancesTable approvalInstance, WfLog log), ActivityApprovalDetail> grp)
        {
            // Role, approval days and the continue flag are the three items SelectedRole returns
            // for the approval bookmark. NotificationText is not copied here.
            Workflow workflow = new Workflow
            {
                Guid = grp.Key.log.WfGuid,
                SelectedRole = SelectedRole(grp.Key.approvalInstance.BlockingBookmarks.Split('[').FirstOrDefault(x => x.StartsWith("RALVIDORActivityApprovalBookmark"))?.Split(':').FirstOrDefault()).Result.Item1,
                ApprovalDays = SelectedRole(grp.Key.approvalInstance.BlockingBookmarks.Split('[').FirstOrDefault(x => x.StartsWith("RALVIDORActivityApprovalBookmark"))?.Split(':').FirstOrDefault()).Result.Item2,
                ContinueExecution = SelectedRole(grp.Key.approvalInstance.BlockingBookmarks.Split('[').FirstOrDefault(x => x.StartsWith("RALVIDORActivityApprovalBookmark"))?.Split(':').FirstOrDefault()).Result.Item3,
                IdGroupChild = grp.Key.log.IdGroupChild,
                IdWfTimestamp = grp.Key.log.IdWfTimestamp,
                BlockingBookmarkName = grp.Key.approvalInstance.BlockingBookmarks.Split('[').FirstOrDefault(x => x.StartsWith("RALVIDORActivityApprovalBookmark"))?.Split(':').FirstOrDefault(),
                Type = Workflow.WorkflowType.TYPE_APPROVAL,
                WorkflowDisplayName = grp.Key.log.WfTimestamp.WfVersion.WfDisplayName.DisplayName,
                Timestamp = grp.Key.log.StartTimestamp,
                Domain = grp.Key.log.GroupChild.Domain,
                User = grp.Key.log.GroupChild.Identifier,
                NotifyUser = grp.OrderByDescending(ad => ad.Id)?.FirstOrDefault()?.NotifyUser,
                ApprovedMsg = grp.OrderByDescending(ad => ad.Id)?.FirstOrDefault()?.ApprovedMessage,
                DeniedMsg = grp.OrderByDescending(ad => ad.Id)?.FirstOrDefault()?.DeniedMessage,
                RunParameters = _parametersManagementService.GetRunParametersBinary(grp.Key.approvalInstance.Id.ToString()).Result,
                WorkflowStatusId = grp.Key.log.WorkflowStatusId
            };
            return workflow;
        }
#endif
    }
}
