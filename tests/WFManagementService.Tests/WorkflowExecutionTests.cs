using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Moq;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Licenses;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Helpers;
using RALVIDOR.Products;
using Xunit;

namespace WFManagementService.Tests
{
    public class WorkflowExecutionTests : IClassFixture<WorkflowServiceFixture>
    {
        readonly WorkflowServiceFixture _db;

        public WorkflowExecutionTests(WorkflowServiceFixture db)
        {
            _db = db;
        }

        [Fact]
        public async Task Submitting_a_start_queues_a_submitted_row_with_its_start_parameters_and_runtime_group()
        {
            var start = new WorkflowStartParametersDto
            {
                TimestampId = _db.TimestampId,
                IdGroupChild = _db.UserId,
                IdRuntimeGroup = _db.RuntimeGroupId,
                IdExecutionAgent = -1,
                Type = "action",
                Parameters = Serialization.SerializeObject(new Dictionary<string, object> { { "ServiceName", "Spooler" } })
            };

            int id;
            using (var context = _db.NewContext())
                id = await _db.CreateService(context).SubmitPendingWorkflow(start);

            using (var context = _db.NewContext())
            {
                var row = context.PendingWorkflows.Single(p => p.Id == id);
                Assert.Equal("submitted", row.Status);
                Assert.Equal(_db.RuntimeGroupId, row.RuntimeGroupId);
                Assert.Equal(_db.TimestampId, row.WfId);
                var stored = Serialization.DeserializeObject<WorkflowStartParametersDto>(row.WorkflwoStartParameters);
                Assert.Equal(_db.UserId, stored.IdGroupChild);
                Assert.Equal("Spooler", Serialization.DeserializeObject<Dictionary<string, object>>(stored.Parameters)["ServiceName"]);
            }
        }

        [Fact]
        public async Task Stopping_a_running_workflow_marks_its_pending_row_stoprequired()
        {
            var guid = Guid.NewGuid().ToString();
            using (var context = _db.NewContext())
            {
                context.PendingWorkflows.Add(new PendingWorkflows { WfGuid = guid, Status = "handled", WfId = _db.TimestampId, Lock = true });
                context.WfLog.Add(new WfLog
                {
                    WfGuid = guid, IdWfTimestamp = _db.TimestampId, IdGroupChild = _db.UserId, StartTimestamp = DateTime.Now,
                    Type = "action", Data = "Restart service started", WorkflowStatusId = WorkflowStateEnum.Started
                });
                context.SaveChanges();
            }

            Tuple<int, string> result;
            using (var context = _db.NewContext())
                result = await _db.CreateService(context).StopRunning(guid);

            Assert.Equal("Workflow has been stopped", result.Item2);
            using (var context = _db.NewContext())
            {
                Assert.Equal("stoprequired", context.PendingWorkflows.Single(p => p.WfGuid == guid).Status);
                var log = context.WfLog.Single(l => l.WfGuid == guid);
                Assert.Equal(WorkflowStateEnum.Stopping, log.WorkflowStatusId);
                Assert.Equal("Restart service stopping", log.Data);
            }
        }

        [Fact]
        public async Task A_start_the_licence_refuses_returns_the_refusal_and_queues_nothing()
        {
            // No licence body and an install date two months back: the trial month is over, so the
            // product's own licence model refuses (no licence key exists here).
            var refusal = new LicenseInfo(new FlowsterLicense(string.Empty, DateTime.Now.AddMonths(-2)));
            var licence = new Mock<ILicenseManagementService>();
            licence.Setup(l => l.GetLicenseInfo()).ReturnsAsync(refusal);
            var users = new Mock<IUserManagementService>();
            users.Setup(u => u.GetUserForSamAccountAsync("jdoe", "corp")).ReturnsAsync(new GroupChildDto { Id = _db.UserId });
            var parameters = new Mock<IParametersManagementService>();
            parameters.Setup(p => p.GetWorkflowParametersWithGlobalVar(_db.TimestampId)).ReturnsAsync(new List<WorkflowParameterDto>());

            Tuple<int, object> result;
            int queuedBefore;
            using (var context = _db.NewContext())
            {
                queuedBefore = context.PendingWorkflows.Count();
                result = await _db.CreateService(context, licence.Object, users.Object, parameters.Object)
                    .StartTaskAsync(new WorkflowDataVM { TimestampId = _db.TimestampId }, "jdoe", "corp", true);
            }

            Assert.NotEqual(LicenseStatusEnum.Licensed, refusal.Status);
            Assert.NotEqual(LicenseStatusEnum.Trial, refusal.Status);
            Assert.Equal(400, result.Item1);
            Assert.Equal("Workflow could not be started, " + refusal.LicenseString, result.Item2.GetType().GetProperty("message").GetValue(result.Item2));
            using (var context = _db.NewContext())
                Assert.Equal(queuedBefore, context.PendingWorkflows.Count());
        }
    }
}
