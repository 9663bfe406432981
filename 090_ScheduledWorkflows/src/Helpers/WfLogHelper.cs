/*
 * Appends rows to the workflow log through the caller's Flowster context, saving right after each
 * insert. One method starts a new action entry for an approval; the other records an approval
 * activity by copying fields from an earlier log row.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using Microsoft.EntityFrameworkCore;
using System;
using System.Threading.Tasks;

namespace ScheduledWorkflows.Helpers
{
    public static class WfLogHelper
    {
        public static async Task SaveInWFLogAsync(ApprovalDetailsDto approval, string message, string comment, FlowsterContext context, WorkflowStateEnum workflowStateEnum)
        {
            // Reuses the workflow GUID of an existing log row for this approval, or an empty
            // string when none exists; with several matches, no ordering decides which row is
            // picked.
            var wfGuid = await context.WfLog.FirstOrDefaultAsync(w => w.IdApprovalDetail == approval.Id);

            var wfLog = new WfLog
            {
                IdGroupChild = approval.SubmittedByIdChild,
                WfGuid = wfGuid?.WfGuid ?? string.Empty,
                IdApprovalDetail = approval.Id,
                Data = approval.TimestampActionName + " " + message,
                Type = "action",
                StartTimestamp = DateTime.Now,
                EndTimestamp = null,
                Comments = comment,
                IdWfTimestamp = approval.Mapping.IdWfTimestampAction,
                WorkflowStatusId = workflowStateEnum
            };

            await context.WfLog.AddAsync(wfLog);
            await context.SaveChangesAsync();
        }

        public static async Task SaveInWFLogForApprovalActivityAsync(ActivityApprovalDetail detail, string timestampActionName, string message, string comment, FlowsterContext context, WorkflowStateEnum workflowStateEnum)
        {
            // Looks up the row for the plain workflow GUID; if none exists, the initializer below
            // throws NullReferenceException. The found row is only read, never changed.
            var entryToEdit = await context.WfLog.FirstOrDefaultAsync(w => w.WfGuid == detail.WfGuid);
            var wfLog = new WfLog
            {
                IdGroupChild = detail.IdGroupChildSubmittedBy,
                WfGuid = $"{detail.WfGuid}_{detail.Id.ToString()}",
                IdApprovalDetail = entryToEdit.IdApprovalDetail,
                Data = timestampActionName + " " + message,
                Type = entryToEdit.Type,
                StartTimestamp = entryToEdit.StartTimestamp,
                EndTimestamp = DateTime.Now,
                Comments = string.IsNullOrWhiteSpace(comment) ? entryToEdit.Comments : comment,
                IdWfTimestamp = entryToEdit.IdWfTimestamp,
                WorkflowStatusId = workflowStateEnum
            };

            await context.WfLog.AddAsync(wfLog);
            await context.SaveChangesAsync();
        }
    }
}
