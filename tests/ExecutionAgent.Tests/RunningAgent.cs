using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using AgentApi.Tests;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using Agents = RALVIDOR.Flowster.DAL.TenantLibrary.Database.Agents;
using MappingTenantAgent = RALVIDOR.Flowster.DAL.TenantLibrary.Database.MappingTenantAgent;
using Serialization = RALVIDOR.Helpers.Serialization;

namespace ExecutionAgent.Tests
{
    /// <summary>
    /// The agent API started with a tenant, an agent registered in it (as ExecutionAgentTests
    /// registers one) and started with the string (095) and workflow (096) activity libraries, and a
    /// user who submits workflows.
    /// </summary>
    public sealed class RunningAgent : IDisposable
    {
        readonly Process _agent;
        readonly string _folder;
        readonly StringBuilder _output = new StringBuilder();

        public AgentApiHost Api { get; }
        public RuntimeBinding Binding { get; }
        public int UserId { get; }

        public RunningAgent() : this(new AgentApiHost(), 0)
        {
        }

        /// <summary>Over the given agent API; userId 0 adds a user who submits.</summary>
        internal RunningAgent(AgentApiHost api, int userId, params string[] activityLibraries)
        {
            Api = api;
            var endpoint = "http://" + Environment.MachineName + ":8000/" + Guid.NewGuid().ToString("N");
            using (var context = Api.Tenant())
            {
                Binding = new RuntimeBinding { Endpoint = endpoint, RuntimeGroup = new RuntimeGroup { GroupName = "Agents" }, RuntimeType = new RuntimeType { Name = "Windows" } };
                context.RuntimeBinding.Add(Binding);
                var user = new GroupChild { Identifier = "runner", Domain = "local", DisplayName = "Runner" };
                if (userId == 0)
                    context.GroupChild.Add(user);
                context.SaveChanges();
                UserId = userId == 0 ? user.Id : userId;
            }
            using (var master = Api.Master())
            {
                master.MappingTenantAgent.Add(new MappingTenantAgent { IdTenant = Api.TenantId, Agents = new Agents { AgentName = Environment.MachineName, Endpoint = endpoint } });
                master.SaveChanges();
            }
            _agent = AgentProcess.Start(Api, _output, out _folder, new[] { "095_RALVIDORFlowsterActivityLibraryS", "096_RALVIDOR" }.Concat(activityLibraries).ToArray());
        }

        public string Output { get { lock (_output) return _output.ToString() + "\n--- agent API:\n" + Api.Output; } }

        /// <summary>
        /// Saves the workflow's source as a timestamp and queues it for this agent as the REST API's
        /// SubmitPendingWorkflow does; returns the PendingWorkflows id.
        /// </summary>
        public int Submit(string name, string xaml)
        {
            using (var context = Api.Tenant())
            {
                var timestamp = new WfTimestamp
                {
                    WfVersion = new WfVersion { Name = "1.0", WfDisplayName = new WfDisplayName { DisplayName = name, Category = new Category { Name = "IT", OrderIndex = 1 } } },
                    Timestamp = DateTime.UtcNow, Filename = name + ".xaml", Type = "workflow", Description = name, Source = xaml
                };
                context.WfTimestamp.Add(timestamp);
                context.SaveChanges();
                var start = new WorkflowStartParametersDto
                {
                    IdGroupChild = UserId, TimestampId = timestamp.Id, WorkflowDisplayName = name, Type = "workflow",
                    IdRuntimeGroup = Binding.IdRuntimeGroup, IdExecutionAgent = Binding.Id
                };
                var pending = new PendingWorkflows
                {
                    RuntimeGroupId = start.IdRuntimeGroup, RuntimeBindingId = start.IdExecutionAgent, Status = "submitted",
                    SubmittedAt = DateTime.UtcNow, WfId = start.TimestampId, WorkflwoStartParameters = Serialization.SerializeObject(start, false)
                };
                context.PendingWorkflows.Add(pending);
                context.SaveChanges();
                return pending.Id;
            }
        }

        /// <summary>Polls the tenant database until the query gives a value (two minutes at most).</summary>
        public T WaitFor<T>(string what, Func<FlowsterContext, T> query) where T : class
        {
            var deadline = DateTime.UtcNow.AddMinutes(2);
            while (true)
            {
                using (var context = Api.Tenant())
                {
                    var value = query(context);
                    if (value != null)
                        return value;
                }
                if (DateTime.UtcNow > deadline || _agent.HasExited)
                    throw new TimeoutException("No " + what + ":\n" + Output);
                Thread.Sleep(1000);
            }
        }

        // The run's first log once it has ended (completed with its outputs, or failed).
        public WfLog Finished(int pendingId)
        {
            var log = WaitFor("finished run", c =>
            {
                var guid = c.WfLog.AsNoTracking().Where(x => x.PendingWfId == pendingId).Select(x => x.WfGuid).FirstOrDefault();
                return c.WfLog.AsNoTracking().OrderBy(x => x.Id).FirstOrDefault(x => x.WfGuid == guid && (x.WfOutputs != null || x.WorkflowStatusId == WorkflowStateEnum.RuntimeError || x.WorkflowStatusId == WorkflowStateEnum.Aborted));
            });
            return log;
        }

        public static List<string> Tracking(RALVIDOR.Flowster.DAL.DtoLibrary.Contexts.FlowsterContext context, string guid) =>
            context.WfTrackingItem.AsNoTracking().Where(x => x.WfGuid == guid).SelectMany(x => x.WfTrackingItemValue).OrderBy(x => x.Timestamp).Select(x => x.Value).ToList();

        public void Dispose()
        {
            if (!_agent.HasExited)
                _agent.Kill();
            _agent.WaitForExit(10000);
            try { Directory.Delete(_folder, true); } catch (IOException) { }
            Api.Dispose();
        }
    }
}
