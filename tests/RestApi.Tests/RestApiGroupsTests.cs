using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Xunit;

namespace RestApi.Tests
{
    // One test per controller group the portal and the Administrator call, through HTTP.
    public partial class RestApiTests
    {
        async Task<JToken> Call(HttpMethod method, string route, object body = null)
        {
            var request = new HttpRequestMessage(method, route);
            if (body != null)
                request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            request.Headers.Add("Authorization", "Bearer " + await _api.Token());
            var response = await _api.Client.SendAsync(request);
            var text = await response.Content.ReadAsStringAsync();
            Assert.True(response.StatusCode == HttpStatusCode.OK, route + ": " + response.StatusCode + " " + text + "\n" + string.Join("\n", _api.Logged));
            return text.Length == 0 ? null : JToken.Parse(text);
        }

        /// <summary>A directory (domain) user, as approvals, rights and groups take them.</summary>
        int DomainUser(string identifier)
        {
            using (var tenant = _api.Tenant())
            {
                if (!tenant.GroupChildType.Any(t => t.Id == (int)GroupChildTypeEnum.User))
                    tenant.GroupChildType.Add(new GroupChildType { Id = (int)GroupChildTypeEnum.User, Type = "User" });
                var user = new GroupChild { Identifier = identifier, Domain = "corp", DisplayName = identifier, IdGroupChildType = (int)GroupChildTypeEnum.User };
                tenant.GroupChild.Add(user);
                tenant.SaveChanges();
                return user.Id;
            }
        }

        static string Unique(string name) => name + Guid.NewGuid().ToString("N").Substring(0, 6);

        static JToken Field(JToken token, string name) => ((JObject)token).GetValue(name, StringComparison.OrdinalIgnoreCase);

        [Fact]
        public async Task A_user_given_the_right_to_a_workflow_sees_its_category_and_the_workflow_in_it()
        {
            string name = Unique("jdoe");
            int userId = DomainUser(name);
            await Call(HttpMethod.Post, "api/User/SaveWorkflowUserRights/" + _api.TimestampId, new[] { new { Item1 = userId, Item2 = false } });

            var categories = await Call(HttpMethod.Post, "api/Tasks/GetCategoriesForUser", new { UserID = userId, Username = name, Domain = "corp", IsAdmin = false });
            var category = Assert.Single(categories);
            Assert.Equal("IT", (string)Field(category, "name"));
            var timestamps = await Call(HttpMethod.Post, "api/Tasks/GetTimestampsForCategoryCore", new { CategoryId = (int)Field(category, "idCategory"), UserId = userId, Username = name, Domain = "corp", IsAdmin = false });
            Assert.Equal(_api.TimestampId, (int)Field(Assert.Single(timestamps), "id"));
        }

        [Fact]
        public async Task The_inbox_of_an_approver_holds_the_open_approval_of_a_workflow()
        {
            int approver = DomainUser(Unique("approver"));
            var role = new Role { Name = Unique("Approvers"), ApproveByAll = false, SequentialApproval = false };
            role.RoleUser.Add(new RoleUser { IdGroupChild = approver });
            var approval = new WfTimestamp { IdWfVersion = 0, Timestamp = DateTime.Now, Filename = "Approve.xaml", Type = "approval", Description = "approve", Source = "<Activity />", IdRuntimeGroup = -1, IdLinuxRuntimeGroup = -1 };
            approval.RoleMapping.Add(new RoleMapping { Role = role });
            using (var tenant = _api.Tenant())
            {
                approval.IdWfVersion = tenant.WfTimestamp.Single(t => t.Id == _api.TimestampId).IdWfVersion;
                tenant.Add(new ApprovalDetail
                {
                    ApprovalMapping = new ApprovalMapping { IdWfTimestampAction = _api.TimestampId, WfTimestampApproval = approval, DaysValid = 7 },
                    Status = ApprovalDetailsStatusEnum.toBeApproved.ToString(), SubmittedAt = DateTime.Now,
                    IdGroupChildSubmittedBy = _api.UserId, Comments = "please", SubmitterEmail = "amiller@example.test"
                });
                tenant.SaveChanges();
            }

            var inbox = await Call(HttpMethod.Get, "api/Inbox/GetTimestampsApproval/" + approver);
            var open = Assert.Single(inbox);
            Assert.True((bool)Field(open, "canVote"));
            Assert.Equal(role.Name, (string)Field(Assert.Single(Field(open, "rolesRemaining")), "name"));
        }

        [Fact]
        public async Task The_start_parameters_of_a_workflow_read_back_in_their_group()
        {
            int timestampId;
            using (var tenant = _api.Tenant())
            {
                // A version of its own: parameters without values would stop the other tests' starts.
                var timestamp = tenant.WfTimestamp.AsNoTracking().Single(t => t.Id == _api.TimestampId);
                timestamp.Id = 0;
                tenant.WfTimestamp.Add(timestamp);
                tenant.SaveChanges();
                timestampId = timestamp.Id;
                var group = new WfParameterGroup { IdWfTimestamp = timestampId, Name = "Target", Description = "", OrderIndex = 1 };
                tenant.WfParameterGroup.Add(group);
                tenant.SaveChanges();
                tenant.WfParameter.Add(new WfParameter
                {
                    IdWfTimestamp = timestampId, Name = "ServiceName", DisplayName = "Service", Description = "", Type = "String", OrderIndex = 1,
                    IdWfParameterGroup = group.Id, IdCustomControlType = (int)CustomControlTypeEnum.TextBox, DataSourceType = (int)DataSourceTypeEnum.None, DefaultValue = "spooler", DependsOn = ""
                });
                tenant.SaveChanges();
            }

            var parameter = Assert.Single(await Call(HttpMethod.Get, "api/Inbox/GetParametersFromDB/" + timestampId));
            Assert.Equal("ServiceName", (string)Field(parameter, "name"));
            Assert.Equal("spooler", (string)Field(parameter, "defaultValue"));
            Assert.Equal("Target", (string)Field(Assert.Single(await Call(HttpMethod.Get, "api/Parameters/GetParameterGroups/" + timestampId)), "name"));
        }

        [Fact]
        public async Task A_daily_schedule_made_as_the_portal_makes_it_reads_back_with_its_next_run()
        {
            // The installer's scripts for a new tenant (they lift the one-table constraints on WF_Schedule.Scheduler_ID).
            using (var tenant = _api.Tenant())
                foreach (var script in System.IO.Directory.GetFiles(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sql"), "FK_WF_Schedule_Scheduler_*.sql"))
                    tenant.Database.ExecuteSqlRaw(System.IO.File.ReadAllText(script));
            var start = DateTime.Now.Date.AddDays(1).AddHours(10);
            int id = (int)await Call(HttpMethod.Post, "api/TaskScheduled/ScheduleWorkflow", new
            {
                StartTimestamp = start, Type = ScheduleType.Day,
                Parameters = new { TimestampId = _api.TimestampId, IdGroupChild = _api.UserId, Comments = "nightly" }
            });
            Assert.True((bool)await Call(HttpMethod.Post, "api/TaskScheduled/ScheduleDailyUpdate", new
            {
                DailyTimestampId = id.ToString(), Repeat = "1", ScheduleTime = start.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture),
                StopNever = "True", After = "", IsViewByAllUsers = true
            }));

            var daily = await Call(HttpMethod.Get, "api/TaskScheduled/GetRepetitiveTimestampScheduled/" + id + "/0"); // SchedulerType.Daily
            // Dates are written as the portal reads them (dd/MM/yyyy HH:mm:ss).
            Assert.Equal(start, DateTime.ParseExact((string)Field(daily, "nextRunTime"), "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture));
            Assert.Equal("nightly", (string)Field(daily, "comment"));
        }

        [Fact]
        public async Task The_execution_report_lists_a_finished_run_of_the_user()
        {
            var run = new WfLog
            {
                WfGuid = Guid.NewGuid().ToString(), IdWfTimestamp = _api.TimestampId, IdGroupChild = _api.UserId, Type = "action",
                StartTimestamp = new DateTime(2026, 1, 5, 10, 0, 0), EndTimestamp = new DateTime(2026, 1, 5, 10, 3, 0),
                Data = "Completed", WorkflowStatusId = WorkflowStateEnum.Completed
            };
            using (var tenant = _api.Tenant())
            {
                tenant.WfLog.Add(run);
                tenant.SaveChanges();
            }

            var report = await Call(HttpMethod.Put, "api/Reporting/WorkflowReportingSummaryFiltered", new { ReportType = ReportType.ExecutionLogs, UserFilter = RestApiHost.UserName, WorkflowNameFilter = "restart" });
            Assert.Equal(1, (int)Field(report, "totalCount"));
            var line = Assert.Single(Field(report, "workflowReports"));
            Assert.Equal("Restart service", (string)Field(line, "name"));
            Assert.Equal(TimeSpan.FromMinutes(3), TimeSpan.Parse((string)Field(line, "execDuration"), CultureInfo.InvariantCulture));
        }

        [Fact]
        public async Task A_user_added_to_a_new_group_is_listed_in_it()
        {
            string group = Unique("Operators"), user = Unique("jdoe");
            DomainUser(user);
            int groupId = (int)await Call(HttpMethod.Post, "api/User/CreateGroup", new { Name = group, Description = "", IdParent = 0, GroupType = GroupTypeEnum.UserGroup });
            try
            {
                Assert.True((bool)await Call(HttpMethod.Post, "api/User/CreateUsersToGroup", new
                {
                    GroupId = groupId,
                    Users = new[] { new { Identifier = user, Domain = "corp", DisplayName = user, ChildType = GroupChildTypeEnum.User } }
                }));

                var groups = await Call(HttpMethod.Get, "api/User/GetGroupsForUser?samAccount=" + user + "&includeParents=false&domain=corp");
                Assert.Equal(group, (string)Field(Assert.Single(groups), "name"));
            }
            finally
            {
                // The other tests' requests read every group of the tenant.
                using (var tenant = _api.Tenant())
                {
                    tenant.GroupChildMapping.RemoveRange(tenant.GroupChildMapping.Where(m => m.IdGroup == groupId));
                    tenant.Group.RemoveRange(tenant.Group.Where(g => g.Id == groupId));
                    tenant.SaveChanges();
                }
            }
        }

        [Fact]
        public async Task Automatic_log_clearing_set_through_the_settings_reads_back()
        {
            Assert.True((bool)await Call(HttpMethod.Post, "api/Settings/ApplyAutomaticLogClearing", new { EnableAutomaticLogClearing = true, SelectedXValueOption = "days", XValue = 30 }));

            var options = await Call(HttpMethod.Post, "api/Settings/GetAutomaticLogClearing");
            Assert.True((bool)Field(options, "enableAutomaticLogClearing"));
            Assert.Equal("days", (string)Field(options, "selectedXValueOption"));
            Assert.Equal(30, (int)Field(options, "xValue"));
        }
    }
}
