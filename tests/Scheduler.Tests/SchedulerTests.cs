using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using Npgsql;
using RALVIDOR;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Helpers.Cryptography;
using RestApi.Tests;
using Xunit;

namespace Scheduler.Tests
{
    /// <summary>
    /// The scheduler as its program runs (mono ScheduledWorkflows.exe --console) against the REST
    /// API's fixture: one daily schedule due now and one due tomorrow; one scan.
    /// </summary>
    public sealed class SchedulerRun : IDisposable
    {
        public readonly RestApiHost Api = new RestApiHost();
        public readonly StringBuilder Output = new StringBuilder();
        public int DueId, NotDueId;
        public DateTime NotDueNext;
        readonly Process _process;

        public SchedulerRun()
        {
            // No licence here; with the settings' date two months back the trial month is over too.
            Api.Settings().SetSettingValue(RALVIDOR.Flowster.RestApi.Infrastructure.Enums.SettingEnum.SyncTime,
                DateTime.Now.AddMonths(-2).ToString(RALVIDOR.Helpers.Constants.DefaultFullDateFormat, System.Globalization.CultureInfo.InvariantCulture)).GetAwaiter().GetResult();
            // The platform's key pair, as SettingsController.ChangeRSAKeys keeps it.
            using (var rsa = new RSACryptoServiceProvider())
            using (var master = Api.Master())
            {
                master.AppSetting.Add(new RALVIDOR.Flowster.DAL.TenantLibrary.Database.AppSetting { Name = "KeyPb", Value = Encrypt.WithAES(rsa.ToXmlString(false), Globals.GetString(Globals.lsb)) });
                master.AppSetting.Add(new RALVIDOR.Flowster.DAL.TenantLibrary.Database.AppSetting { Name = "KeyPv", Value = Encrypt.WithAES(rsa.ToXmlString(true), Globals.GetString(Globals.lsb)) });
                master.SaveChanges();
            }
            using (var tenant = Api.Tenant())
            {
                foreach (string script in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sql"), "FK_WF_Schedule_Scheduler_*.sql"))
                    tenant.Database.ExecuteSqlRaw(File.ReadAllText(script));
                var start = new WorkflowStartParametersDto { TimestampId = Api.TimestampId, IdGroupChild = Api.UserId, WorkflowDisplayName = "Restart service" };
                WfSchedule Daily(DateTime next) => new WfSchedule
                {
                    IdGroupChild = Api.UserId, IdWfTimestamp = Api.TimestampId, StartTime = DateTime.Now.AddDays(-1), SubmitedAt = DateTime.Now.AddDays(-1),
                    CompiledWorkflow = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(start)), SchedulerType = 0, NextExecutionTime = next,
                    SchedulerDaily = new SchedulerDaily { RepeatEach = 1, Start = DateTime.Now.AddDays(-1), StopNever = true }
                };
                var due = Daily(DateTime.Now.AddSeconds(-30));
                NotDueNext = DateTime.Now.AddDays(1);
                var notDue = Daily(NotDueNext);
                notDue.StartTime = notDue.SchedulerDaily.Start = NotDueNext;
                tenant.WfSchedule.AddRange(due, notDue);
                tenant.SaveChanges();
                DueId = due.Id;
                NotDueId = notDue.Id;
            }

            var server = new NpgsqlConnectionStringBuilder(RestApiHost.ServerConnection);
            string masterName;
            using (var master = Api.Master())
                masterName = ((DbContext)master).Database.GetDbConnection().Database;
            var here = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            var info = new ProcessStartInfo("mono", "ScheduledWorkflows.exe --console")
            {
                WorkingDirectory = Path.Combine(here.Parent.Parent.Parent.Parent.Parent.FullName, "090_ScheduledWorkflows", "bin", here.Parent.Name, here.Name),
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            };
            info.EnvironmentVariables["flowster_ConnectionStrings__FlowsterMasterConnectionString"] =
                $"Host={server.Host};Port={server.Port};Database={masterName};Username={server.Username};Password=" + Encrypt.WithAES(server.Password, Globals.GetString(Globals.lsb));
            info.EnvironmentVariables["flowster_AppSettings__RestApi"] = Api.Client.BaseAddress.ToString().TrimEnd('/');
            info.EnvironmentVariables["flowster_WorkflowSchedulingSettings__Interval"] = "1h";
            info.EnvironmentVariables["flowster_WorkflowSchedulingSettings__AgentRetries"] = "2";
            _process = new Process { StartInfo = info };
            _process.OutputDataReceived += (s, e) => { lock (Output) Output.AppendLine(e.Data); };
            _process.ErrorDataReceived += (s, e) => { lock (Output) Output.AppendLine(e.Data); };
            _process.Start();
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();

            // The first scan follows the autostart call, ten seconds after the start.
            var deadline = DateTime.Now.AddSeconds(120);
            while (DateTime.Now < deadline && !_process.HasExited && !Output.ToString().Contains("Scanning for workflows completed"))
                Thread.Sleep(1000);
        }

        public void Dispose()
        {
            try { if (!_process.HasExited) _process.Kill(); _process.WaitForExit(10000); } catch (InvalidOperationException) { }
            Api.Dispose();
        }
    }

    public class SchedulerTests : IClassFixture<SchedulerRun>
    {
        readonly SchedulerRun _run;
        public SchedulerTests(SchedulerRun run) { _run = run; }

        const string Started = "Sending HTTP request POST ";

        [Fact]
        public void A_daily_schedule_due_now_is_started_through_the_REST_API_which_refuses_it_without_a_licence()
        {
            // The scheduler asks the REST API to start it; the API checks the licence and, with none
            // here, queues nothing, so no agent takes it and the scheduler logs the dropped run.
            Assert.Contains(Started + _run.Api.Client.BaseAddress + "api/tasks/RunWorkflowWithLanguage", _run.Output.ToString());
            Assert.Contains("RunWorkflowAsync - GetLicense", _run.Api.Output.ToString());
            Assert.DoesNotContain("RunWorkflowAsync - GetLicense End", _run.Api.Output.ToString());
            using (var tenant = _run.Api.Tenant())
            {
                Assert.Empty(tenant.PendingWorkflows.ToList());
                var logged = tenant.Log.Where(l => l.ApplicationHash == "Scheduling").Select(l => l.Message).ToList();
                Assert.Single(logged.Where(m => m.StartsWith("Recurring pending workflow deleted because of the fallback flag agent timeout for: Restart service")));
                // A recurring run no agent took counts as run (the fallback).
                Assert.True(tenant.WfSchedule.Single(w => w.Id == _run.DueId).HasRun);
            }
        }

        [Fact]
        public void A_daily_schedule_not_due_is_not_started()
        {
            // One scan: only the due schedule is sent to the REST API.
            Assert.Single(Regex.Matches(_run.Output.ToString(), Regex.Escape(Started) + ".*RunWorkflowWithLanguage").Cast<Match>());
            using (var tenant = _run.Api.Tenant())
            {
                var notDue = tenant.WfSchedule.Single(w => w.Id == _run.NotDueId);
                Assert.False(notDue.HasRun);
                Assert.Equal(_run.NotDueNext, notDue.NextExecutionTime.Value, TimeSpan.FromSeconds(1));
            }
        }
    }
}
