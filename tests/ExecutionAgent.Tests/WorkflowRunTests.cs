using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using Xunit;
using Serialization = RALVIDOR.Helpers.Serialization;

namespace ExecutionAgent.Tests
{
    /// <summary>
    /// Workflows queued in the tenant database are pulled by the started agent (121) from the agent
    /// API, loaded from their XAML and run; what they report reaches the tenant database.
    /// </summary>
    public class WorkflowRunTests : IClassFixture<RunningAgent>
    {
        readonly RunningAgent _agent;

        public WorkflowRunTests(RunningAgent agent)
        {
            _agent = agent;
        }

        // A Designer-saved workflow: the string library's Replace writes its result to the workflow's
        // out argument Greeting, after the given steps.
        internal static string Workflow(string steps, string members = "") =>
            "<Activity x:Class=\"Greet\" xmlns=\"http://schemas.microsoft.com/netfx/2009/xaml/activities\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\"" +
            " xmlns:s=\"clr-namespace:RALVIDOR.Flowster.ActivityLibrary.StringOperations.Activities;assembly=RALVIDOR.Flowster.ActivityLibrary.StringOperations\"" +
            " xmlns:w=\"clr-namespace:RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities;assembly=RALVIDOR.Flowster.ActivityLibrary.Workflow\"" +
            " xmlns:a=\"clr-namespace:RALVIDOR.Flowster.ActivityLibrary.ApprovalBPM.Activities;assembly=RALVIDOR.Flowster.ActivityLibrary.ApprovalBPM\">" +
            "<x:Members><x:Property Name=\"Greeting\" Type=\"OutArgument(x:String)\" />" + members + "</x:Members>" +
            "<Sequence DisplayName=\"Greet\">" + steps +
            "<s:StringReplace DisplayName=\"Replace\" Source=\"Hello agent\" OldText=\"agent\" NewText=\"Flowster\" Output=\"[Greeting]\" TrackOutputs=\"Yes\" />" +
            "</Sequence></Activity>";

        [Fact]
        public void Pending_workflow_is_pulled_run_and_completed_with_its_outputs_and_tracking()
        {
            var pendingId = _agent.Submit("Greet", Workflow(""));

            var log = _agent.Finished(pendingId);
            Assert.True(log.WorkflowStatusId == WorkflowStateEnum.Completed, log.WorkflowStatusId + " " + log.ErrorMessage + "\n" + _agent.Output);
            var outputs = Serialization.DeserializeObject<List<KeyValuePair<string, object>>>(log.WfOutputs);
            Assert.Equal("Hello Flowster", outputs.Single(x => x.Key == "Greeting").Value);
            var tracking = _agent.WaitFor("tracking", c => RunningAgent.Tracking(c, log.WfGuid).Contains("Completed") ? RunningAgent.Tracking(c, log.WfGuid) : null);
            Assert.Contains("ReplaceResult Hello Flowster", tracking);
            using (var context = _agent.Api.Tenant())
                Assert.False(context.PendingWorkflows.Any(x => x.Id == pendingId), "the pending row stays:\n" + _agent.Output);
        }

        [Fact]
        public void Workflow_persisted_at_its_bookmark_is_resumed_and_completes()
        {
            var pendingId = _agent.Submit("Greet later", Workflow("<w:PersistWorkflowState DisplayName=\"Wait\" PersistAction=\"Unload\" />"));

            // Unloaded at the bookmark: the instance store saved it through the agent API.
            var instance = _agent.WaitFor("persisted instance", c =>
            {
                var guid = c.PendingWorkflows.AsNoTracking().Where(x => x.Id == pendingId).Select(x => x.WfGuid).FirstOrDefault();
                System.Guid id;
                return System.Guid.TryParse(guid, out id) ? c.InstancesTable.AsNoTracking().FirstOrDefault(x => x.Id == id) : null;
            });
            Assert.Equal("RALVIDORPersistBookmarkWithUnload_{Wait}", instance.BlockingBookmarks);
            using (var context = _agent.Api.Tenant())
                Assert.False(context.WfLog.Any(x => x.WfGuid == instance.Id.ToString() && x.WorkflowStatusId == WorkflowStateEnum.Completed));

            // Resumed as the REST API resumes a workflow at its bookmark.
            using (var context = _agent.Api.Tenant())
            {
                var pending = context.PendingWorkflows.Single(x => x.Id == pendingId);
                pending.RequiresResume = true;
                pending.Status = "handled";
                pending.BlockingBookmarkName = instance.BlockingBookmarks;
                context.SaveChanges();
            }

            var log = _agent.Finished(pendingId);
            Assert.True(log.WorkflowStatusId == WorkflowStateEnum.Completed, log.WorkflowStatusId + " " + log.ErrorMessage + "\n" + _agent.Output);
            Assert.Equal(instance.Id.ToString(), log.WfGuid);
            var outputs = Serialization.DeserializeObject<List<KeyValuePair<string, object>>>(log.WfOutputs);
            Assert.Equal("Hello Flowster", outputs.Single(x => x.Key == "Greeting").Value);
            var tracking = _agent.WaitFor("tracking", c => RunningAgent.Tracking(c, log.WfGuid).Contains("Completed") ? RunningAgent.Tracking(c, log.WfGuid) : null);
            Assert.Contains("Unloaded", tracking);
            Assert.Contains("Resumed", tracking);
        }

        [Fact]
        public void Workflow_persisted_until_a_time_is_resumed_by_the_agent_api_once_it_has_passed()
        {
            var until = System.DateTime.Now.AddSeconds(20);
            var pendingId = _agent.Submit("Greet at", Workflow("<w:PersistWorkflowStateUntil DisplayName=\"Until\" inputDate=\"" +
                until.ToString("dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "\" TrackOutputs=\"Yes\" />"));

            var instance = _agent.WaitFor("instance persisted until", c =>
            {
                var guid = c.PendingWorkflows.AsNoTracking().Where(x => x.Id == pendingId).Select(x => x.WfGuid).FirstOrDefault();
                System.Guid id;
                return System.Guid.TryParse(guid, out id) ? c.InstancesTable.AsNoTracking().FirstOrDefault(x => x.Id == id) : null;
            });
            Assert.Equal("RALVIDORPersistUntil{" + until.ToUniversalTime().ToString("dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "}", instance.BlockingBookmarks);

            // Nothing marks it for resume: the agent API hands it back once the time has passed.
            var log = _agent.Finished(pendingId);
            Assert.True(log.WorkflowStatusId == WorkflowStateEnum.Completed, log.WorkflowStatusId + " " + log.ErrorMessage + "\n" + _agent.Output);
            Assert.True(System.DateTime.Now >= until);
            var tracking = _agent.WaitFor("tracking", c => RunningAgent.Tracking(c, log.WfGuid).Contains("Completed") ? RunningAgent.Tracking(c, log.WfGuid) : null);
            Assert.Contains(tracking, x => x.Contains("Resuming Workflow"));
            Assert.Contains("ReplaceResult Hello Flowster", tracking);
        }

        [Fact]
        public void Workflow_whose_activity_throws_ends_aborted_with_the_error_logged()
        {
            var pendingId = _agent.Submit("Greet wrongly", Workflow("<s:StringRemove DisplayName=\"Cut\" Source=\"Hello\" StartPosition=\"10\" />"));

            var log = _agent.Finished(pendingId);
            Assert.Equal(WorkflowStateEnum.Aborted, log.WorkflowStatusId);
            Assert.Contains("An error has occurred", log.ErrorMessage);
            var tracking = _agent.WaitFor("tracking", c => RunningAgent.Tracking(c, log.WfGuid).Contains("Terminated") ? RunningAgent.Tracking(c, log.WfGuid) : null);
            Assert.Contains(tracking, x => x.StartsWith("An error has occurred"));
        }
    }
}
