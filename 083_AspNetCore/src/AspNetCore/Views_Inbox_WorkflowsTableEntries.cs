// Views/Inbox/WorkflowsTableEntries.cshtml in its plainest working form, written as the Razor
// generator writes a compiled view (the surviving copy, WorkflowsTableEntries.generated.cs, is of
// another version and stays out of the build): one row per inbox workflow of ViewData["InboxInfo"];
// an approval the user may vote on gets Approve and Deny forms posted to Inbox/ActivityApproval,
// an approval with values links to Inbox/ApproveWithValues.
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCore.Views_Inbox_WorkflowsTableEntries), @"mvc.1.0.view", @"/Views/Inbox/WorkflowsTableEntries.cshtml")]
#pragma warning disable 1591
namespace AspNetCore
{
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Inbox;

    public class Views_Inbox_WorkflowsTableEntries : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            var inboxInfo = ViewData["InboxInfo"] as InboxResponseModel;
            if (inboxInfo?.Workflows == null)
            {
                return;
            }
            foreach (var workflow in inboxInfo.Workflows)
            {
                WriteLiteral("<tr class=\"inbox-entry\" data-guid=\"");
                Write(workflow.Guid);
                WriteLiteral("\"><td>");
                Write(workflow.DisplayName);
                WriteLiteral("</td><td>");
                Write(workflow.StartedBy);
                WriteLiteral("</td><td>");
                Write(workflow.SubmittedTime.ToString("dd/MM/yyyy HH:mm:ss"));
                WriteLiteral("</td><td>");
                Write(workflow.WorkflowStatusId.ToString());
                WriteLiteral("</td><td>");
                if (workflow.ApprovalId > 0 && workflow.ApprovalUserCanVote)
                {
                    Write(workflow.ApprovalNotificationSubject);
                    if (workflow.ApprovalType == InboxWorkflowApprovalType.ApproveWithValues)
                    {
                        WriteLiteral(" <a href=\"/Inbox/ApproveWithValues?id=");
                        Write(workflow.ApprovalId);
                        WriteLiteral("&amp;guid=");
                        Write(workflow.Guid);
                        WriteLiteral("\">Approve with values</a>");
                    }
                    else
                    {
                        foreach (var vote in new[] { "yes", "no" })
                        {
                            WriteLiteral(" <form method=\"post\" action=\"/Inbox/ActivityApproval\" style=\"display:inline\"><input type=\"hidden\" name=\"id\" value=\"");
                            Write(workflow.ApprovalId);
                            WriteLiteral("\" /><input type=\"hidden\" name=\"vote\" value=\"");
                            Write(vote);
                            WriteLiteral("\" /><input type=\"text\" name=\"comment\" placeholder=\"Comment\" /><button type=\"submit\">");
                            Write(vote == "yes" ? "Approve" : "Deny");
                            WriteLiteral("</button></form>");
                        }
                    }
                }
                WriteLiteral("</td></tr>\r\n");
            }
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
