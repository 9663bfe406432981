using System;
using System.Linq;
using System.Threading.Tasks;
using Moq;
using Npgsql;
using RALVIDOR;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Dashboard;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using Xunit;
using TenantDatabase = RALVIDOR.Flowster.DAL.TenantLibrary.Database.Database;

namespace Services.Reporting.Tests
{
    /// <summary>
    /// The reporting and dashboard services on their own tenant database (flowster_reporting_*),
    /// created from the context, with the runs each test reads: "Restart service" three times
    /// (alice twice, bob once) and "Backup files" twice, in several end states.
    /// </summary>
    public class ReportingManagementServiceTests : IDisposable
    {
        static readonly string ServerConnection = Environment.GetEnvironmentVariable("FLOWSTER_TEST_DB")
            ?? "Host=localhost;Port=5432;Username=postgres;Password=postgres";

        readonly FlowsterContext context;
        readonly ReportingManagementService service;
        readonly DashboardService dashboards;
        readonly GroupChild alice, bob;
        readonly WfTimestamp restart;

        public ReportingManagementServiceTests()
        {
            var server = new NpgsqlConnectionStringBuilder(ServerConnection);
            var database = new TenantDatabase
            {
                ServerName = server.Host,
                SqlInstance = server.Port.ToString(),
                DbName = "flowster_reporting_" + Guid.NewGuid().ToString("N").Substring(0, 12),
                SQLAuthUser = server.Username,
                SqlAuthPassword = Encrypt.WithAES(server.Password, Globals.GetString(Globals.lsb))
            };
            context = new FlowsterContext(database);
            context.Database.EnsureCreated();

            var userType = new GroupChildType { Id = (int)GroupChildTypeEnum.User, Type = "User" };
            alice = new GroupChild { Identifier = "alice", Domain = "corp", GroupChildType = userType };
            bob = new GroupChild { Identifier = "bob", Domain = "corp", GroupChildType = userType };
            var operations = new Category { Name = "Operations" };
            restart = Timestamp("Restart service", operations);
            var backup = Timestamp("Backup files", operations);
            context.AddRange(alice, bob, restart, backup);
            context.SaveChanges();

            Run(restart, alice, 1, WorkflowStateEnum.Completed);
            Run(restart, bob, 3, WorkflowStateEnum.Completed);
            Run(restart, alice, 4, WorkflowStateEnum.Started);
            Run(backup, alice, 2, WorkflowStateEnum.UnhandledException);
            Run(backup, bob, 5, WorkflowStateEnum.Aborted);
            context.SaveChanges();

            // The collaborators these paths call (user, parameter, licence, approval and logging
            // services); the user service has no language for the caller, so nothing is translated.
            var logging = new Mock<ILoggingService>();
            logging.Setup(l => l.LogException(It.IsAny<string>(), It.IsAny<Exception>())).ReturnsAsync(true);
            var users = new Mock<IUserManagementService>();
            service = new ReportingManagementService(context, users.Object, new Mock<IParametersManagementService>().Object,
                logging.Object, new Mock<ILicenseManagementService>().Object, new Mock<IApprovalManagementService>().Object);
            dashboards = new DashboardService(context, logging.Object, users.Object);
        }

        static WfTimestamp Timestamp(string name, Category category) => new WfTimestamp
        {
            WfVersion = new WfVersion { Name = "1.0", WfDisplayName = new WfDisplayName { DisplayName = name, Category = category } },
            Timestamp = new DateTime(2026, 1, 1), Filename = name + ".xaml", Type = "workflow", Description = name, Source = "<Activity />"
        };

        void Run(WfTimestamp timestamp, GroupChild user, int day, WorkflowStateEnum state)
        {
            var start = new DateTime(2026, 1, day, 10, 0, 0);
            context.WfLog.Add(new WfLog
            {
                WfGuid = Guid.NewGuid().ToString(), IdWfTimestamp = timestamp.Id, IdGroupChild = user.Id, Type = "action",
                StartTimestamp = start, EndTimestamp = state == WorkflowStateEnum.Started ? (DateTime?)null : start.AddMinutes(day),
                Data = state.ToString(), WorkflowStatusId = state
            });
        }

        public void Dispose()
        {
            context.Database.EnsureDeleted();
            context.Dispose();
        }

        [Fact]
        public async Task Executed_workflow_list_keeps_the_runs_the_filter_names_in_the_sort_asked_for()
        {
            var filter = new WorkflowReportingSummaryFiltersVM { ReportType = ReportType.ExecutionLogs, WorkflowNameFilter = "restart", SortColumn = ReportingSortColumnEnum.DESCExecAt };
            var report = await service.WorkflowReportingSummaryFiltered(filter);

            Assert.Equal(3, report.TotalCount);
            Assert.Equal(new[] { 4, 3, 1 }, report.WorkflowReports.Select(r => r.ExecTime.Day));
            Assert.All(report.WorkflowReports, r => Assert.Equal("Restart service", r.Name));
            Assert.Equal(@"corp\bob", report.WorkflowReports[1].User);
            Assert.Equal(TimeSpan.FromMinutes(3), report.WorkflowReports[1].ExecDuration);

            filter.UserFilter = "alice";
            filter.SortColumn = ReportingSortColumnEnum.ASCExecAt;
            report = await service.WorkflowReportingSummaryFiltered(filter);
            Assert.Equal(new[] { 1, 4 }, report.WorkflowReports.Select(r => r.ExecTime.Day));
        }

        [Fact]
        public async Task Dashboard_counts_completed_runs_against_failed_ones_for_everyone_or_one_user()
        {
            var all = await service.GetDashboardWfStatusInfoForUser(new DashboardWfStatusInfoDto());
            Assert.Equal(2, all.Completed);
            Assert.Equal(2, all.Error);

            var own = await service.GetDashboardWfStatusInfoForUser(new DashboardWfStatusInfoDto { UserId = alice.Id });
            Assert.Equal(1, own.Completed);
            Assert.Equal(1, own.Error);
        }

        [Fact]
        public async Task Unknown_ids_and_report_types_change_nothing_and_return_empty_answers()
        {
            Assert.False(await service.UpdateReportingParameterDN(restart.Id + 100, 1, "Server"));
            Assert.Empty(await service.GetReportingParametersForTimestamp(restart.Id + 100));
            Assert.Equal(string.Empty, await service.GetDataTableConfiguration(alice.Id, DataTableSection.ExecutionLogs, DataTableType.Parameters));
            Assert.False(await dashboards.DeleteDashboard(12345));

            var pending = await service.WorkflowReportingSummaryFiltered(new WorkflowReportingSummaryFiltersVM { ReportType = ReportType.PendingWorkflows });
            Assert.Equal(0, pending.TotalCount);
            Assert.Null(pending.WorkflowReports);
        }
    }
}
