using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using Xunit;

namespace ExecutionAgent.Tests
{
    /// <summary>
    /// A stop asked through the REST API (api/Inbox/StopRunning, 138's StopRunningAsync) reaches the
    /// agent through the agent API's GetWorkflowsThatRequiresStop, and the agent aborts the run.
    /// </summary>
    public class StopTests : IClassFixture<ApprovingAgent>
    {
        readonly ApprovingAgent _hosts;

        public StopTests(ApprovingAgent hosts)
        {
            _hosts = hosts;
        }

        [Fact]
        public void Workflow_held_by_a_delay_is_stopped_from_the_rest_api_and_aborted_by_the_agent()
        {
            var agent = _hosts.Agent;
            var until = DateTime.Now.AddMinutes(30).ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            var pendingId = agent.Submit("Hold", WorkflowRunTests.Workflow("<w:Delay DisplayName=\"Hold\" inputDate=\"" + until + "\" />"));

            // Held at the delay's bookmark: the agent unloaded it through its instance store.
            var guid = agent.WaitFor("workflow guid", c => c.PendingWorkflows.AsNoTracking().Where(x => x.Id == pendingId).Select(x => x.WfGuid).FirstOrDefault());
            var instance = agent.WaitFor("held instance", c => c.InstancesTable.AsNoTracking().FirstOrDefault(x => x.Id == Guid.Parse(guid)));
            Assert.Equal("DelayBookmark", instance.BlockingBookmarks);
            agent.WaitFor("started log", c => c.WfLog.AsNoTracking().FirstOrDefault(x => x.WfGuid == guid && x.Data == "Hold started"));
            agent.WaitFor("unloaded", c => RunningAgent.Tracking(c, guid).Contains("Unloaded") ? "unloaded" : null);
            agent.WaitFor("idle log", c => c.WfLog.AsNoTracking().FirstOrDefault(x => x.WfGuid == guid && x.Data == "Workflow is idle and persisted"));
            WfLog firstLog;
            using (var context = agent.Api.Tenant())
                firstLog = context.WfLog.AsNoTracking().OrderBy(x => x.Id).First(x => x.WfGuid == guid);

            var request = new HttpRequestMessage(HttpMethod.Get, "api/Inbox/StopRunning/" + guid);
            request.Headers.Add("Authorization", "Bearer " + _hosts.Rest.Token().Result);
            var response = _hosts.Rest.Client.SendAsync(request).Result;
            Assert.True(response.StatusCode == HttpStatusCode.OK, response.StatusCode + " " + response.Content.ReadAsStringAsync().Result + "\n" + _hosts.Rest.Output);
            Assert.Equal("true", response.Content.ReadAsStringAsync().Result);

            if (firstLog.Data == "Workflow is idle and persisted")
            {
                // The Idle handler's log came in before the started one (the agent writes that after
                // Run()): StopRunningAsync sees a persisted run and aborts it itself.
                var aborted = agent.WaitFor("run aborted by the REST API", c => c.WfLog.AsNoTracking().FirstOrDefault(x => x.Id == firstLog.Id && x.WorkflowStatusId == WorkflowStateEnum.Aborted));
                Assert.Equal("Workflow is idle and Aborted", aborted.Data);
                agent.WaitFor("instance removed", c => c.InstancesTable.AsNoTracking().Any(x => x.Id == Guid.Parse(guid)) ? null : "removed");
            }
            else
            {
                // The agent loads the held instance and aborts it as canceled by the user.
                var log = agent.WaitFor("run aborted by the agent", c => c.WfLog.AsNoTracking().OrderBy(x => x.Id)
                    .FirstOrDefault(x => x.WfGuid == guid && x.ErrorMessage != null && x.ErrorMessage.Contains("Canceled by user")));
                Assert.True(log.WorkflowStatusId == WorkflowStateEnum.Aborted, log.WorkflowStatusId + " " + log.Data + "\n" + agent.Output);
                Assert.Null(log.WfOutputs);
            }
            agent.WaitFor("pending row cleared", c => c.PendingWorkflows.AsNoTracking().Any(x => x.Id == pendingId) ? null : "cleared");
            var tracking = agent.WaitFor("tracking", c => RunningAgent.Tracking(c, guid).Contains("Aborted") ? RunningAgent.Tracking(c, guid) : null);
            Assert.DoesNotContain("ReplaceResult Hello Flowster", tracking);
            using (var context = agent.Api.Tenant())
                Assert.False(context.WfLog.Any(x => x.WfGuid == guid && x.WorkflowStatusId == WorkflowStateEnum.Completed));
        }
    }
}
