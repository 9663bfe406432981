using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using RALVIDOR;
using RALVIDOR.Flowster.LicenseManagementService;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Helpers;
using RestApi.Tests;
using Xunit;

namespace WebPortal.Tests
{
    public class WebPortalTests : IClassFixture<PortalHost>
    {
        readonly PortalHost _portal;

        public WebPortalTests(PortalHost portal)
        {
            _portal = portal;
        }

        [Fact]
        public async Task A_user_signs_in_through_the_REST_API_and_a_wrong_password_is_refused()
        {
            using (var browser = _portal.NewClient())
            {
                var page = await browser.GetStringAsync("Account");
                Assert.Contains("name=\"Password\"", page);

                var refused = await PortalHost.PostForm(browser, "Account", ("Username", RestApiHost.UserName), ("Password", "wrong"));
                var refusedPage = await refused.Content.ReadAsStringAsync();
                Assert.True(refused.StatusCode == HttpStatusCode.OK, refused.StatusCode + refusedPage + _portal.Output);
                Assert.Contains("Invalid credentials", refusedPage);

                var signedIn = await PortalHost.PostForm(browser, "Account", ("Username", RestApiHost.UserName), ("Password", RestApiHost.Password));
                Assert.True(signedIn.StatusCode == HttpStatusCode.Redirect, signedIn.StatusCode + await signedIn.Content.ReadAsStringAsync() + _portal.Output);
                Assert.Equal("/Inbox", signedIn.Headers.Location.OriginalString);

                // The landing page: the inbox, whose entries the page asks for.
                var inbox = await browser.GetAsync("Inbox");
                var inboxPage = await inbox.Content.ReadAsStringAsync();
                Assert.True(inbox.StatusCode == HttpStatusCode.OK, inbox.StatusCode + inboxPage + _portal.Output);
                Assert.Contains("Ann Miller", inboxPage);
                Assert.NotEmpty(PortalHost.FormToken(inboxPage));
                var entries = await browser.PostAsync("Inbox/InboxInfoPaginated", new StringContent("{}", System.Text.Encoding.UTF8, "application/json"));
                Assert.Contains("No workflows are waiting for you.", await entries.Content.ReadAsStringAsync());
            }
        }
    

        async Task<HttpClient> SignedIn()
        {
            var browser = _portal.NewClient();
            var response = await PortalHost.PostForm(browser, "Account", ("Username", RestApiHost.UserName), ("Password", RestApiHost.Password));
            Assert.True(response.StatusCode == HttpStatusCode.Redirect, response.StatusCode + _portal.Output.ToString());
            return browser;
        }

        [Fact]
        public async Task A_signed_in_user_sees_the_workflow_they_were_given_the_right_to_start()
        {
            int categoryId;
            using (var tenant = _portal.Api.Tenant())
                categoryId = tenant.Category.Single(c => c.Name == "IT").Id;
            using (var browser = await SignedIn())
                Assert.DoesNotContain("Restart service", await browser.GetStringAsync("Tasks/List?catID=" + categoryId));

            // The right given through the REST API, as the Administrator gives it.
            var rights = new HttpRequestMessage(HttpMethod.Post, "api/User/SaveWorkflowUserRights/" + _portal.Api.TimestampId)
            {
                Content = new StringContent("[{\"Item1\":" + _portal.Api.UserId + ",\"Item2\":false}]", System.Text.Encoding.UTF8, "application/json")
            };
            rights.Headers.Add("Authorization", "Bearer " + await _portal.Api.Token());
            Assert.Equal(HttpStatusCode.OK, (await _portal.Api.Client.SendAsync(rights)).StatusCode);

            using (var browser = await SignedIn())
            {
                var index = await browser.GetAsync("Tasks");
                Assert.True(index.StatusCode == HttpStatusCode.OK, index.StatusCode + await index.Content.ReadAsStringAsync() + _portal.Output);
                // The page asks for its category tiles, then for the list of the chosen category.
                var tiles = await browser.GetAsync("Tasks/GetAllCategories");
                var tilesPage = await tiles.Content.ReadAsStringAsync();
                Assert.True(tilesPage.Contains("data-category-id=\"" + categoryId + "\""), tiles.StatusCode + tilesPage + _portal.Output + string.Join("\n", _portal.Api.Logged));
                var list = await browser.GetAsync("Tasks/List?catID=" + categoryId);
                var listPage = await list.Content.ReadAsStringAsync();
                Assert.True(listPage.Contains("Restart service"), list.StatusCode + listPage + _portal.Output + _portal.Api.Output);
            }
        }

        [Fact]
        public async Task A_signed_in_user_starts_a_workflow_and_its_PendingWorkflows_row_appears()
        {
            // In the trial month (counted from the settings' SyncTime) the licence lets a start through.
            await _portal.Api.Settings().SetSettingValue(SettingEnum.SyncTime, DateTime.Now.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture));
            var licence = await new LicenseManagementService(_portal.Api.Tenant(), _portal.Api.Settings(), _portal.Api.Logging()).GetLicenseInfo();
            Assert.Equal(LicenseStatusEnum.Trial, licence.Status);
            int lastBefore;
            using (var tenant = _portal.Api.Tenant())
                lastBefore = tenant.PendingWorkflows.Select(p => (int?)p.Id).Max() ?? 0;

            using (var browser = await SignedIn())
            {
                var start = PortalHost.PostForm(browser, "Tasks/Start",
                    ("workflowID", _portal.Api.TimestampId.ToString()), ("startTaskScheduledId", "-1"), ("selectedTabSchedule", "0"), ("comments", "from the portal test"));
                // The row waits for an execution agent (none runs here) while the portal asks for its guid.
                PendingWorkflows row = null;
                for (int i = 0; i < 60 && row == null && !start.IsCompleted; i++)
                {
                    using (var tenant = _portal.Api.Tenant())
                        row = tenant.PendingWorkflows.FirstOrDefault(p => p.Id > lastBefore && p.WfId == _portal.Api.TimestampId);
                    if (row == null) await Task.Delay(500);
                }
                var response = await start;
                var body = await response.Content.ReadAsStringAsync();
                Assert.True(row != null, response.StatusCode + " " + body + "\n" + _portal.Output + _portal.Api.Output + string.Join("\n", _portal.Api.Logged));
                Assert.Equal("submitted", row.Status);
                Assert.Equal(-1, row.RuntimeGroupId);
                // No agent took it within the wait: the portal withdraws the row and schedules the start.
                Assert.StartsWith("No execution agent took the workflow", body);
            }
        }

        [Fact]
        public async Task An_approval_waiting_in_the_inbox_is_approved_by_its_role_member_and_the_execution_log_lists_it()
        {
            var wfGuid = Guid.NewGuid().ToString();
            int detailId;
            using (var tenant = _portal.Api.Tenant())
            {
                // As the runtime leaves a workflow at an approval activity: its log entry waits for
                // approval, and the approval names the role the user is in.
                var role = new Role { Name = "Approvers" };
                tenant.Role.Add(role);
                tenant.SaveChanges();
                tenant.RoleUser.Add(new RoleUser { IdRole = role.Id, IdGroupChild = _portal.Api.UserId });
                tenant.WfLog.Add(new WfLog { WfGuid = wfGuid, IdWfTimestamp = _portal.Api.TimestampId, IdGroupChild = _portal.Api.UserId, IdInstance = 1, StartTimestamp = DateTime.Now, Type = "action", Data = "", Comments = "", ErrorMessage = "", WorkflowStatusId = WorkflowStateEnum.WaitingForApproval });
                var detail = new ActivityApprovalDetail { WfGuid = wfGuid, IdRole = role.Id, Status = "toBeApproved", ActivityType = ActivityType.Approval, SubmitterEmail = "ann@corp", SubmittedAt = DateTime.UtcNow, DaysValid = 7, IdGroupChildSubmittedBy = _portal.Api.UserId, ActivityDisplayName = "Approve restart" };
                tenant.ActivityApprovalDetail.Add(detail);
                tenant.SaveChanges();
                detailId = detail.Id;
            }

            using (var browser = await SignedIn())
            {
                var page = await browser.GetStringAsync("Inbox");
                var entries = await (await browser.PostAsync("Inbox/InboxInfoPaginated", new StringContent("{}", System.Text.Encoding.UTF8, "application/json"))).Content.ReadAsStringAsync();
                Assert.True(entries.Contains("Restart service") && entries.Contains("name=\"id\" value=\"" + detailId + "\""), entries + _portal.Output + _portal.Api.Output + string.Join("\n", _portal.Api.Logged));

                var vote = await PortalHost.PostForm(browser, "Inbox/ActivityApproval", ("__RequestVerificationToken", PortalHost.FormToken(page)),
                    ("id", detailId.ToString()), ("vote", "yes"), ("comment", "fine"));
                Assert.True(vote.StatusCode == HttpStatusCode.Redirect, vote.StatusCode + await vote.Content.ReadAsStringAsync() + _portal.Output);
                using (var tenant = _portal.Api.Tenant())
                {
                    var cast = tenant.ActivityApprovalVote.SingleOrDefault(v => v.IdActivityApprovalDetail == detailId);
                    Assert.True(cast != null, _portal.Output.ToString() + _portal.Api.Output + string.Join("\n", _portal.Api.Logged));
                    Assert.Equal("yes", cast.Voted);
                    Assert.Equal("approved", tenant.ActivityApprovalDetail.Single(d => d.Id == detailId).Status);
                }

                // The execution log lists the workflow.
                var logPage = await browser.GetAsync("Reporting/ExecutionLogs?isAdmin=true");
                Assert.Contains("executionLogs", await logPage.Content.ReadAsStringAsync());
                var logs = await PortalHost.PostForm(browser, "Reporting/GetAllWorkflowReportingSummary", ("DisplayStart", "0"), ("DisplayLength", "50"));
                var logsJson = await logs.Content.ReadAsStringAsync();
                Assert.True(logsJson.Contains(wfGuid), logsJson + _portal.Output + _portal.Api.Output + string.Join("\n", _portal.Api.Logged));
                // The run's tracking page (its labels read from the area resources).
                var tracking = await PortalHost.PostForm(browser, "Tasks/GetRefreshData", ("guid", wfGuid), ("approval", "false"), ("wfTimestampId", _portal.Api.TimestampId.ToString()), ("isRefresh", "false"));
                var trackingPage = await tracking.Content.ReadAsStringAsync();
                Assert.True(trackingPage.Contains("row_OverallStatus"), tracking.StatusCode + trackingPage + _portal.Output);
            }
        }
    }
}
