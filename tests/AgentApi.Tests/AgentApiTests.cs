using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using Xunit;
using Agents = RALVIDOR.Flowster.DAL.TenantLibrary.Database.Agents;

namespace AgentApi.Tests
{
    /// <summary>
    /// The routes the execution agent (121) calls, through HTTP against the started agent API, with
    /// the bodies the agent sends.
    /// </summary>
    public class AgentApiTests : IClassFixture<AgentApiHost>
    {
        readonly AgentApiHost _host;

        public AgentApiTests(AgentApiHost host)
        {
            _host = host;
        }

        [Fact]
        public void Submitted_workflow_goes_to_the_agent_with_the_best_score_and_is_then_locked()
        {
            var tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            RuntimeBinding low, high;
            using (var context = _host.Tenant())
            {
                var group = new RuntimeGroup { GroupName = "Group " + tag };
                var type = new RuntimeType { Name = "Windows" };
                low = new RuntimeBinding { Endpoint = "http://low-" + tag + ":8000", RuntimeGroup = group, RuntimeType = type };
                high = new RuntimeBinding { Endpoint = "http://high-" + tag + ":8000", RuntimeGroup = group, RuntimeType = type };
                context.RuntimeBinding.AddRange(low, high);
                context.SaveChanges();
            }
            using (var master = _host.Master())
            {
                master.Agents.Add(new Agents { AgentName = "LOW-" + tag, Endpoint = low.Endpoint });
                master.Agents.Add(new Agents { AgentName = "HIGH-" + tag, Endpoint = high.Endpoint });
                master.SaveChanges();
            }
            // Each agent pushes its score before asking for work.
            Assert.True(_host.Post<bool>("api/Agent/WriteLastScore", Tuple.Create(low.Id, 120f)));
            Assert.True(_host.Post<bool>("api/Agent/WriteLastScore", Tuple.Create(high.Id, 850f)));

            var parameters = new byte[] { 1, 2, 3, 4 };
            var pending = new PendingWorkflows
            {
                WfGuid = Guid.NewGuid().ToString(), Status = "submitted", SubmittedAt = DateTime.Now,
                RuntimeGroupId = low.IdRuntimeGroup, WorkflwoStartParameters = parameters
            };
            using (var context = _host.Tenant())
            {
                context.PendingWorkflows.Add(pending);
                context.SaveChanges();
            }

            Assert.Null(_host.Post<Tuple<int, byte[]>>("api/Agent/GetPendingWorkflowTask", new KeyValuePair<string, int>("low-" + tag, low.IdRuntimeGroup)));
            var task = _host.Post<Tuple<int, byte[]>>("api/Agent/GetPendingWorkflowTask", new KeyValuePair<string, int>("high-" + tag, high.IdRuntimeGroup));
            Assert.Equal(pending.Id, task.Item1);
            Assert.Equal(parameters, task.Item2);
            Assert.Null(_host.Post<Tuple<int, byte[]>>("api/Agent/GetPendingWorkflowTask", new KeyValuePair<string, int>("high-" + tag, high.IdRuntimeGroup)));

            using (var context = _host.Tenant())
            {
                var row = context.PendingWorkflows.AsNoTracking().Single(x => x.Id == pending.Id);
                Assert.True(row.Lock);
                Assert.Equal("handled", row.Status);
                Assert.Equal(high.Id, row.RuntimeBindingId);
                Assert.NotNull(row.HandledAt);
            }
        }

        [Fact]
        public void Durable_instance_saved_by_the_agent_is_loaded_back()
        {
            var id = Guid.NewGuid();
            var instance = new SystemInstancesTable
            {
                Id = id, BlockingBookmarks = "RALVIDORWaitingForEvent_" + id, ExecutionStatus = "Idle",
                ComplexDataProperties = new byte[] { 9, 8, 7 }, MetadataProperties = new byte[] { 6, 5 },
                IsInitialized = true, IsSuspended = false, LastMachineRunOn = "AGENT01",
                LastUpdated = new DateTime(2026, 3, 4, 5, 6, 7), CreationTime = DateTime.UtcNow
            };
            Assert.True(_host.Post<bool>("api/Agent/SetDurableInstance", instance));

            var loaded = _host.Post<SystemInstancesTable>("api/Agent/GetDurableInstance", id.ToString());
            Assert.Equal(id, loaded.Id);
            Assert.Equal(instance.BlockingBookmarks, loaded.BlockingBookmarks);
            Assert.Equal(instance.ComplexDataProperties, loaded.ComplexDataProperties);
            Assert.Equal(instance.MetadataProperties, loaded.MetadataProperties);
            Assert.Equal("AGENT01", loaded.LastMachineRunOn);
            Assert.Equal(instance.LastUpdated, loaded.LastUpdated);
        }

        [Fact]
        public void Tracking_records_posted_by_the_agent_are_stored()
        {
            var guid = Guid.NewGuid().ToString();
            int userId;
            using (var context = _host.Tenant())
            {
                var user = new GroupChild { Identifier = "runner", Domain = "local", DisplayName = "Runner" };
                context.GroupChild.Add(user);
                context.SaveChanges();
                userId = user.Id;
            }
            var first = new DateTime(2026, 5, 6, 7, 8, 9);
            var info = new
            {
                UserId = userId,
                Guid = guid,
                FromDesigner = false,
                Tracking = new List<KeyValuePair<string, DateTime>>
                {
                    new KeyValuePair<string, DateTime>("Sequence Executing", first),
                    new KeyValuePair<string, DateTime>("WriteLine Closed", first.AddSeconds(2))
                }
            };
            Assert.True(_host.Post<bool>("api/Agent/UpdateTrackingItems", info));

            using (var context = _host.Tenant())
            {
                var item = context.WfTrackingItem.Include(x => x.WfTrackingItemValue).Single(x => x.WfGuid == guid);
                Assert.Equal(userId, item.IdGroupChild);
                Assert.Equal(new[] { "Sequence Executing", "WriteLine Closed" }, item.WfTrackingItemValue.OrderBy(v => v.Timestamp).Select(v => v.Value));
                Assert.Equal(first, item.WfTrackingItemValue.Min(v => v.Timestamp));
            }
        }

        [Fact]
        public void Parked_run_marks_its_own_log_persisted_and_deleting_its_instance_clears_it()
        {
            var guid = Guid.NewGuid().ToString();
            var user = new GroupChild { Identifier = "parker", Domain = "local", DisplayName = "Parker" };
            var timestamp = new WfTimestamp
            {
                WfVersion = new WfVersion { Name = "1.0", WfDisplayName = new WfDisplayName { DisplayName = "Park", Category = new Category { Name = "IT", OrderIndex = 1 } } },
                Timestamp = DateTime.UtcNow, Filename = "Park.xaml", Type = "workflow", Description = "Park", Source = "<Activity />"
            };
            using (var context = _host.Tenant())
            {
                context.AddRange(user, timestamp);
                context.SaveChanges();
            }
            // The agent logs the run, then its idle row; its status update rewrites the run's log.
            foreach (var state in new[] { WorkflowStateEnum.Started, WorkflowStateEnum.Persisted })
                Assert.True(_host.Post<bool>("api/Agent/InsertWorkflowLog", new WfLog { WfGuid = guid, Data = "Park " + state, Type = "workflow", IdGroupChild = user.Id, IdWfTimestamp = timestamp.Id, StartTimestamp = DateTime.Now, WorkflowStatusId = state }));
            Assert.True(_host.Post<bool>("api/Agent/UpdateWorkflowStatus", Tuple.Create(guid, (int)WorkflowStateEnum.Persisted)));

            Assert.True(_host.Post<bool>("api/Agent/UpdatePersistanceLogs", Tuple.Create<string, int, DateTime?, DateTime?, string>(guid, user.Id, DateTime.UtcNow, null, "started")));
            Func<bool[]> persisted = () => { using (var context = _host.Tenant()) return context.WfLog.Where(x => x.WfGuid == guid).OrderBy(x => x.Id).Select(x => x.Persisted == true).ToArray(); };
            Assert.Equal(new[] { true, false }, persisted());

            _host.Post<bool>("api/Agent/DeleteDurableInstance/true", guid);
            Assert.Equal(new[] { false, false }, persisted());
        }

        [Fact]
        public void Exception_logged_by_an_agent_is_stored_in_the_tenant_log()
        {
            var message = "Run failed " + Guid.NewGuid().ToString("N");
            var body = new
            {
                LoggingDetails = new { ComponentIP = "10.1.2.3", ClientDiscoveryGuid = "agent-7" },
                ApplicationHash = "ExecutionAgent",
                UserName = "svc-agent",
                Message = message,
                Exception = new { Type = "System.InvalidOperationException", Message = "The bookmark was not found" }
            };
            Assert.True(_host.Post<bool>("api/Logging/LogException", body));

            using (var context = _host.Tenant())
            {
                var log = context.Log.Single(x => x.Message.StartsWith(message));
                Assert.Equal("Error", log.Type);
                Assert.Equal("ExecutionAgent", log.ApplicationHash);
                Assert.Equal("svc-agent", log.Username);
                Assert.Equal(message + " on 10.1.2.3 with guid agent-7 for tenant " + _host.TenantDatabase.Id, log.Message);
                Assert.Contains("The bookmark was not found", log.Exception);
            }
        }
    }
}
