using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RestApi.Tests;
using Xunit;
using Serialization = RALVIDOR.Helpers.Serialization;

namespace ExecutionAgent.Tests
{
    /// <summary>
    /// The REST API and the agent API over the same databases, and the agent started with the
    /// approval library (065) too: the REST API's user is the one who submits and approves.
    /// </summary>
    public sealed class ApprovingAgent : IDisposable
    {
        public RestApiHost Rest { get; } = new RestApiHost();
        public RunningAgent Agent { get; }

        public ApprovingAgent()
        {
            try
            {
                Agent = new RunningAgent(new AgentApi.Tests.AgentApiHost(Rest.MasterConnection), Rest.UserId, "065_RALVIDORFlowsterActivityLibraryA");
            }
            catch
            {
                Rest.Dispose();
                throw;
            }
        }

        public void Dispose()
        {
            Agent.Dispose();
            Rest.Dispose();
        }
    }

    public class ApprovalTests : IClassFixture<ApprovingAgent>
    {
        readonly ApprovingAgent _hosts;

        public ApprovalTests(ApprovingAgent hosts)
        {
            _hosts = hosts;
        }

        [Fact]
        public void Workflow_waits_at_its_approval_until_the_approver_votes_and_completes_with_the_vote()
        {
            var agent = _hosts.Agent;
            var approver = "custom\\" + RestApiHost.UserName;
            var pendingId = agent.Submit("Greet approved", WorkflowRunTests.Workflow(
                "<a:ApprovalWithNewValuesV2 DisplayName=\"Approve\" ApprovalUsers=\"" + approver + "\" NbDays=\"1\" DeactivateDefaultMails=\"True\"" +
                " OutputApproved=\"[Approved]\" TrackOutputs=\"Yes\" />",
                "<x:Property Name=\"Approved\" Type=\"OutArgument(x:Boolean)\" />"));

            // Registered for its approver when the run first parks at the approval.
            var guid = agent.WaitFor("workflow guid", c => c.PendingWorkflows.AsNoTracking().Where(x => x.Id == pendingId).Select(x => x.WfGuid).FirstOrDefault());
            var detail = agent.WaitFor("registered approval", c => c.ActivityApprovalDetail.AsNoTracking().FirstOrDefault(x => x.WfGuid == guid));
            Assert.Equal("toBeApproved", detail.Status);
            using (var context = agent.Api.Tenant())
                Assert.Equal(approver, context.ActivityApprovalRole.Single(x => x.Id == detail.IdActivityApprovalRole).Users);
            agent.WaitFor("persisted instance", c => c.InstancesTable.AsNoTracking().FirstOrDefault(x => x.Id == Guid.Parse(guid)));
            using (var context = agent.Api.Tenant())
                Assert.False(context.WfLog.Any(x => x.WfGuid == guid && x.WorkflowStatusId == WorkflowStateEnum.Completed));

            // The approver votes through the REST API.
            var token = _hosts.Rest.Token().Result;
            var response = _hosts.Rest.PostJson("api/Approval/approveByApi", new { IdGroupChild = _hosts.Rest.UserId.ToString(), WFGuid = guid, Vote = "yes", comment = "fine" }, token).Result;
            Assert.True(response.StatusCode == HttpStatusCode.OK, response.StatusCode + " " + response.Content.ReadAsStringAsync().Result + "\n" + _hosts.Rest.Output);
            Assert.Equal("true", response.Content.ReadAsStringAsync().Result);

            var log = agent.Finished(pendingId);
            Assert.True(log.WorkflowStatusId == WorkflowStateEnum.Completed, log.WorkflowStatusId + " " + log.ErrorMessage + "\n" + agent.Output);
            var outputs = Serialization.DeserializeObject<List<KeyValuePair<string, object>>>(log.WfOutputs);
            Assert.Equal(true, outputs.Single(x => x.Key == "Approved").Value);
            Assert.Equal("Hello Flowster", outputs.Single(x => x.Key == "Greeting").Value);
        }

        [Fact]
        public void Workflow_waiting_for_more_input_is_resumed_from_the_inbox_with_the_input()
        {
            var agent = _hosts.Agent;
            var assigned = "custom\\" + RestApiHost.UserName;
            var pendingId = agent.Submit("Greet with input", WorkflowRunTests.Workflow(
                "<w:WaitForMoreInputV47 DisplayName=\"Ask\" ParameterGroup=\"Unassigned Parameters\" startedBy=\"" + assigned + "\" NbDays=\"1\"" +
                " DeactivateDefaultMails=\"True\" TrackOutputs=\"Yes\" />"));

            // Registered as waiting for the assigned user's input when the run first parks.
            var guid = agent.WaitFor("workflow guid", c => c.PendingWorkflows.AsNoTracking().Where(x => x.Id == pendingId).Select(x => x.WfGuid).FirstOrDefault());
            var detail = agent.WaitFor("registered wait", c => c.ActivityApprovalDetail.AsNoTracking().FirstOrDefault(x => x.WfGuid == guid));
            Assert.Equal(ActivityType.WaitForMoreInput, detail.ActivityType);
            agent.WaitFor("persisted instance", c => c.InstancesTable.AsNoTracking().FirstOrDefault(x => x.Id == Guid.Parse(guid)));

            // The input is given through the REST API's inbox.
            var input = Serialization.SerializeObject(new Dictionary<string, object> { { "Answer", "from the inbox" } }, false);
            var response = _hosts.Rest.PostJson("api/Inbox/ResumeIdleWorkflow/" + guid, input, _hosts.Rest.Token().Result).Result;
            Assert.True(response.StatusCode == HttpStatusCode.OK, response.StatusCode + " " + response.Content.ReadAsStringAsync().Result + "\n" + _hosts.Rest.Output);
            Assert.Equal("true", response.Content.ReadAsStringAsync().Result);

            var log = agent.Finished(pendingId);
            Assert.True(log.WorkflowStatusId == WorkflowStateEnum.Completed, log.WorkflowStatusId + " " + log.ErrorMessage + "\n" + agent.Output);
            var tracking = agent.WaitFor("tracking", c => RunningAgent.Tracking(c, guid).Contains("Completed") ? RunningAgent.Tracking(c, guid) : null);
            Assert.Contains(tracking, x => x.Contains("Answer:from the inbox"));
            using (var context = agent.Api.Tenant())
                Assert.False(context.ActivityApprovalDetail.Any(x => x.WfGuid == guid), "the wait stays in the inbox");
        }
    }
}
