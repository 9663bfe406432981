using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Moq;
using Newtonsoft.Json;
using Npgsql;
using RALVIDOR;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Scheduler;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.SchedulerManagementService;
using RALVIDOR.Flowster.SchedulerManagementService.Helper;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using Xunit;
using TenantDatabase = RALVIDOR.Flowster.DAL.TenantLibrary.Database.Database;

namespace Services.Scheduler.Tests
{
    /// <summary>
    /// The scheduler service on its own tenant database (flowster_scheduler_*), created from the
    /// context plus the scripts a new tenant runs, with a workflow version and its owner; schedules
    /// are made as the portal makes them: ScheduleWorkflow, then ScheduleDailyUpdate.
    /// </summary>
    public class SchedulerManagementServiceTests : IDisposable
    {
        static readonly string ServerConnection = Environment.GetEnvironmentVariable("FLOWSTER_TEST_DB")
            ?? "Host=localhost;Port=5432;Username=postgres;Password=postgres";

        readonly TenantDatabase database;
        readonly FlowsterContext context;
        readonly SchedulerManagementService service;
        readonly GroupChild owner;
        readonly WfTimestamp timestamp;

        public SchedulerManagementServiceTests()
        {
            var server = new NpgsqlConnectionStringBuilder(ServerConnection);
            database = new TenantDatabase
            {
                ServerName = server.Host,
                SqlInstance = server.Port.ToString(),
                DbName = "flowster_scheduler_" + Guid.NewGuid().ToString("N").Substring(0, 12),
                SQLAuthUser = server.Username,
                SqlAuthPassword = Encrypt.WithAES(server.Password, Globals.GetString(Globals.lsb))
            };
            context = new FlowsterContext(database);
            context.Database.EnsureCreated();
            foreach (string script in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sql"), "FK_WF_Schedule_Scheduler_*.sql"))
                context.Database.ExecuteSqlRaw(File.ReadAllText(script));

            owner = new GroupChild { Identifier = "jdoe", Domain = "corp", DisplayName = "John Doe", GroupChildType = new GroupChildType { Id = (int)GroupChildTypeEnum.User, Type = "User" } };
            var version = new WfVersion { Name = "1.0", WfDisplayName = new WfDisplayName { DisplayName = "Restart service", Category = new Category { Name = "Operations" } } };
            timestamp = new WfTimestamp { WfVersion = version, Timestamp = DateTime.UtcNow, Filename = "Restart.xaml", Type = "workflow", Description = "restart", Source = "<Activity />" };
            context.AddRange(owner, timestamp);
            context.SaveChanges();

            // The collaborators these paths call (user and logging services): the owner by id, no
            // user language, so nothing is translated.
            var users = new Mock<IUserManagementService>();
            users.Setup(u => u.GetUserById(owner.Id)).ReturnsAsync(new GroupChildDto(owner));
            users.Setup(u => u.GetUserLanguageId()).ReturnsAsync((int?)null);
            var logging = new Mock<ILoggingService>();
            logging.Setup(l => l.LogException(It.IsAny<string>(), It.IsAny<Exception>())).ReturnsAsync(true);

            service = new SchedulerManagementService(context, logging.Object, users.Object, null);
        }

        public void Dispose()
        {
            context.Database.EnsureDeleted();
            context.Dispose();
        }

        async Task<int> ScheduleDaily(DateTime start, string stopAfter = "", bool viewByAllUsers = true)
        {
            int id = await service.ScheduleWorkflow(new ScheduleWorkflowVM
            {
                StartTimestamp = start,
                Type = ScheduleType.Day,
                Parameters = new WorkflowStartParametersDto { TimestampId = timestamp.Id, IdGroupChild = owner.Id, Comments = "nightly" }
            });
            Assert.True(await service.ScheduleDailyUpdate(new ScheduleUpdateVM
            {
                DailyTimestampId = id.ToString(),
                Repeat = "1",
                ScheduleTime = start.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture),
                StopNever = (stopAfter == "").ToString(),
                After = stopAfter,
                IsViewByAllUsers = viewByAllUsers
            }));
            return id;
        }

        [Fact]
        public async Task A_daily_schedule_runs_first_at_its_start_and_its_settings_are_logged()
        {
            DateTime start = DateTime.Now.Date.AddDays(1).AddHours(10);
            int id = await ScheduleDaily(start);

            var daily = await service.GetRepetitiveTimestampScheduled(id, SchedulerType.Daily);
            Assert.Equal(start, daily.NextRunTime);
            Assert.Equal(1, daily.RepeatEachDaily);
            Assert.Equal("Restart service", daily.DisplayName);
            Assert.Equal("jdoe", daily.Identifier);
            Assert.Equal("nightly", daily.Comment);
            Assert.Equal(id, Assert.Single(await service.GetRepetitiveTimestampsScheduled()).IdWorkflowScheduled);

            var log = Assert.Single(await service.GetScheduleLogs(id));
            Assert.Equal(ScheduleLogType.Info, log.Type);
            Assert.Equal("John Doe", log.UserDisplayName);
            Assert.Equal("corp\\jdoe", log.FullUsername);
            var settings = JsonConvert.DeserializeObject<ScheduleLogSettingsVM>(log.Value);
            Assert.Equal(ScheduleType.Day, settings.ScheduledType);
            Assert.Equal(1, settings.ScheduledWfExtendedProperties.RepeatEach);
        }

        [Fact]
        public async Task A_daily_schedule_that_has_used_up_its_runs_leaves_the_running_schedules()
        {
            DateTime start = DateTime.Now.Date.AddDays(1).AddHours(10);
            int running = await ScheduleDaily(start, stopAfter: "3");
            int done = await ScheduleDaily(start, stopAfter: "2");
            foreach (var schedule in context.WfSchedule.Include(s => s.SchedulerDaily).ToList())
            {
                schedule.HasRun = true;
                schedule.SchedulerDaily.NumberOfExecutions = 2;
            }
            context.SaveChanges();

            Assert.Equal(running, Assert.Single(await service.GetRepetitiveTimestampsScheduled()).IdWorkflowScheduled);
            Assert.Equal(2, (await service.GetRepetitiveTimestampsScheduledAll()).Count);
        }

        [Fact]
        public async Task Unknown_ids_give_an_empty_schedule_no_log_and_false()
        {
            int id = await ScheduleDaily(DateTime.Now.Date.AddDays(1).AddHours(10));

            Assert.Equal(0, (await service.GetRepetitiveTimestampScheduled(id + 100, SchedulerType.Daily)).IdWorkflowScheduled);
            Assert.Equal(0, (await service.GetRepetitiveTimestampScheduled(id, SchedulerType.Weekly)).IdWorkflowScheduled);
            Assert.Empty(await service.GetScheduleLogs(id + 100));
            Assert.False(await service.UpdateScheduleOnce(new ScheduleOnceVM { ScheduleId = id + 100, StartTime = DateTime.Now }));
            Assert.False(await service.StopScheduled(id + 100));

            Assert.True(await service.StopScheduled(id));
            using (var check = new FlowsterContext(database))
            {
                Assert.Empty(check.WfSchedule);
                Assert.Empty(check.SchedulerDaily);
            }
        }

        [Fact]
        public async Task A_schedule_kept_to_its_user_is_not_shown_to_other_users()
        {
            DateTime start = DateTime.Now.Date.AddDays(1).AddHours(10);
            int shared = await ScheduleDaily(start);
            int own = await ScheduleDaily(start, viewByAllUsers: false);

            Assert.True(await service.GetScheduledWFUser(shared));
            Assert.False(await service.GetScheduledWFUser(own));
            Assert.False(await service.GetScheduledWFUser(own + 100));
        }
    }
}
