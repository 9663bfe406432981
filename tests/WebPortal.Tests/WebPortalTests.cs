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
    }
}
