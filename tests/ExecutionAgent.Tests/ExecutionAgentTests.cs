using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using AgentApi.Tests;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using Xunit;
using Agents = RALVIDOR.Flowster.DAL.TenantLibrary.Database.Agents;
using MappingTenantAgent = RALVIDOR.Flowster.DAL.TenantLibrary.Database.MappingTenantAgent;

namespace ExecutionAgent.Tests
{
    /// <summary>
    /// The execution agent (121) started with its console switch from a copy of its output folder,
    /// its config pointing at the agent API (066) started by AgentApiHost.
    /// </summary>
    public class ExecutionAgentTests : IClassFixture<AgentApiHost>
    {
        readonly AgentApiHost _host;
        string _agentFolder;

        public ExecutionAgentTests(AgentApiHost host)
        {
            _host = host;
        }

        [Fact]
        public void Agent_registers_through_the_agent_api_and_reports_its_score()
        {
            RuntimeBinding binding;
            var endpoint = "http://" + Environment.MachineName + ":8000/" + Guid.NewGuid().ToString("N");
            using (var context = _host.Tenant())
            {
                binding = new RuntimeBinding { Endpoint = endpoint, RuntimeGroup = new RuntimeGroup { GroupName = "Agents" }, RuntimeType = new RuntimeType { Name = "Windows" } };
                context.RuntimeBinding.Add(binding);
                context.SaveChanges();
            }
            using (var master = _host.Master())
            {
                master.MappingTenantAgent.Add(new MappingTenantAgent { IdTenant = _host.TenantId, Agents = new Agents { AgentName = Environment.MachineName, Endpoint = endpoint } });
                master.SaveChanges();
            }

            var output = new StringBuilder();
            using (var agent = StartAgent(output))
            {
                try
                {
                    var deadline = DateTime.UtcNow.AddSeconds(60);
                    double? score = null;
                    while (DateTime.UtcNow < deadline && score == null)
                    {
                        Thread.Sleep(1000);
                        using (var context = _host.Tenant())
                            score = context.RuntimeBinding.Single(x => x.Id == binding.Id).LastScore;
                    }
                    string text;
                    lock (output) text = output.ToString();
                    Assert.Contains("Runtime Group:" + binding.IdRuntimeGroup, text);
                    Assert.True(score > 0, "no score reported:\n" + text);
                }
                finally
                {
                    if (!agent.HasExited)
                        agent.Kill();
                    agent.WaitForExit(10000);
                    try { Directory.Delete(_agentFolder, true); } catch (IOException) { }
                }
            }
        }

        Process StartAgent(StringBuilder output)
        {
            return AgentProcess.Start(_host, output, out _agentFolder);
        }
    }
}
