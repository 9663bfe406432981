/*
 * Updates single rows through a FlowsterContext supplied by the caller. Three methods set one
 * notification flag (plain, expired or escalation) on the ActivityApprovalDetail row with the
 * given Id. The fourth writes the status "stoprequired" to the PendingWorkflows row with the given
 * WfGuid. Each method looks up the first match and returns false without saving if there is none;
 * otherwise it assigns the value, saves and returns true.
 */
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using Microsoft.EntityFrameworkCore;

namespace ScheduledWorkflows.Helpers
{
    public static class AgentHelper
    {
        public static async Task<bool> ChangeNotifiedByMailStatusAsync(int approvalId, bool status, FlowsterContext context)
        {
            var approval = await context.ActivityApprovalDetail.FirstOrDefaultAsync(x => x.Id == approvalId);

            if (approval != null)
            {
                approval.NotifiedByMail = status;

                // SaveChangesAsync commits every pending change tracked by the caller's context,
                // not only this flag, so unrelated edits made earlier on the same context are
                // saved here too.
                await context.SaveChangesAsync();
                return true;
            }

            return false;
        }

        public static async Task<bool> ChangeNotifiedByMailForExpiredStatusAsync(int approvalId, bool status, FlowsterContext context)
        {
            var approval = await context.ActivityApprovalDetail.FirstOrDefaultAsync(x => x.Id == approvalId);

            if (approval != null)
            {
                approval.NotifiedByMailForExpired = status;

                await context.SaveChangesAsync();
                return true;
            }

            return false;
        }
        
        public static async Task<bool> WorkflowStopRunningAsync(string guid, FlowsterContext context)
        {
            // If several rows share the same WfGuid, only the first one returned is marked; the
            // others keep their status.
            var runningWorkflow = await context.PendingWorkflows.FirstOrDefaultAsync(w =>w.WfGuid == guid);

            if (runningWorkflow != null)
            {
                runningWorkflow.Status = "stoprequired";

                await context.SaveChangesAsync();
                return true;
            }

            return false;
        }

        public static async Task<bool> ChangeNotifiedByMailForEscalationStatusAsync(int approvalId, bool status, FlowsterContext context)
        {
            var approval = await context.ActivityApprovalDetail.FirstOrDefaultAsync(x => x.Id == approvalId);

            if (approval != null)
            {
                approval.NotifiedByMailForEscalation = status;

                await context.SaveChangesAsync();
                return true;
            }
            return false;
        }
    }
}
