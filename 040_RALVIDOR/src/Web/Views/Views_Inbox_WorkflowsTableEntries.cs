// The inbox's entries (Views/Inbox/WorkflowsTableEntries.cshtml, a partial), written as the Razor
// generator writes a compiled view: one row per workflow of ViewData["InboxInfo"]; an approval the
// user may vote on carries the Inbox/ActivityApproval form (approve or deny, with a comment).
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Razor.Internal;
using Microsoft.AspNetCore.Mvc.Rendering;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Inbox;

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCore.Views_Inbox_WorkflowsTableEntries), @"mvc.1.0.view", @"/Views/Inbox/WorkflowsTableEntries.cshtml")]
namespace AspNetCore
{
    public class Views_Inbox_WorkflowsTableEntries : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
#pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            var inbox = ViewData["InboxInfo"] as InboxResponseModel;
            if (inbox?.Workflows == null || inbox.Workflows.Count == 0)
            {
                WriteLiteral("<tr><td colspan=\"5\">No workflows are waiting for you.</td></tr>\r\n");
                return;
            }
            foreach (var workflow in inbox.Workflows)
            {
                WriteLiteral("<tr><td>");
                Write(workflow.DisplayName);
                WriteLiteral("</td><td>");
                Write(workflow.StartedBy);
                WriteLiteral("</td><td>");
                Write(workflow.SubmittedTime.ToString("dd/MM/yyyy HH:mm"));
                WriteLiteral("</td><td>");
                Write(workflow.WorkflowStatusId.ToString());
                WriteLiteral("</td><td>");
                if (workflow.ApprovalId > 0 && workflow.ApprovalUserCanVote)
                {
                    WriteLiteral("<form method=\"post\" action=\"/Inbox/ActivityApproval\">");
                    Write(Html.AntiForgeryToken());
                    WriteLiteral("<input type=\"hidden\" name=\"id\" value=\"");
                    Write(workflow.ApprovalId);
                    WriteLiteral("\" /><input type=\"text\" name=\"comment\" placeholder=\"Comment\" /><button name=\"vote\" value=\"yes\">Approve</button><button name=\"vote\" value=\"no\">Deny</button></form>");
                }
                WriteLiteral("</td></tr>\r\n");
            }
        }
#pragma warning restore 1998

        [RazorInject]
        public IHtmlHelper<dynamic> Html { get; private set; }
    }
}
