using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Microsoft.EntityFrameworkCore;
using EventService.Tests;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using Xunit;
using Serialization = RALVIDOR.Helpers.Serialization;

namespace ExecutionAgent.Tests
{
    /// <summary>The agent and its agent API, with the event service (029) started over that API.</summary>
    public sealed class EventAgent : IDisposable
    {
        public RunningAgent Agent { get; } = new RunningAgent();
        public EventServiceHost Events { get; }

        public EventAgent()
        {
            try
            {
                Events = new EventServiceHost(Agent.Api);
            }
            catch
            {
                Agent.Dispose();
                throw;
            }
        }

        public void Dispose()
        {
            Events.Dispose();
            Agent.Dispose();
        }
    }

    public class EventTests : IClassFixture<EventAgent>
    {
        readonly EventAgent _hosts;

        public EventTests(EventAgent hosts)
        {
            _hosts = hosts;
        }

        [Fact]
        public void Workflow_waiting_for_an_event_is_resumed_by_the_event_and_completes_with_its_comment()
        {
            var agent = _hosts.Agent;
            var pendingId = agent.Submit("Greet on event", WorkflowRunTests.Workflow(
                "<f:PersistWorkflowUntilEvent xmlns:f=\"clr-namespace:RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities.Flowster;assembly=RALVIDOR.Flowster.ActivityLibrary.Workflow\"" +
                " DisplayName=\"Wait\" Keyword=\"Order42\" Output=\"[Comment]\" TrackOutputs=\"Yes\" />",
                "<x:Property Name=\"Comment\" Type=\"OutArgument(x:String)\" />"));

            // Parked by the agent on 096's bookmark, waiting for the event.
            var parked = agent.WaitFor("parked workflow", c => c.PendingWorkflows.AsNoTracking().FirstOrDefault(x => x.Id == pendingId && x.Status == "persisted"));
            Assert.Equal("RALVIDORWaitingForEvent{Order42}", parked.BlockingBookmarkName);
            using (var context = agent.Api.Tenant())
                Assert.False(context.WfLog.Any(x => x.WfGuid == parked.WfGuid && x.WorkflowStatusId == WorkflowStateEnum.Completed));

            Assert.Equal(HttpStatusCode.OK, _hosts.Events.PostEventAsync(EventServiceHost.ValidToken, "Order42", "order shipped").Result);

            var log = agent.Finished(pendingId);
            Assert.True(log.WorkflowStatusId == WorkflowStateEnum.Completed, log.WorkflowStatusId + " " + log.ErrorMessage + "\n" + agent.Output);
            Assert.Equal(parked.WfGuid, log.WfGuid);
            var outputs = Serialization.DeserializeObject<List<KeyValuePair<string, object>>>(log.WfOutputs);
            Assert.Equal("order shipped", outputs.Single(x => x.Key == "Comment").Value);
            Assert.Equal("Hello Flowster", outputs.Single(x => x.Key == "Greeting").Value);
        }
    }
}
