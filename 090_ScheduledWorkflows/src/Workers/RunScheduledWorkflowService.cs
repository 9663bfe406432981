/*
 * Runs a hosted background loop that waits ten seconds, triggers auto-start workflows for each
 * tenant, and then repeatedly scans each tenant's database for scheduled workflows. For each
 * schedule it finds, the scan adds a processing-queue row tagged with this machine's name. It asks
 * CheckRunDate whether a one-off or repeating schedule (minutely, hourly, daily, weekly, monthly
 * or yearly) is due, and submits due runs through the tasks service. After a submission it polls
 * for the run's GUID, stores the next execution time, optionally emails the owner, logs the
 * schedule's parameters and applies the agent-fallback clean-up. Each tenant pass ends by deleting
 * this machine's queue rows and stopping schedules that WhereCall no longer keeps. The timing
 * helpers share the WfSchedule fields NextExecutionTime, SubmitedAt, HasRun and LastExecutionTime,
 * so the order in which the scan reads and writes them matters.
 */
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using ScheduledWorkflows.Interfaces;
using ScheduledWorkflows.Options;
using System;
using System.Linq;
using System.Threading;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Collections.Generic;
using Microsoft.CSharp.RuntimeBinder;
using RALVIDOR.Helpers;
using Itenso.TimePeriod;
using ScheduledWorkflows.Context;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using System.Globalization;
using Newtonsoft.Json;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Exceptions;

namespace ScheduledWorkflows.Workers
{
    /// <summary>
    /// ExecuteAsync is the entry point the host calls. The other members are helpers it reaches
    /// directly or through one another, and they work on one tenant context at a time.
    /// </summary>
    public class RunScheduledWorkflowService : BackgroundService
    {
        private readonly ILogger<RunScheduledWorkflowService> _logger;
        /// <summary>
        /// The master context supplies the tenant list and the tenant-to-database mapping that
        /// every per-tenant operation looks up first. It is held for the lifetime of the service.
        /// </summary>
        private readonly FlowsterMasterContext _flowsterMasterContext;
        /// <summary>
        /// This object supplies the scan interval from GetWorkflowInterval, in milliseconds (it is
        /// divided by 1000 for the log). It also supplies AgentRetries for GUID polling,
        /// EnableInfoLogging for the submission message and EnableAgentFallback for removing
        /// pending workflows that never got a GUID.
        /// </summary>
        private readonly WorkflowSchedulingSettings _options;
        /// <summary>
        /// Creates a tenant context from a database name. Each use below sits in a using block, so
        /// each context lives only for one tenant pass or one helper call.
        /// </summary>
        private readonly IFlowsterContextFactory _contextFactory;
        private readonly AppSettings _appSettings;
        /// <summary>
        /// Starts workflows, runs a tenant's auto-start workflows and resolves a pending workflow's
        /// GUID. Only those three calls are used here.
        /// </summary>
        private readonly ITasksService _tasksService;
        /// <summary>
        /// Looks up an account's email address and sends the optional scheduled-run notification
        /// mail.
        /// </summary>
        private readonly ISettingsService _settingsService;
        /// <summary>
        /// Persists exceptions and info messages against a tenant id. Callers pass -1 where no
        /// tenant is in scope.
        /// </summary>
        private readonly ILoggingService _loggingService;

        /// <summary>
        /// Reads Value from both options wrappers once and keeps the resulting objects, so the loop
        /// runs with the settings taken at construction.
        /// </summary>
        public RunScheduledWorkflowService(IOptions<WorkflowSchedulingSettings> workflowOptions,
                ILogger<RunScheduledWorkflowService> logger, FlowsterMasterContext flowsterMasterContext,
                IFlowsterContextFactory contextFactory, IOptions<AppSettings> appOptions, ITasksService tasksService,
                ISettingsService settingsService, ILoggingService loggingService)
        {
            _logger = logger;
            _flowsterMasterContext = flowsterMasterContext;
            _options = workflowOptions.Value;
            _contextFactory = contextFactory;
            _appSettings = appOptions.Value;
            _tasksService = tasksService;
            _settingsService = settingsService;
            _loggingService = loggingService;
        }
        /// <summary>
        /// Does the startup work once (the delay, then auto-start per tenant), then loops a scan
        /// and a wait until the host signals shutdown.
        /// </summary>
        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            _logger.LogDebug("Scanning for workflows to run is starting.");
            // The callback only logs when shutdown is requested. Stopping the loop relies on the
            // IsCancellationRequested check and on the cancellable Task.Delay below.
            stoppingToken.Register(() => _logger.LogDebug("Scanning for workflows to run is stopping."));

            //Autostart workflows in every tenant's database
            Thread.Sleep(10000);

            // The tenant list is read only after the blocking ten-second sleep above, so
            // auto-start work cannot begin before that delay has passed.
            var tenants = await _flowsterMasterContext.Tenant.ToListAsync();
            // With no tenants, nothing is auto-started and control goes straight to the scan loop.
            if (tenants != null && tenants.Count > 0)
            {
                // Tenants are processed one after another. An exception from RunAutoStartWorkflows
                // is not caught here, so it ends ExecuteAsync before the scan loop starts.
                foreach (var tenant in tenants)
                {
                    _logger.LogDebug("Starting autostart workflows on tenant: " + tenant.Name + " with id " + tenant.Id);
                    await _tasksService.RunAutoStartWorkflows(tenant.Id);
                }
            }

            // Every pass is wrapped in its own try, so a failed scan is logged and the loop still
            // waits and tries again on the next interval.
            while (!stoppingToken.IsCancellationRequested)
            {
                try
                {
                    //Tasks
                    await CheckScheduledWorkflowsAsync();
                }
                catch (Exception e)
                {
                    // The exception is stored with tenant id -1 because a failure at this level is
                    // not tied to a single tenant. Per-tenant failures are already caught inside
                    // CheckScheduledWorkflowsAsync.
                    await _loggingService.LogException(e, "ExpiredWorkflowsService", -1);
                    _logger.LogError(e, e.Message);
                }

                // The interval is in milliseconds. For example, an interval of 60000 logs "Will
                // wait 60 seconds".
                _logger.LogInformation($"Scanning for workflows completed. Will wait {_options.GetWorkflowInterval() / 1000} seconds until next check.");
                // The delay sits outside the try. If stoppingToken is cancelled during the wait,
                // Task.Delay throws OperationCanceledException, which ends ExecuteAsync instead of
                // being logged as a scan error.
                await Task.Delay(_options.GetWorkflowInterval(), stoppingToken);
            }
        }

        /// <summary>
        /// Stops scheduled workflows that no longer qualify to run.
        /// </summary>
        /// <returns>void</returns>
        private async Task CheckAndStopScheduled(RALVIDOR.Flowster.DAL.DtoLibrary.Contexts.FlowsterContext context, int tenantId)
        {
            // Any exception in this method is logged and swallowed, so the caller's tenant pass
            // still completes. Because StopScheduled rethrows, one failed stop also skips the
            // remaining schedules of this tenant for this pass.
            try
            {
                var details = new List<WfSchedule>();
                // This is the keep set. All schedules are loaded first and then filtered in memory
                // with WhereCall, because that is a C# method that cannot be translated into SQL.
                // WhereCall reads the scheduler navigation that matches SchedulerType, which is
                // why all six Includes are needed.
                details = (await context.WfSchedule
                    .Include(x => x.SchedulerWeekly)
                    .Include(x => x.SchedulerDaily)
                    .Include(x => x.SchedulerMonthly)
                    .Include(x => x.SchedulerYearly)
                    .Include(x => x.SchedulerMinutely)
                    .Include(x => x.SchedulerHourly)
                    .AsNoTracking()
                    .ToListAsync()).Where(WhereCall).ToList();

                // This is the second, unfiltered load of every schedule. It is compared against
                // the keep set by Id, so a schedule absent from the keep set is stopped.
                var allWFS = await context.WfSchedule
                    .Include(x => x.SchedulerWeekly)
                    .Include(x => x.SchedulerDaily)
                    .Include(x => x.SchedulerMonthly)
                    .Include(x => x.SchedulerYearly)
                    .Include(x => x.SchedulerMinutely)
                    .Include(x => x.SchedulerHourly)
                    .AsNoTracking()
                    .Select(ax => ax)
                    .ToListAsync();

                // Example: schedules 1, 2 and 3 with a keep set of {1, 3} leads to one
                // StopScheduled(2) call. StopScheduled opens its own tenant context rather than
                // using the one passed in here.
                foreach (var wfs in allWFS)
                {
                    //Check if this is among the schedules that are still running, if not: stop it
                    if (!details.Any(a => a.Id == wfs.Id))
                    {
                        //Run stop
                        await StopScheduled(wfs.Id, tenantId);
                    }
                }
            }
            catch (Exception e)
            {
                // The log label names this method so stop failures can be told apart from scan
                // failures in the stored exceptions.
                await _loggingService.LogException(e, "CheckAndStopScheduled()", tenantId);
                _logger.LogError(e, "CheckAndStopScheduled(): " + e.Message);
            }
        }

        /// <summary>
        /// Stages deletion of every ScheduleParameters row whose IdScheduled equals scheduleId,
        /// then saves the context. SaveChangesAsync commits everything pending on that context, so
        /// removals staged earlier by the caller are written here too. It returns true only if the
        /// save wrote at least one row. It returns false when nothing changed or an exception
        /// occurred; exceptions are logged with tenant -1.
        /// </summary>
        private async Task<bool> RemoveScheduleParameters(int scheduleId, FlowsterContext flowsterContext)
        {
            try
            {
                // The query is not run here. RemoveRange enumerates it, which loads the matching
                // rows as tracked entities so they can be marked deleted.
                var scheduleParameters = flowsterContext.ScheduleParameters
                    .Where(schedule => schedule.IdScheduled == scheduleId);

                flowsterContext.ScheduleParameters.RemoveRange(scheduleParameters);
                var result = await flowsterContext.SaveChangesAsync();

                return result > 0;
            }
            catch (Exception exception)
            {
                await _loggingService.LogException(exception, "RemoveScheduleParameters()", -1);
            }

            return false;
        }

        /// <summary>
        /// Deletes a schedule and what hangs off it in the tenant database: the scheduler row of
        /// its type, its processing-queue rows, the WfSchedule row and its ScheduleParameters. It
        /// returns false without changes when the schedule is missing or its state is anything but
        /// Activated. It returns true after the final save. Outer failures are logged and rethrown.
        /// </summary>
        public async Task<bool> StopScheduled(int id, int tenantId)
        {
            try
            {
                // Resolves the tenant's database name from the first mapping row and gives it to
                // the context factory. The same lookup appears in GetWorkflowStartParameters and
                // CheckScheduledWorkflowsAsync.
                var database = await _flowsterMasterContext.MappingTenantDatabase
                    .Where(d => d.IdTenant == tenantId)
                    .Select(t => t.Database)
                    .FirstOrDefaultAsync();

                using (var context = _contextFactory.CreateTenantContext(database))
                {
                    //Wfschedule details
                    var details = await context.WfSchedule
                        .Include(x => x.SchedulerDaily)
                        .Include(x => x.SchedulerMonthly)
                        .Include(x => x.SchedulerYearly)
                        .Include(x => x.SchedulerMinutely)
                        .Include(x => x.SchedulerHourly)
                        .AsNoTracking()
                        .Where(apd => apd.Id.Equals(id))
                        .FirstOrDefaultAsync();
                    if (details == null)
                        return false;

                    // A null state counts as Activated here, so schedules with no state are still
                    // removed. ActivationPending and Deactivated schedules are left untouched.
                    if (details.ScheduleWfState.GetValueOrDefault(ScheduleWfState.Activated) != ScheduleWfState.Activated)
                        return false;

                    //Remove sechduler
                    if (details.SchedulerId != null && details.SchedulerType != null)
                    {
                        if (details.SchedulerType.Value == 0)
                        {
                            var item = await context.SchedulerDaily.FirstOrDefaultAsync(a => a.Id == details.SchedulerId.Value);
                            if (item != null)
                            {
                                context.SchedulerDaily.Remove(item);
                            }
                        }
                        else if (details.SchedulerType.Value == 1)
                        {
                            var item = await context.SchedulerWeekly
                                .FirstOrDefaultAsync(a => a.Id == details.SchedulerId.Value);
                            if (item != null)
                            {
                                context.SchedulerWeekly.Remove(item);
                            }
                        }
                        else if (details.SchedulerType.Value == 2)
                        {
                            var item = await context.SchedulerMonthly.FirstOrDefaultAsync(a => a.Id == details.SchedulerId.Value);
                            if (item != null)
                            {
                                context.SchedulerMonthly.Remove(item);
                            }
                        }
                        else if (details.SchedulerType.Value == 3)
                        {
                            var item = await context.SchedulerYearly.FirstOrDefaultAsync(a => a.Id == details.SchedulerId.Value);
                            if (item != null)
                            {
                                context.SchedulerYearly.Remove(item);
                            }
                        }
                        else if (details.SchedulerType.Value == 4)
                        {
                            var item = await context.SchedulerMinutely.FirstOrDefaultAsync(a => a.Id == details.SchedulerId.Value);
                            if (item != null)
                            {
                                context.SchedulerMinutely.Remove(item);
                            }
                        }
                        else if (details.SchedulerType.Value == 5)
                        {
                            var item = await context.SchedulerHourly.FirstOrDefaultAsync(a => a.Id == details.SchedulerId.Value);
                            if (item != null)
                            {
                                context.SchedulerHourly.Remove(item);
                            }
                        }
                    }

                    // Failures while staging the queue, schedule and parameter removals are logged
                    // here. Execution then still reaches the save below and returns true.
                    try
                    {
                        //Remove any processing items
                        var proc_queues_del = await context.WfScheduleProcessingQueue.Where(x => x.IdWfSchedule == id).ToListAsync();
                        if (proc_queues_del.Count > 0)
                        {
                            context.WfScheduleProcessingQueue.RemoveRange(proc_queues_del);
                        }

                        //Remove wfschedule
                        var wfScheduleToBeDeleted = await context.WfSchedule.FirstOrDefaultAsync(a => a.Id == details.Id);
                        if (wfScheduleToBeDeleted != null) context.WfSchedule.Remove(wfScheduleToBeDeleted);
                        // RemoveScheduleParameters calls SaveChangesAsync on this same context.
                        // That commits the scheduler, queue and schedule removals staged above
                        // together with the parameter rows, before the save that follows.
                        await RemoveScheduleParameters(id, context);
                    }
                    catch (Exception ex)
                    {
                        await _loggingService.LogException(ex, "StopScheduledInner()", tenantId);
                        _logger.LogError(ex, "StopScheduledInner(): " + ex.Message);
                    }

                    // Commits whatever is still pending. If RemoveScheduleParameters already saved
                    // everything, this writes nothing, but the method still returns true.
                    await context.SaveChangesAsync();
                    return true;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "StopScheduled()", tenantId);
                _logger.LogError(ex, "StopScheduled(): " + ex.Message);
                // Rethrown after logging, so CheckAndStopScheduled sees the failure and stops
                // processing the rest of the tenant's schedules.
                throw ex;
            }
        }

        /// <summary>
        /// Builds the start parameters for a scheduled run from the schedule's CompiledWorkflow
        /// bytes. It overlays values stored in ScheduleParameters for the scheduler id found inside
        /// those bytes. The result is whatever DTO is held when the method ends. If the first
        /// deserialization fails with an error other than the deprecated-XML one, that is the empty
        /// DTO created here, and the caller still submits it.
        /// </summary>
        private async Task<WorkflowStartParametersDto> GetWorkflowStartParameters(byte[] compiledWorkflow, RALVIDOR.Flowster.DAL.TenantLibrary.Database.Tenant tenant)
        {
            WorkflowStartParametersDto startParametersDto = new WorkflowStartParametersDto();
            try
            {
                try
                {
                    // The catch for XMLSerializationDeprecatedException further down handles this
                    // call by reading the bytes in the deprecated XML layout and converting them,
                    // with no parameter overlay.
                    startParametersDto = Serialization.DeserializeObject<WorkflowStartParametersDto>(compiledWorkflow, throwExceptionIfXMLDeserialization: true);

                    //Update the start parameters for scheduled workflows
                    var database = await _flowsterMasterContext.MappingTenantDatabase
                        .Where(d => d.IdTenant == tenant.Id)
                        .Select(t => t.Database)
                        .FirstOrDefaultAsync();

                    using (var context = _contextFactory.CreateTenantContext(database))
                    {
                        // The same bytes are read a second time as UTF-8 JSON into a dynamic
                        // object, only to pick out WFSchedulerId.
                        var jsonStr = System.Text.Encoding.UTF8.GetString(compiledWorkflow);
                        dynamic jsonStrObj = JsonConvert.DeserializeObject(jsonStr);

                        // The value is converted to int through dynamic binding. A failure there
                        // falls to the outer handlers, and the DTO deserialized above is returned
                        // without the overlay.
                        int schedulerID = jsonStrObj.WFSchedulerId;

                        // The stored parameters are selected by the scheduler id taken from the
                        // compiled JSON. If none exist, the DTO is returned exactly as
                        // deserialized.
                        var scheduledParameters = await context.ScheduleParameters.Where(s => s.IdScheduled == schedulerID)
                            .ToListAsync();

                        if (scheduledParameters.Count > 0)
                        {
                            Dictionary<string, dynamic> scheduledParametersDict = new Dictionary<string, dynamic>();
                            // The indexer overwrites, so if two rows share a Name the later one in
                            // query order wins.
                            foreach (ScheduleParameters sch in scheduledParameters) scheduledParametersDict[sch.Name] = sch.Value;

                            Dictionary<string, dynamic> startingParameters = new Dictionary<string, dynamic>();
                            if (startParametersDto != null)
                            {
                                try
                                {
                                    // The DTO's Parameters bytes hold the workflow's own parameter
                                    // dictionary. The stored values are merged into it.
                                    startingParameters = Serialization.DeserializeObject<Dictionary<string, dynamic>>(startParametersDto.Parameters);

                                    //update the parameters existing in the altready scheduled parameters
                                    foreach (KeyValuePair<string, dynamic> entry in scheduledParametersDict)
                                    {
                                        // Only keys the workflow already has are overwritten.
                                        // Stored names it does not declare are dropped. Example:
                                        // starting {A:1, B:2} with stored {B:5, C:9} gives {A:1,
                                        // B:5}.
                                        if (startingParameters.ContainsKey(entry.Key))
                                        {
                                            startingParameters[entry.Key] = entry.Value;
                                        }
                                    }

                                    // The merged dictionary is serialized back and replaces
                                    // Parameters, so the workflow starts with the stored values.
                                    byte[] wfParameters = Serialization.SerializeObject<Dictionary<string, dynamic>>(startingParameters);
                                    startParametersDto.Parameters = wfParameters;
                                }
                                catch (Exception exception)
                                {
                                    // If the merge fails, the bytes are read again as the
                                    // deprecated XML layout and converted, which replaces the DTO
                                    // and discards any merge. The original error is then logged.
                                    // Exceptions from this fallback itself propagate to the
                                    // handlers below.
                                    var xmlDeprecated = Serialization.DeserializeFromXMLDeprecated<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Deprecated.WorkflowStartParametersDeprecated>(compiledWorkflow, true);
                                    startParametersDto = xmlDeprecated.ConvertToCurrentDto();
                                    await _loggingService.LogException(exception, "Error in serialization while updating Scheduler parameters", -1);
                                }
                            }
                        }
                    }
                }
                catch (XMLSerializationDeprecatedException)
                {
                    var xmlDeprecated = Serialization.DeserializeFromXMLDeprecated<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Deprecated.WorkflowStartParametersDeprecated>(compiledWorkflow, true);
                    startParametersDto = xmlDeprecated.ConvertToCurrentDto();
                }
            }
            catch (Exception exception)
            {
                // Logs the error under the tenant id and also logs an info line under tenant -1.
                // The DTO held at this point is still returned to the caller.
                await _loggingService.LogException(exception, "GetWorkflowStartParameters()", tenant.Id);
                _logger.LogError("Error occured for tenant: " + tenant.Name + ".");
                _logger.LogError(exception, exception.Message);
                await _loggingService.LogInfo("WF can not be Started", -1);
            }

            return startParametersDto;
        }

        /// <summary>
        /// Check whether a scheduled record is still active and must be kept.
        /// </summary>
        private bool WhereCall(WfSchedule apd)
        {
            // Decides whether CheckAndStopScheduled keeps a schedule. One that has not run yet is
            // always kept. One that has run with no SchedulerType (a one-off that has fired) is
            // dropped. A repeating one is kept when its matching scheduler has StopNever true, or
            // StopAfter of at least 1 above the execution count, or StopNever false with StopOn
            // still in the future.
            if (apd.HasRun == true)
            {
                // The schedule type selects which scheduler navigation each rule below reads. If
                // that navigation is null, the dereference throws and CheckAndStopScheduled's
                // catch ends the stop pass for the whole tenant.
                if (apd.HasRun == true && apd.SchedulerType != null)
                {
                    if (apd.SchedulerType == 1 && apd.SchedulerWeekly.StopNever == true) return true;
                    if (apd.SchedulerType == 0 && apd.SchedulerDaily.StopNever == true) return true;
                    if (apd.SchedulerType == 2 && apd.SchedulerMonthly.StopNever == true) return true;
                    if (apd.SchedulerType == 3 && apd.SchedulerYearly.StopNever == true) return true;
                    if (apd.SchedulerType == 4 && apd.SchedulerMinutely.StopNever == true) return true;
                    if (apd.SchedulerType == 5 && apd.SchedulerHourly.StopNever == true) return true;
                    // Example: StopAfter 5 with 3 executions keeps the schedule, while 5
                    // executions does not. A null NumberOfExecutions counts as 0, and a null or
                    // zero StopAfter never keeps it by this rule.
                    if (apd.SchedulerType == 1 && (apd.SchedulerWeekly.StopAfter != null && apd.SchedulerWeekly.StopAfter >= 1 && apd.SchedulerWeekly.StopAfter > apd.SchedulerWeekly.NumberOfExecutions.GetValueOrDefault())) return true;
                    if (apd.SchedulerType == 0 && (apd.SchedulerDaily.StopAfter != null && apd.SchedulerDaily.StopAfter >= 1 && apd.SchedulerDaily.StopAfter > apd.SchedulerDaily.NumberOfExecutions.GetValueOrDefault())) return true;
                    if (apd.SchedulerType == 2 && (apd.SchedulerMonthly.StopAfter != null && apd.SchedulerMonthly.StopAfter >= 1 && apd.SchedulerMonthly.StopAfter > apd.SchedulerMonthly.NumberOfExecutions.GetValueOrDefault())) return true;
                    if (apd.SchedulerType == 3 && (apd.SchedulerYearly.StopAfter != null && apd.SchedulerYearly.StopAfter >= 1 && apd.SchedulerYearly.StopAfter > apd.SchedulerYearly.NumberOfExecutions.GetValueOrDefault())) return true;
                    if (apd.SchedulerType == 4 && (apd.SchedulerMinutely.StopAfter != null && apd.SchedulerMinutely.StopAfter >= 1 && apd.SchedulerMinutely.StopAfter > apd.SchedulerMinutely.NumberOfExecutions.GetValueOrDefault())) return true;
                    if (apd.SchedulerType == 5 && (apd.SchedulerHourly.StopAfter != null && apd.SchedulerHourly.StopAfter >= 1 && apd.SchedulerHourly.StopAfter > apd.SchedulerHourly.NumberOfExecutions.GetValueOrDefault())) return true;
                    // These rules apply only when StopNever is explicitly false. A null StopOn
                    // makes the comparison false, so such a schedule is not kept by this rule.
                    if (apd.SchedulerType == 0 && apd.SchedulerDaily.StopNever == false && apd.SchedulerDaily.StopOn > DateTime.Now) return true;
                    if (apd.SchedulerType == 1 && apd.SchedulerWeekly.StopNever == false && apd.SchedulerWeekly.StopOn > DateTime.Now) return true;
                    if (apd.SchedulerType == 2 && apd.SchedulerMonthly.StopNever == false && apd.SchedulerMonthly.StopOn > DateTime.Now) return true;
                    if (apd.SchedulerType == 3 && apd.SchedulerYearly.StopNever == false && apd.SchedulerYearly.StopOn > DateTime.Now) return true;

                    if (apd.SchedulerType == 4 && apd.SchedulerMinutely.StopNever == false && apd.SchedulerMinutely.StopOn > DateTime.Now) return true;
                    if (apd.SchedulerType == 5 && apd.SchedulerHourly.StopNever == false && apd.SchedulerHourly.StopOn > DateTime.Now) return true;
                    // No keep rule matched, so this repeating schedule is handed to StopScheduled.
                    return false;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Check the scheduled workflows if they have to run
        /// </summary>
        /// <returns>void</returns>
        private async Task CheckScheduledWorkflowsAsync()
        {
            // One scan pass, tenant by tenant. For each tenant it selects candidate schedules,
            // writes one queue row per candidate for this machine and saves them together. Each
            // candidate is then re-read, and a run starts only when the schedule has exactly one
            // queue row, it belongs to this machine, and CheckRunDate says it is due. Finally it
            // deletes this machine's queue rows and runs CheckAndStopScheduled.
            var tenants = await _flowsterMasterContext.Tenant.ToListAsync();
            if(tenants != null && tenants.Count > 0)
            {
                foreach (var tenant in tenants)
                {
                    // Each tenant has its own try, so a missing database, a failed query or a
                    // failed save for one tenant is logged and the next tenant is still scanned.
                    try
                    {
                        var database = await _flowsterMasterContext.MappingTenantDatabase
                            .Where(d => d.IdTenant == tenant.Id)
                            .Select(t => t.Database)
                            .FirstOrDefaultAsync();

                        using (var context = _contextFactory.CreateTenantContext(database))
                        {
                            //Search for scheduled workflows that are not in the processing queue and this records or they are repetitive.
                            var lastScheduledWorkflows = await context.WfSchedule
                                .Include(w => w.WfScheduleProcessingQueue)
                                .Where(w => !w.Aborted
                                            && w.ScheduleWfState != ScheduleWfState.Deactivated
                                            && ((!(bool)w.HasRun && w.WfScheduleProcessingQueue.Count == 0)
                                                || (w.SchedulerType != null && w.WfScheduleProcessingQueue.Count == 0)))
                                .OrderBy(w => w.StartTime)
                                .ToListAsync();

                            // The lowercase machine name is compared against lowered
                            // TriggerMachine values, because queue rows store the name in its
                            // original casing.
                            string machineName = Environment.MachineName.ToLowerInvariant();
                            if (lastScheduledWorkflows.Count > 0)
                            {
                                var processingList = new List<WfScheduleProcessingQueue>();

                                foreach (WfSchedule workflow in lastScheduledWorkflows)
                                {
                                    try
                                    {
                                        // Each queue row records this machine's name and local
                                        // time. It acts as this machine's claim on the schedule
                                        // for the rest of the pass.
                                        var newProcessingItem = new WfScheduleProcessingQueue()
                                        {
                                            IdWfSchedule = workflow.Id,
                                            IdWfTimestamp = workflow.IdWfTimestamp,
                                            ProcessingTimestamp = DateTime.Now,
                                            TriggerMachine = Environment.MachineName
                                        };

                                        // A pending activation becomes Activated here. The tracked
                                        // change is saved with the queue rows below, before the
                                        // schedule is even checked for being due.
                                        if (workflow.ScheduleWfState == ScheduleWfState.ActivationPending)
                                        {
                                            workflow.ScheduleWfState = ScheduleWfState.Activated;
                                        }

                                        processingList.Add(newProcessingItem);
                                    }
                                    catch (Exception ex)
                                    {
                                        await _loggingService.LogException(ex, "Error preparing a scheduled workflow for execution:", tenant.Id);
                                        _logger.LogError(ex, "Error preparing a scheduled workflow for execution: " + ex.Message);
                                    }
                                }

                                // All claims are saved in one call before any run decisions. From
                                // here on, other machines scanning the same tenant database can
                                // see these rows.
                                context.WfScheduleProcessingQueue.AddRange(processingList);
                                await context.SaveChangesAsync();

                                foreach (WfSchedule workflow in lastScheduledWorkflows)
                                {
                                    try
                                    {
                                        //Check if the scheduled workflow time start has passed
                                        var workflowProcesses = await context.WfScheduleProcessingQueue
                                                    .Where(w => w.IdWfSchedule == workflow.Id)
                                                    .ToListAsync();

                                        // The candidates are tracked, so the schedule CheckRunDate
                                        // loads by Id from this context is the same instance as
                                        // workflow. Its changes to NextExecutionTime, SubmitedAt
                                        // and the execution counters show up on workflow
                                        // immediately.
                                        bool checkRunResult = await CheckRunDate(workflow.StartTime, workflow.Id, context, tenant);
                                        // Saves CheckRunDate's timing changes whether or not a run
                                        // follows. This covers the case where a late slot was
                                        // skipped and the schedule moved forward.
                                        await context.SaveChangesAsync();
                                        // May write a FINISHED schedule log entry. This runs for
                                        // every candidate and does not affect whether the run
                                        // starts.
                                        await LogScheduleStatus(workflow, context, tenant.Id);

                                        // A run starts only when this machine is the single
                                        // claimant and the schedule is due. Otherwise only the
                                        // save after this block happens.
                                        if ((workflowProcesses.Count == 1
                                                    && workflowProcesses.Any(p => p.TriggerMachine.ToLowerInvariant() == machineName))
                                                && checkRunResult)
                                        {
                                            //Get parameters
                                            WorkflowStartParametersDto workflowStartParameters = await GetWorkflowStartParameters(workflow.CompiledWorkflow, tenant);

                                            var workflowDetails = new KeyValuePair<string, WorkflowStartParametersDto>("en", workflowStartParameters);

                                            //Start workflow
                                            await Task.Run(async () =>
                                            {
                                                var startWfResult = await _tasksService.StartWorkflowAsync(workflowDetails, tenant.Id);
                                                // The first key of the start result is taken as the
                                                // pending workflow id. An empty result gives 0,
                                                // which skips the success log and the polling loop.
                                                int pendingWfId = startWfResult.Keys.FirstOrDefault();
                                                bool hasRunRepetitive = false;

                                                int tries = 0;
                                                if (pendingWfId > 0)
                                                {
                                                    if (_options.EnableInfoLogging)
                                                    {
                                                        await _loggingService.LogInfo($"Workflow submitted successfully: {workflowDetails.Value.WorkflowDisplayName} at {DateTime.Now.ToString(RALVIDOR.Helpers.Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture)}", tenant.Id);
                                                    }
                                                }
                                                string WorkflowGuid = null;
                                                // Polls for the GUID up to AgentRetries times,
                                                // pausing one second after each empty answer.
                                                // Example: with AgentRetries 5 and the GUID arriving
                                                // on the third call, the loop waits about two
                                                // seconds. If no GUID arrives, HasRun and the timing
                                                // fields stay as they were.
                                                while (pendingWfId > 0 && string.IsNullOrWhiteSpace(WorkflowGuid) && tries < _options.AgentRetries)
                                                {
                                                    WorkflowGuid = await _tasksService.GetPendingWorkflowGuidAsync(pendingWfId, tenant.Id);

                                                    if (string.IsNullOrWhiteSpace(WorkflowGuid))
                                                    {
                                                        await Task.Delay(1000);
                                                    }
                                                    else
                                                    {
                                                        // A GUID means the agent picked up the run, so the
                                                        // schedule is marked run and stamped. For repeating
                                                        // schedules the type-specific helper computes the
                                                        // next slot from the SubmitedAt that CheckRunDate
                                                        // just set.
                                                        workflow.HasRun = true;
                                                        workflow.LastExecutionTime = DateTime.Now;
                                                        hasRunRepetitive = true;
                                                        // A one-off schedule has no next slot, so the
                                                        // polling loop ends here.
                                                        if (workflow.SchedulerType == null)
                                                        {
                                                            break;
                                                        }

                                                        switch (workflow.SchedulerType)
                                                        {
                                                            case 0:
                                                                workflow.NextExecutionTime = await GetWfDailyNextRunTime(workflow);
                                                                break;
                                                            case 1:
                                                                workflow.NextExecutionTime = await GetWfWeeklyNextRunTime(workflow);
                                                                break;
                                                            case 2:
                                                                workflow.NextExecutionTime = await GetWfMonthlyNextRunTime(workflow);
                                                                break;
                                                            case 3:
                                                                workflow.NextExecutionTime = await GetWfYearlyNextRunTime(workflow);
                                                                break;
                                                            case 4:
                                                                workflow.NextExecutionTime = await GetWfMinutelyNextRunTime(workflow);
                                                                break;
                                                            case 5:
                                                                workflow.NextExecutionTime = await GetWfHourlyNextRunTime(workflow);
                                                                break;
                                                        }
                                                        // This break leaves the polling loop after a GUID
                                                        // was found. The break statements inside the switch
                                                        // only end the switch.
                                                        break;
                                                    }

                                                    // Counted only for attempts that returned an empty
                                                    // GUID.
                                                    tries++;
                                                }

                                                try
                                                {
                                                    // The notification mail is sent only when the tenant
                                                    // setting NotifyWfSchedule reads "true" in any
                                                    // letter case.
                                                    var sendMail = context.AppSetting.FirstOrDefault(x => x.Name == "NotifyWfSchedule");

                                                    if (sendMail != null && sendMail.Value.ToString().ToLower() == "true")
                                                    {
                                                        // The recipient is the GroupChild whose Id matches
                                                        // IdGroupChild from the start parameters. With no
                                                        // match, no mail is sent.
                                                        var user = context.GroupChild.FirstOrDefault(x => x.Id == workflowStartParameters.IdGroupChild);

                                                        if (user != null)
                                                        {
                                                            var notifyUserEmail = await _settingsService.GetEmailForAccountAsync(user.Identifier, user.Domain, tenant.Id);
                                                            // Subject and content are fixed strings passed along
                                                            // with the workflow display name and the recipient's
                                                            // id.
                                                            var sendMailWithTranlsationsModel = new ScheduledWorkflows.Entities.SendMailWithTranslationsModel()
                                                            {
                                                                EmailAddress = notifyUserEmail,
                                                                EmailSubject = "workflow_scheduled_notification",
                                                                EmailContent = "was_scheduled_and_started",
                                                                WorkflowName = workflowStartParameters.WorkflowDisplayName,
                                                                UserId = user.Id
                                                            };

                                                            await _settingsService.SendMailAsync(sendMailWithTranlsationsModel, tenant.Id);
                                                        }
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    // Mail failures are logged and swallowed, so
                                                    // parameter logging and fallback handling still run.
                                                    await _loggingService.LogException(ex, "Workflow scheduled notification:", tenant.Id);
                                                    _logger.LogError(ex, "Workflow scheduled notification: " + ex.Message);
                                                }

                                                // Here the stored parameters are selected by the
                                                // schedule's own Id. The start-parameter overlay
                                                // selected them by the scheduler id from the
                                                // compiled JSON.
                                                var scheduledParameters = await context.ScheduleParameters.Where(s => s.IdScheduled == workflow.Id)
                                                                .ToListAsync();

                                                if (scheduledParameters.Count > 0)
                                                {
                                                    // WorkflowGuid is still null when polling failed,
                                                    // and the parameter log rows are then written with a
                                                    // null GUID.
                                                    await LogParameters(workflow.IdWfTimestamp, WorkflowGuid, scheduledParameters, context, tenant.Id);
                                                }

                                                // Applies when the schedule's Fallback is not true
                                                // (false or null) and agent fallback is enabled. A
                                                // one-off that never got a GUID is marked Aborted,
                                                // so later scans skip it. A repeating one that got
                                                // no GUID this time is marked HasRun. In both cases
                                                // the pending workflow is removed if it still has no
                                                // GUID.
                                                if (workflow.Fallback != true && _options.EnableAgentFallback)
                                                {
                                                    if (workflow.SchedulerType == null)
                                                    {
                                                        if (!workflow.HasRun)
                                                        {
                                                            workflow.Aborted = true;

                                                            var pendingWorkflow = await context.PendingWorkflows.FirstOrDefaultAsync(pw => pw.Id == pendingWfId && String.IsNullOrWhiteSpace(pw.WfGuid));
                                                            if (pendingWorkflow != null) context.PendingWorkflows.Remove(pendingWorkflow);
                                                            await _loggingService.LogInfo($"Scheduled once pending workflow deleted because of the fallback flag agent timeout for: {workflowDetails.Value.WorkflowDisplayName} at {DateTime.Now.ToString(RALVIDOR.Helpers.Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture)}", tenant.Id);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (!hasRunRepetitive)
                                                        {
                                                            workflow.HasRun = true;

                                                            var pendingWorkflow = await context.PendingWorkflows.FirstOrDefaultAsync(pw => pw.Id == pendingWfId && String.IsNullOrWhiteSpace(pw.WfGuid));
                                                            if (pendingWorkflow != null) context.PendingWorkflows.Remove(pendingWorkflow);
                                                            await _loggingService.LogInfo($"Recurring pending workflow deleted because of the fallback flag agent timeout for: {workflowDetails.Value.WorkflowDisplayName} at {DateTime.Now.ToString(RALVIDOR.Helpers.Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture)}", tenant.Id);
                                                        }
                                                    }
                                                }

                                                // This block applies to one-off schedules that never
                                                // got a GUID whenever EnableAgentFallback is on,
                                                // whatever their Fallback flag. It removes the
                                                // pending workflow again and logs the agent timeout.
                                                if (workflow.SchedulerType == null && !workflow.HasRun && _options.EnableAgentFallback)
                                                {
                                                    var pendingWorkflow = await context.PendingWorkflows.FirstOrDefaultAsync(pw => pw.Id == pendingWfId && String.IsNullOrWhiteSpace(pw.WfGuid));
                                                    if (pendingWorkflow != null) context.PendingWorkflows.Remove(pendingWorkflow);
                                                    await _loggingService.LogInfo($"Scheduled once pending workflow deleted because of the agent timeout for: {workflowDetails.Value.WorkflowDisplayName} at {DateTime.Now.ToString(RALVIDOR.Helpers.Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture)}", tenant.Id);
                                                }
                                            });
                                            // Marks the whole schedule modified so HasRun,
                                            // LastExecutionTime, NextExecutionTime and Aborted are
                                            // written by the save below.
                                            context.WfSchedule.Update(workflow);
                                        }
                                        // Saves per schedule, including removed pending workflows
                                        // and new parameter logs. A failure here affects only this
                                        // schedule, which the catch logs with its timestamp id.
                                        await context.SaveChangesAsync();
                                    }
                                    catch (Exception ex)
                                    {
                                        await _loggingService.LogException(ex, "Error when executing a scheduled workflow. TimestampID:" + workflow.IdWfTimestamp, tenant.Id);
                                        _logger.LogError(ex, "Error when executing a scheduled workflow. TimestampID:" + workflow.IdWfTimestamp + "ErrorMessage: " + ex.Message);
                                    }
                                }
                            }

                            // Removes every queue row this machine wrote, including claims on
                            // schedules it did not start. Rows written by other machines are left
                            // for them to remove at the end of their own pass.
                            var machineProcesses = await context.WfScheduleProcessingQueue
                                    .Where(w => w.TriggerMachine.ToLower() == machineName)
                                    .ToListAsync();

                            context.WfScheduleProcessingQueue.RemoveRange(machineProcesses);
                            await context.SaveChangesAsync();

                            //CheckAndStopScheduled
                            await CheckAndStopScheduled(context, tenant.Id);
                        }
                    }
                    catch (Exception exception)
                    {
                        await _loggingService.LogException(exception, "CheckScheduledWorkflowsAsync()", tenant.Id);
                        _logger.LogError("Error occured for tenant: " + tenant.Name + ".");
                        _logger.LogError(exception, exception.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Uses a dynamic parameter so one method can read StopNever, StopAfter, NumberOfExecutions
        /// and StopOn from any of the six scheduler types. It returns false when StopNever is set.
        /// It returns true when StopAfter is at most NumberOfExecutions or StopOn has passed.
        /// Example: StopAfter 3 with 3 executions is finished, and so is a StopOn one minute ago. A
        /// null count or a null StopOn compares false. Errors are logged and give false.
        /// </summary>
        private bool CheckScheduleIsFinished(dynamic schedule, int tenantId)
        {
            bool result = false;

            try
            {
                if (schedule.StopNever) return result;
                if ((schedule.StopAfter != null && schedule.StopAfter <= schedule.NumberOfExecutions) || (schedule.StopOn != null && schedule.StopOn <= DateTime.Now))
                {
                    result = true;
                }
            }
            catch (Exception exception)
            {
                _loggingService.LogException(exception, "CheckScheduleIsFinished()", tenantId);
                _logger.LogError(exception, exception.Message);
            }

            return result;
        }

        /// <summary>
        /// Checks if the scheduler has finished whether by passing the StopOn or StopAfter dates.
        /// </summary>
        private async Task<bool> LogScheduleStatus(WfSchedule schedule, FlowsterContext context, int tenantId)
        {
            // Records a FINISHED schedule log entry the first time a schedule is found to be
            // finished. A one-off counts as finished once StartTime has passed. A repeating
            // schedule counts as finished per CheckScheduleIsFinished on its matching scheduler.
            var isFinished = false;
            try
            {
                // The newest log entry for the schedule is the one with the highest Id. If that
                // entry is already FINISHED, the method returns false without writing, so the
                // entry is not repeated.
                var scheduleLog = await context.ScheduleLog.OrderBy(a => a.Id).LastOrDefaultAsync(a => a.ScheduleId == schedule.Id);
                if (scheduleLog != null && scheduleLog.Type == ScheduleLogType.FINISHED)
                {
                    return false;
                }

                if (schedule.SchedulerType == null)
                {
                    if (DateTime.Now >= schedule.StartTime)
                    {
                        isFinished = true;
                    }
                }
                else
                {
                    // The case order differs from the other switches, but the type-to-scheduler
                    // mapping is the same: 0 daily, 1 weekly, 2 monthly, 3 yearly, 4 minutely, 5
                    // hourly. A type outside that range leaves isFinished false.
                    switch (schedule.SchedulerType)
                    {
                        case 0:
                            {
                                isFinished = CheckScheduleIsFinished(schedule.SchedulerDaily, tenantId);
                                break;
                            }
                        case 5:
                            {
                                isFinished = CheckScheduleIsFinished(schedule.SchedulerHourly, tenantId);
                                break;
                            }
                        case 4:
                            {
                                isFinished = CheckScheduleIsFinished(schedule.SchedulerMinutely, tenantId);
                                break;
                            }
                        case 2:
                            {
                                isFinished = CheckScheduleIsFinished(schedule.SchedulerMonthly, tenantId);
                                break;
                            }
                        case 3:
                            {
                                isFinished = CheckScheduleIsFinished(schedule.SchedulerYearly, tenantId);
                                break;
                            }
                        case 1:
                            {
                                isFinished = CheckScheduleIsFinished(schedule.SchedulerWeekly, tenantId);
                                break;
                            }
                    }
                }

                if (isFinished)
                {
                    // The entry is stamped in UTC, while the scheduling fields elsewhere in this
                    // class use local time.
                    await context.ScheduleLog.AddAsync(new ScheduleLog() { ScheduleId = schedule.Id, Timestamp = DateTime.UtcNow, Type = ScheduleLogType.FINISHED, Value = string.Empty });
                    int result = await context.SaveChangesAsync();

                    // Returns whether the save wrote anything. When nothing was finished, the
                    // method falls through and returns false.
                    return result > 0;
                }
            }
            catch (Exception exception)
            {
                await _loggingService.LogException(exception, "LogScheduleStatus()", tenantId);
                _logger.LogError(exception, exception.Message);
            }

            return isFinished;
        }

        /// <summary>
        /// Checks if the start time has arrived.
        /// </summary>
        private async Task<bool> CheckRunDate(DateTime start, int workflowId = -1, FlowsterContext context = null, RALVIDOR.Flowster.DAL.TenantLibrary.Database.Tenant tenant = null)
        {
            // Decides whether the schedule is due now and moves its timing fields forward on the
            // tracked entity; the caller saves them. A repeating schedule is due when
            // NextExecutionTime has passed, any time window allows it and a stop rule still
            // permits runs. A one-off is due once its StartTime has passed. When Fallback is false
            // and the slot is two or more minutes late, the slot is skipped and false is returned.
            bool isRepetitive = false;
            if (workflowId != -1 && context != null)
            {
                // Loaded with tracking and every scheduler navigation, so the changes below to the
                // schedule and to its scheduler's NumberOfExecutions are saved by the caller.
                var workflowScheduled = await context.WfSchedule
                    .Include(w => w.SchedulerMinutely)
                    .Include(w => w.SchedulerHourly)
                    .Include(w => w.SchedulerDaily)
                    .Include(w => w.SchedulerWeekly)
                    .Include(w => w.SchedulerMonthly)
                    .Include(w => w.SchedulerYearly)
                    .FirstOrDefaultAsync(w => w.Id == workflowId); //select the right workflow


                // A set SchedulerType marks the schedule as repeating even if its scheduler
                // navigation is null. In that case no case body runs, the one-off path is skipped
                // and the result is false.
                if (workflowScheduled != null && workflowScheduled.SchedulerType != null)
                {
                    var schedulerType = workflowScheduled.SchedulerType.Value;
                    isRepetitive = true;

                    switch (schedulerType)
                    {
                        case 0:
                            if (workflowScheduled.SchedulerDaily != null)
                            {
                                var daily = workflowScheduled.SchedulerDaily;
                                var dateNow = DateTime.Now;
                                // NextExecutionTime is filled on first sight of the schedule, then
                                // compared to now. The same pattern repeats in every case.
                                if (workflowScheduled.NextExecutionTime == null)
                                {
                                    workflowScheduled.NextExecutionTime = await GetWfDailyNextRunTime(workflowScheduled);
                                }
                                if (workflowScheduled.NextExecutionTime <= dateNow)
                                {
                                    // Runs are still allowed if executions remain under StopAfter,
                                    // or StopNever is true, or now lies between Start and StopOn.
                                    // Example: StopAfter 10 with 10 executions, StopNever false
                                    // and StopOn yesterday fails every test, so NextExecutionTime
                                    // is recomputed below and false is returned.
                                    if ((daily.StopAfter != null && daily.StopAfter > daily.NumberOfExecutions.GetValueOrDefault()) || daily.StopNever == true || (dateNow >= daily.Start && (daily.StopOn != null && dateNow <= daily.StopOn)))
                                    {
                                        // Fallback false means late slots are dropped. Null or
                                        // true runs a late slot instead.
                                        if (workflowScheduled.Fallback == false)
                                        {
                                            // Example: a slot at 09:00 checked at 09:03 is 3
                                            // minutes late. SubmitedAt becomes the latest grid
                                            // slot, NextExecutionTime is recomputed from it, the
                                            // skip is logged and no run happens.
                                            if ((dateNow - workflowScheduled.NextExecutionTime.Value).TotalMinutes >= 2)
                                            {
                                                workflowScheduled.SubmitedAt = await GetWfDailyLastRunTime(workflowScheduled);
                                                workflowScheduled.NextExecutionTime = await GetWfDailyNextRunTime(workflowScheduled);
                                                await _loggingService.LogInfo($"Daily Execution skipped because of fallback and timer for wf_id=" + workflowScheduled.IdWfTimestamp.ToString() + " at " + DateTime.Now.ToString(RALVIDOR.Helpers.Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture), tenant.Id);
                                                return false;
                                            }
                                            // On time: SubmitedAt becomes today's date with the
                                            // daily Start's time of day. For example, a Start time
                                            // of 08:30 gives today at 08:30, which later next-run
                                            // calculations count from.
                                            workflowScheduled.SubmitedAt = dateNow.Date + daily.Start.TimeOfDay;
                                            if (daily.StopAfter != null)
                                            {
                                                // Executions are counted only when a StopAfter limit
                                                // exists, so schedules without one keep a null
                                                // count.
                                                daily.NumberOfExecutions = daily.NumberOfExecutions.GetValueOrDefault() + 1;
                                            }

                                            return true;
                                        }

                                        // With Fallback not false, a late slot still runs.
                                        // SubmitedAt is snapped to the latest slot on the
                                        // Start-based grid so the following slot stays on that
                                        // grid.
                                        workflowScheduled.SubmitedAt = await GetWfDailyLastRunTime(workflowScheduled);
                                        if (daily.StopAfter != null)
                                        {
                                            daily.NumberOfExecutions = daily.NumberOfExecutions.GetValueOrDefault() + 1;
                                        }

                                        return true;
                                    }
                                }
                                // Reached when the slot has not arrived or no stop rule allows a
                                // run. The recomputed time is saved by the caller.
                                workflowScheduled.NextExecutionTime = await GetWfDailyNextRunTime(workflowScheduled);
                            }
                            break;
                        case 1:
                            if (workflowScheduled.SchedulerWeekly != null)
                            {
                                if (workflowScheduled.NextExecutionTime == null)
                                {
                                    workflowScheduled.NextExecutionTime = await GetWfWeeklyNextRunTime(workflowScheduled);
                                }
                                var weekly = workflowScheduled.SchedulerWeekly;
                                var dateNow = DateTime.Now;
                                if (workflowScheduled.NextExecutionTime <= dateNow)
                                {
                                    // The weekly allow-rule differs from the others: StopOn must
                                    // be strictly after now, and Start is not checked.
                                    if (weekly.StopNever == true || (weekly.StopAfter != null && weekly.StopAfter > weekly.NumberOfExecutions.GetValueOrDefault()) || (weekly.StopOn != null && dateNow < weekly.StopOn))
                                    {
                                        if (workflowScheduled.Fallback == false)
                                        {
                                            if ((dateNow - workflowScheduled.NextExecutionTime.Value).TotalMinutes >= 2)
                                            {
                                                // Unlike the other types, a late weekly slot sets
                                                // SubmitedAt to today at the weekly Start's time of
                                                // day rather than to a computed last slot. The next
                                                // active day is then found from that value.
                                                workflowScheduled.SubmitedAt = dateNow.Date + weekly.Start.TimeOfDay;
                                                workflowScheduled.NextExecutionTime = await GetWfWeeklyNextRunTime(workflowScheduled);
                                                await _loggingService.LogInfo($"Weekly Execution skipped because of fallback and timer for wf_id=" + workflowScheduled.IdWfTimestamp.ToString() + " at " + DateTime.Now.ToString(RALVIDOR.Helpers.Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture), tenant.Id);
                                                return false;
                                            }
                                        }

                                        // On-time weekly runs and late runs with Fallback not
                                        // false both set SubmitedAt to today at Start's time of
                                        // day.
                                        workflowScheduled.SubmitedAt = dateNow.Date + weekly.Start.TimeOfDay;
                                        if (weekly.StopAfter != null)
                                        {
                                            weekly.NumberOfExecutions = weekly.NumberOfExecutions.GetValueOrDefault() + 1;
                                        }

                                        return true;
                                    }
                                }
                                workflowScheduled.NextExecutionTime = await GetWfWeeklyNextRunTime(workflowScheduled);
                            }
                            break;
                        case 2:
                            if (workflowScheduled.SchedulerMonthly != null)
                            {
                                var monthly = workflowScheduled.SchedulerMonthly;
                                var dateNow = DateTime.Now;
                                var currentMonthDays = DateTime.DaysInMonth(dateNow.Year, dateNow.Month);
                                if (workflowScheduled.NextExecutionTime == null)
                                {
                                    workflowScheduled.NextExecutionTime = await GetWfMonthlyNextRunTime(workflowScheduled);
                                }
                                if (workflowScheduled.NextExecutionTime <= dateNow)
                                {
                                    if ((monthly.StopAfter != null && monthly.StopAfter > monthly.NumberOfExecutions.GetValueOrDefault()) || monthly.StopNever == true || (dateNow >= monthly.Start && (monthly.StopOn != null && dateNow <= monthly.StopOn)))
                                    {
                                        if (workflowScheduled.Fallback == false)
                                        {
                                            if ((dateNow - workflowScheduled.NextExecutionTime.Value).TotalMinutes >= 2)
                                            {
                                                // Snaps SubmitedAt to the latest whole-interval
                                                // month slot before moving NextExecutionTime on. The
                                                // monthly and yearly cases follow the daily case's
                                                // pattern apart from the interval unit.
                                                workflowScheduled.SubmitedAt = await GetWfMonthlyLastRunTime(workflowScheduled);
                                                workflowScheduled.NextExecutionTime = await GetWfMonthlyNextRunTime(workflowScheduled);
                                                await _loggingService.LogInfo($"Monthly Execution skipped because of fallback and timer for wf_id=" + workflowScheduled.IdWfTimestamp.ToString() + " at " + DateTime.Now.ToString(RALVIDOR.Helpers.Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture), tenant.Id);
                                                return false;
                                            }

                                            workflowScheduled.SubmitedAt = dateNow.Date + monthly.Start.TimeOfDay;
                                            if (monthly.StopAfter != null)
                                            {
                                                monthly.NumberOfExecutions = monthly.NumberOfExecutions.GetValueOrDefault() + 1;
                                            }

                                            return true;
                                        }

                                        workflowScheduled.SubmitedAt = await GetWfMonthlyLastRunTime(workflowScheduled);
                                        if (monthly.StopAfter != null)
                                        {
                                            monthly.NumberOfExecutions = monthly.NumberOfExecutions.GetValueOrDefault() + 1;
                                        }

                                        return true;
                                    }
                                }

                                workflowScheduled.NextExecutionTime = await GetWfMonthlyNextRunTime(workflowScheduled);
                            }
                            break;
                        case 3:
                            if (workflowScheduled.SchedulerYearly != null)
                            {
                                var yearly = workflowScheduled.SchedulerYearly;
                                var dateNow = DateTime.Now;
                                if (workflowScheduled.NextExecutionTime == null)
                                {
                                    workflowScheduled.NextExecutionTime = await GetWfYearlyNextRunTime(workflowScheduled);
                                }
                                if (workflowScheduled.NextExecutionTime <= dateNow)
                                {
                                    if ((yearly.StopAfter != null && yearly.StopAfter > yearly.NumberOfExecutions.GetValueOrDefault()) || yearly.StopNever == true || (dateNow >= yearly.Start && (yearly.StopOn != null && dateNow <= yearly.StopOn)))
                                    {

                                        if (workflowScheduled.Fallback == false)
                                        {
                                            if ((dateNow - workflowScheduled.NextExecutionTime.Value).TotalMinutes >= 2)
                                            {
                                                workflowScheduled.SubmitedAt = await GetWfYearlyLastRunTime(workflowScheduled);
                                                workflowScheduled.NextExecutionTime = await GetWfYearlyNextRunTime(workflowScheduled);
                                                await _loggingService.LogInfo($"Yearly Execution skipped because of fallback and timer for wf_id=" + workflowScheduled.IdWfTimestamp.ToString() + " at " + DateTime.Now.ToString(RALVIDOR.Helpers.Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture), tenant.Id);
                                                return false;
                                            }

                                            workflowScheduled.SubmitedAt = dateNow.Date + yearly.Start.TimeOfDay;
                                            if (yearly.StopAfter != null)
                                            {
                                                yearly.NumberOfExecutions = yearly.NumberOfExecutions.GetValueOrDefault() + 1;
                                            }

                                            return true;
                                        }

                                        workflowScheduled.SubmitedAt = await GetWfYearlyLastRunTime(workflowScheduled);
                                        if (yearly.StopAfter != null)
                                        {
                                            yearly.NumberOfExecutions = yearly.NumberOfExecutions.GetValueOrDefault() + 1;
                                        }

                                        return true;
                                    }
                                }

                                workflowScheduled.NextExecutionTime = await GetWfYearlyNextRunTime(workflowScheduled);
                            }
                            break;
                        case 4:
                            if (workflowScheduled.SchedulerMinutely != null)
                            {
                                var dateNow = DateTime.Now;
                                if (workflowScheduled.NextExecutionTime == null)
                                {
                                    workflowScheduled.NextExecutionTime = await GetWfMinutelyNextRunTime(workflowScheduled);
                                }
                                var minutely = workflowScheduled.SchedulerMinutely;
                                var timeRange = workflowScheduled.SchedulerMinutely.TimeRange;
                                // Minutely schedules may carry a TimeRange written as start and
                                // end joined by '-', each parsed as a time of day. Without one,
                                // the window is 00:00 to 23:59.
                                var timerangeI = DateTime.Parse("00:00").TimeOfDay;
                                var timerangeF = DateTime.Parse("23:59").TimeOfDay;
                                if (timeRange != null)
                                {
                                    timerangeI = DateTime.Parse(timeRange.Split('-')[0]).TimeOfDay;
                                    timerangeF = DateTime.Parse(timeRange.Split('-')[1]).TimeOfDay;
                                }
                                // An overnight window has a start later than its end. Example:
                                // 22:00-06:00 checked at 23:00 becomes 22:00-23:59, and checked at
                                // 03:00 becomes 00:00-06:00. Only the half containing now is
                                // tested.
                                if (timerangeI.TotalMinutes > timerangeF.TotalMinutes && dateNow.TimeOfDay.TotalMinutes > timerangeF.TotalMinutes)
                                {
                                    timerangeF = DateTime.Parse("23:59").TimeOfDay;
                                }
                                else if (timerangeI.TotalMinutes > timerangeF.TotalMinutes && dateNow.TimeOfDay.TotalMinutes < timerangeF.TotalMinutes)
                                {
                                    timerangeI = DateTime.Parse("00:00").TimeOfDay;
                                }

                                // The window end is exclusive. For example, a window of
                                // 08:00-17:00 allows 16:59 but not 17:00.
                                if (workflowScheduled.NextExecutionTime <= dateNow && timerangeI.TotalMinutes <= dateNow.TimeOfDay.TotalMinutes && dateNow.TimeOfDay.TotalMinutes < timerangeF.TotalMinutes)
                                {
                                    if ((minutely.StopAfter != null && minutely.StopAfter > minutely.NumberOfExecutions.GetValueOrDefault()) || minutely.StopNever == true || (dateNow >= minutely.Start && (minutely.StopOn != null && dateNow <= minutely.StopOn)))
                                    {
                                        if (workflowScheduled.Fallback == false)
                                        {
                                            if ((dateNow - workflowScheduled.NextExecutionTime.Value).TotalMinutes >= 2)
                                            {
                                                workflowScheduled.SubmitedAt = await GetWfMinutelyLastRunTime(workflowScheduled);
                                                workflowScheduled.NextExecutionTime = await GetWfMinutelyNextRunTime(workflowScheduled);
                                                await _loggingService.LogInfo($"Minutely Execution skipped because of fallback and timer for wf_id=" + workflowScheduled.IdWfTimestamp.ToString() + " at " + DateTime.Now.ToString(RALVIDOR.Helpers.Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture), tenant.Id);
                                                return false;
                                            }
                                            // On time: SubmitedAt is this minute of today with
                                            // Start's seconds. Example: now 10:17:42 and a Start
                                            // second of 05 give 10:17:05, so each slot keeps the
                                            // same second.
                                            workflowScheduled.SubmitedAt = dateNow.Date + new TimeSpan(dateNow.Hour, dateNow.Minute, minutely.Start.Second);
                                            if (minutely.StopAfter != null)
                                            {
                                                minutely.NumberOfExecutions = minutely.NumberOfExecutions.GetValueOrDefault() + 1;
                                            }

                                            return true;
                                        }

                                        workflowScheduled.SubmitedAt = await GetWfMinutelyLastRunTime(workflowScheduled);
                                        if (minutely.StopAfter != null)
                                        {
                                            minutely.NumberOfExecutions = minutely.NumberOfExecutions.GetValueOrDefault() + 1;
                                        }

                                        return true;
                                    }
                                }

                                workflowScheduled.NextExecutionTime = await GetWfMinutelyNextRunTime(workflowScheduled);
                            }
                            break;
                        case 5:
                            if (workflowScheduled.SchedulerHourly != null)
                            {
                                var hourly = workflowScheduled.SchedulerHourly;
                                var dateNow = DateTime.Now;
                                if (workflowScheduled.NextExecutionTime == null)
                                {
                                    workflowScheduled.NextExecutionTime = await GetWfHourlyNextRunTime(workflowScheduled);
                                }
                                var timeRange = hourly.TimeRange;
                                var timerangeI = DateTime.Parse("00:00").TimeOfDay;
                                var timerangeF = DateTime.Parse("23:59").TimeOfDay;
                                if (timeRange != null)
                                {
                                    timerangeI = DateTime.Parse(timeRange.Split('-')[0]).TimeOfDay;
                                    timerangeF = DateTime.Parse(timeRange.Split('-')[1]).TimeOfDay;
                                }
                                if (timerangeI.TotalMinutes > timerangeF.TotalMinutes && dateNow.TimeOfDay.TotalMinutes > timerangeF.TotalMinutes)
                                {
                                    timerangeF = DateTime.Parse("23:59").TimeOfDay;
                                }
                                else if (timerangeI.TotalMinutes > timerangeF.TotalMinutes && dateNow.TimeOfDay.TotalMinutes < timerangeF.TotalMinutes)
                                {
                                    timerangeI = DateTime.Parse("00:00").TimeOfDay;
                                }

                                if (workflowScheduled.NextExecutionTime <= dateNow && timerangeI.TotalMinutes <= dateNow.TimeOfDay.TotalMinutes && dateNow.TimeOfDay.TotalMinutes < timerangeF.TotalMinutes)
                                {
                                    if ((hourly.StopAfter != null && hourly.StopAfter > hourly.NumberOfExecutions.GetValueOrDefault()) || hourly.StopNever == true || (dateNow >= hourly.Start && (hourly.StopOn != null && dateNow <= hourly.StopOn)))
                                    {
                                        if (workflowScheduled.Fallback == false)
                                        {
                                            if ((dateNow - workflowScheduled.NextExecutionTime.Value).TotalMinutes >= 2)
                                            {
                                                workflowScheduled.SubmitedAt = await GetWfHourlyLastRunTime(workflowScheduled);
                                                workflowScheduled.NextExecutionTime = await GetWfHourlyNextRunTime(workflowScheduled);
                                                await _loggingService.LogInfo($"Hourly Execution skipped because of fallback and timer for wf_id=" + workflowScheduled.IdWfTimestamp.ToString() + " at " + DateTime.Now.ToString(RALVIDOR.Helpers.Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture), tenant.Id);
                                                return false;
                                            }
                                            // Same rule as the minutely case: the current hour and
                                            // minute plus the hourly Start's seconds. The next
                                            // hourly slot is then SubmitedAt plus RepeatEach
                                            // hours.
                                            workflowScheduled.SubmitedAt = dateNow.Date + new TimeSpan(dateNow.Hour, dateNow.Minute, hourly.Start.Second);
                                            if (hourly.StopAfter != null)
                                            {
                                                hourly.NumberOfExecutions = hourly.NumberOfExecutions.GetValueOrDefault() + 1;
                                            }

                                            return true;
                                        }

                                        workflowScheduled.SubmitedAt = await GetWfHourlyLastRunTime(workflowScheduled);
                                        if (hourly.StopAfter != null)
                                        {
                                            hourly.NumberOfExecutions = hourly.NumberOfExecutions.GetValueOrDefault() + 1;
                                        }

                                        return true;
                                    }
                                }
                                workflowScheduled.NextExecutionTime = await GetWfHourlyNextRunTime(workflowScheduled);
                            }

                            break;
                    }
                }
            }

            // The one-off path runs only when no schedule type was found. The schedule is reloaded
            // by Id, and a one-off that has already run is never due again.
            if (!isRepetitive)
            {
                var workflowScheduled = await context.WfSchedule.FirstOrDefaultAsync(w => w.Id == workflowId);

                //One time execution
                if (!workflowScheduled.HasRun)
                {
                    // Example with Start 14:00: at 13:59 the span is negative and the result is
                    // false; at 14:01 it is true. At 14:05 with Fallback false the slot is logged
                    // as skipped and the result is false. At 14:05 with Fallback true or null the
                    // result is true.
                    var span = DateTime.Now - start;
                    if (span.TotalMinutes >= 0)
                    {
                        if (workflowScheduled.Fallback == false)
                        {
                            if (span.TotalMinutes >= 2)
                            {
                                await _loggingService.LogInfo($"Schedule once Execution skipped because of fallback and timer for wf_id=" + workflowScheduled.IdWfTimestamp.ToString() + " at " + DateTime.Now.ToString(RALVIDOR.Helpers.Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture), tenant.Id);
                                return false;
                            }

                            return true;
                        }

                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the most recent minute slot at or before now on the grid that starts at
        /// SubmitedAt, or at the scheduler's Start when the schedule has not run. It counts whole
        /// elapsed intervals, dropping any fraction. Example: SubmitedAt 10:00, RepeatEach 15 and
        /// now 10:47 give 47/15 = 3.13, truncated to 3, so the result is 10:45. On an exception it
        /// logs and returns the current time.
        /// </summary>
        private async Task<DateTime> GetWfMinutelyLastRunTime(WfSchedule workflowScheduled)
        {
            DateTime result = DateTime.Now;
            try
            {
                var minutesInInterval = (result - workflowScheduled.SubmitedAt).TotalMinutes;

                if (!(bool)workflowScheduled.HasRun) minutesInInterval = (result - workflowScheduled.SchedulerMinutely.Start).TotalMinutes;

                double numberOfIntervals = Math.Truncate(minutesInInterval / workflowScheduled.SchedulerMinutely.RepeatEach);
                var lastInterval = (int)numberOfIntervals;

                // The interval count is taken from SubmitedAt when the schedule has run, so this
                // line gives the result in that case. The next line replaces it when the schedule
                // has not run.
                result = workflowScheduled.SubmitedAt.AddMinutes(lastInterval * (int)workflowScheduled.SchedulerMinutely.RepeatEach);

                if (!(bool)workflowScheduled.HasRun) result = workflowScheduled.SchedulerMinutely.Start.AddMinutes(lastInterval * (int)workflowScheduled.SchedulerMinutely.RepeatEach);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "GetWfMinutelyNextRunTime() WorkflowScheduleDto", -1);
            }
            return result;
        }

        /// <summary>
        /// Same truncation as the minutely version, in hours. Example: SubmitedAt 06:00, RepeatEach
        /// 4 and now 17:30 give 11.5/4 = 2.875, truncated to 2, so the result is 14:00.
        /// </summary>
        private async Task<DateTime> GetWfHourlyLastRunTime(WfSchedule workflowScheduled)
        {
            DateTime result = DateTime.Now;
            try
            {
                var hoursInInterval = (DateTime.Now - workflowScheduled.SubmitedAt).TotalHours;

                if (!(bool)workflowScheduled.HasRun) hoursInInterval = (result - workflowScheduled.SchedulerHourly.Start).TotalHours;

                double numberOfIntervals = Math.Truncate(hoursInInterval / workflowScheduled.SchedulerHourly.RepeatEach);
                var lastInterval = (int)numberOfIntervals;

                result = workflowScheduled.SubmitedAt.AddHours(lastInterval * (int)workflowScheduled.SchedulerHourly.RepeatEach);

                if (!(bool)workflowScheduled.HasRun) result = workflowScheduled.SchedulerHourly.Start.AddHours(lastInterval * (int)workflowScheduled.SchedulerHourly.RepeatEach);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "GetWfHourlyLastRunTime() WorkflowScheduleDto", -1);
            }
            return result;
        }

        /// <summary>
        /// Same truncation, in days. Example: SubmitedAt on day 1 at 08:00, RepeatEach 2 and now
        /// day 6 at 09:00 give about 5.04/2, truncated to 2, so the result is day 5 at 08:00, which
        /// keeps the original time of day.
        /// </summary>
        private async Task<DateTime> GetWfDailyLastRunTime(WfSchedule workflowScheduled)
        {
            DateTime result = DateTime.Now;
            try
            {
                var daysInInterval = (DateTime.Now - workflowScheduled.SubmitedAt).TotalDays;

                if (!(bool)workflowScheduled.HasRun) daysInInterval = (result - workflowScheduled.SchedulerDaily.Start).TotalDays;

                double numberOfIntervals = Math.Truncate(daysInInterval / workflowScheduled.SchedulerDaily.RepeatEach);
                var lastInterval = (int)numberOfIntervals;

                result = workflowScheduled.SubmitedAt.AddDays(lastInterval * (int)workflowScheduled.SchedulerDaily.RepeatEach);

                if (!(bool)workflowScheduled.HasRun) result = workflowScheduled.SchedulerDaily.Start.AddDays(lastInterval * (int)workflowScheduled.SchedulerDaily.RepeatEach);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "GetWfDailyLastRunTime() WorkflowScheduleDto", -1);
            }
            return result;
        }

        /// <summary>
        /// Uses DateDiff's month count between the grid start and now instead of a TimeSpan,
        /// because months differ in length. Example: if DateDiff reports 7 months and RepeatEach is
        /// 3, then 7/3 truncates to 2 and the result is the grid start plus 6 months.
        /// </summary>
        private async Task<DateTime> GetWfMonthlyLastRunTime(WfSchedule workflowScheduled)
        {
            DateTime result = DateTime.Now;
            try
            {
                DateDiff dateDiff = new DateDiff(workflowScheduled.SubmitedAt, DateTime.Now);

                if (!(bool)workflowScheduled.HasRun) dateDiff = new DateDiff(workflowScheduled.SchedulerMonthly.Start, DateTime.Now);
                var monthsInInterval = dateDiff.Months;

                double numberOfIntervals = Math.Truncate((double)monthsInInterval / workflowScheduled.SchedulerMonthly.RepeatEach);
                var lastInterval = (int)numberOfIntervals;

                result = workflowScheduled.SubmitedAt.AddMonths(lastInterval * (int)workflowScheduled.SchedulerMonthly.RepeatEach);

                if (!(bool)workflowScheduled.HasRun) result = workflowScheduled.SchedulerMonthly.Start.AddMonths(lastInterval * (int)workflowScheduled.SchedulerMonthly.RepeatEach);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "GetWfMonthlyLastRunTime() WorkflowScheduleDto", -1);
            }
            return result;
        }

        /// <summary>
        /// Same as the monthly version using DateDiff's year count. Example: 5 years with
        /// RepeatEach 2 truncates to 2 intervals, giving the grid start plus 4 years.
        /// </summary>
        private async Task<DateTime> GetWfYearlyLastRunTime(WfSchedule workflowScheduled)
        {
            DateTime result = DateTime.Now;
            try
            {
                DateDiff dateDiff = new DateDiff(workflowScheduled.SubmitedAt, DateTime.Now);

                if (!(bool)workflowScheduled.HasRun) dateDiff = new DateDiff(workflowScheduled.SchedulerYearly.Start, DateTime.Now);
                var yearsInInterval = dateDiff.Years;

                double numberOfIntervals = Math.Truncate((double)yearsInInterval / workflowScheduled.SchedulerYearly.RepeatEach);
                var lastInterval = (int)numberOfIntervals;

                result = workflowScheduled.SubmitedAt.AddYears(lastInterval * (int)workflowScheduled.SchedulerYearly.RepeatEach);

                if (!(bool)workflowScheduled.HasRun) result = workflowScheduled.SchedulerYearly.Start.AddYears(lastInterval * (int)workflowScheduled.SchedulerYearly.RepeatEach);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "GetWfYearlyLastRunTime() WorkflowScheduleDto", -1);
            }
            return result;
        }

        private bool WorkflowTimeUpdate(ref WfSchedule workflowScheduled)
        {
            TimeSpan startTimeOfDay = DateTime.Now.TimeOfDay;
            startTimeOfDay = new TimeSpan(startTimeOfDay.Hours, startTimeOfDay.Minutes, 0);

            TimeSpan submitedAtTimeOfDay = workflowScheduled.SchedulerWeekly.Start.TimeOfDay;
            submitedAtTimeOfDay = new TimeSpan(submitedAtTimeOfDay.Hours, submitedAtTimeOfDay.Minutes, 0);
            if (startTimeOfDay != submitedAtTimeOfDay)
            {
                return false;
            }

            workflowScheduled.SubmitedAt = DateTime.Now.Date + workflowScheduled.SchedulerWeekly.Start.TimeOfDay;
            workflowScheduled.SchedulerWeekly.NumberOfExecutions = workflowScheduled.SchedulerWeekly.NumberOfExecutions.GetValueOrDefault() + 1;

            return true;
        }

        /// <summary>
        /// Writes the scheduled parameter values into VirtualParametersLog for one run, identified
        /// by the workflow timestamp id and the run's GUID. If log rows for that pair already
        /// exist, rows with a matching name and kind are updated and the rest are added. Otherwise
        /// every parameter is added. It returns true when the save wrote rows, and false with a
        /// logged error on exceptions.
        /// </summary>
        private async Task<bool> LogParameters(int workflowfTimestampId, string wfGuid, List<ScheduleParameters> scheduleParameters, FlowsterContext context, int tenantId)
        {
            try
            {
                // Stages one log row marked as an initial value. Type is stored as the negation of
                // isVirtual, so a virtual parameter is logged with Type false.
                Func<string, string, string, bool, bool> addParameterLog = (name, value, displayValue, isVirtual) =>
                {
                    context.VirtualParametersLog.Add(new RALVIDOR.Flowster.DAL.DtoLibrary.Database.VirtualParametersLog()
                    {
                        IdWf = workflowfTimestampId,
                        WfGuid = wfGuid,
                        Name = name,
                        Value = value,
                        DisplayValue = displayValue,
                        IsInitialValue = true,
                        Type = !isVirtual
                    });
                    return true;
                };

                // This stays a query, so Any and each FirstOrDefault below go to the database.
                // Rows staged by addParameterLog in this call are not yet saved and are not
                // matched.
                IQueryable<RALVIDOR.Flowster.DAL.DtoLibrary.Database.VirtualParametersLog> foundVirtualParamLogs = context.VirtualParametersLog.Where(x => x.IdWf == workflowfTimestampId && x.WfGuid == wfGuid);
                if (foundVirtualParamLogs.Any())
                {
                    foreach (ScheduleParameters scheduleParameter in scheduleParameters)
                    {
                        // The inequality matches rows of the same kind, because Type holds the
                        // negation of IsVirtual. Example: IsVirtual true was stored as Type false,
                        // and Type != true selects it.
                        RALVIDOR.Flowster.DAL.DtoLibrary.Database.VirtualParametersLog selected = foundVirtualParamLogs.FirstOrDefault(x => x.Name == scheduleParameter.Name && x.Type != scheduleParameter.IsVirtual);
                        if (selected != null)
                        {
                            selected.Value = scheduleParameter.Value;
                            selected.DisplayValue = scheduleParameter.DisplayValue;
                        }
                        else
                        {
                            addParameterLog(scheduleParameter.Name, scheduleParameter.Value, scheduleParameter.DisplayValue, scheduleParameter.IsVirtual.GetValueOrDefault());
                        }
                    }
                }
                else
                {
                    foreach (ScheduleParameters scheduleParameter in scheduleParameters)
                    {
                        addParameterLog(scheduleParameter.Name, scheduleParameter.Value, scheduleParameter.DisplayValue, scheduleParameter.IsVirtual.GetValueOrDefault());
                    }
                }

                var result = await context.SaveChangesAsync();

                return result > 0;
            }
            catch (Exception exception)
            {
                await _loggingService.LogException(exception, "LogActionParameters()", tenantId);
                return false;
            }
        }


        /// <summary>
        /// Computes the next minutely slot. Checks run in order and the first match returns. A
        /// first run gets moved into the time window. A first run within 2 minutes, or one still
        /// ahead, runs at Start. A Start newer than SubmitedAt that has been reached gives now. A
        /// future Start gives Start. Outside the window it moves to the next day's window start.
        /// Otherwise it is SubmitedAt plus RepeatEach minutes. On an exception it logs and returns
        /// the value held at that point.
        /// </summary>
        private async Task<DateTime> GetWfMinutelyNextRunTime(WfSchedule workflowScheduled)
        {
            DateTime result = DateTime.Now;

            //timeRange
            var timerangeI = DateTime.Parse("00:00").TimeOfDay;
            var timerangeF = DateTime.Parse("23:59").TimeOfDay;



            if (workflowScheduled.SchedulerMinutely.TimeRange != null)
            {
                timerangeI = DateTime.Parse(workflowScheduled.SchedulerMinutely.TimeRange.Split('-')[0]).TimeOfDay;
                timerangeF = DateTime.Parse(workflowScheduled.SchedulerMinutely.TimeRange.Split('-')[1]).TimeOfDay;
            }

            // Same overnight-window narrowing as in CheckRunDate, relative to the current time.
            if (timerangeI.TotalMinutes > timerangeF.TotalMinutes && result.TimeOfDay.TotalMinutes > timerangeF.TotalMinutes)
            {
                timerangeF = DateTime.Parse("23:59").TimeOfDay;
            }
            else if (timerangeI.TotalMinutes > timerangeF.TotalMinutes && result.TimeOfDay.TotalMinutes < timerangeF.TotalMinutes)
            {
                timerangeI = DateTime.Parse("00:00").TimeOfDay;
            }

            try
            {
                // When a schedule that has not run starts before the window opens, Start is moved
                // forward on the same day to the window start. Example: Start 06:10 with window
                // 08:00-18:00 adds 110 minutes, giving 08:00. With no TimeRange the window start
                // is 00:00 and this never matches.
                if (!(bool)workflowScheduled.HasRun && timerangeI.TotalMinutes > workflowScheduled.SchedulerMinutely.Start.TimeOfDay.TotalMinutes)
                {
                    return workflowScheduled.SchedulerMinutely.Start.AddMinutes(DateTime.Parse(workflowScheduled.SchedulerMinutely.TimeRange.Split('-')[0]).TimeOfDay.TotalMinutes - workflowScheduled.SchedulerMinutely.Start.TimeOfDay.TotalMinutes);
                }

                if (!(bool)workflowScheduled.HasRun && timerangeF.TotalMinutes < workflowScheduled.SchedulerMinutely.Start.TimeOfDay.TotalMinutes)
                {
                    // When a schedule that has not run starts after the window closes, the first
                    // slot is the next day at the window start.
                    return workflowScheduled.SchedulerMinutely.Start.Date.AddDays(1).AddHours(timerangeI.Hours).AddMinutes(timerangeI.Minutes);
                }

                // The difference is negative while Start is still ahead, so a schedule that has
                // not run gets Start as its first slot both before Start and up to 2 minutes after
                // it.
                if (!(bool)workflowScheduled.HasRun && ((result - workflowScheduled.SchedulerMinutely.Start).TotalMinutes < 2))
                {
                    return workflowScheduled.SchedulerMinutely.Start;
                }

                if (workflowScheduled.SchedulerMinutely.Start > workflowScheduled.SubmitedAt && workflowScheduled.SchedulerMinutely.Start <= result)
                {
                    // Subtracting the seconds gives now at the start of the current minute,
                    // keeping only sub-second ticks.
                    DateTime currentDateNow = result.AddSeconds(-result.Second);
                    return currentDateNow;
                }

                if (workflowScheduled.SchedulerMinutely.Start > result && workflowScheduled.SchedulerMinutely.Start > workflowScheduled.SubmitedAt)
                {
                    return workflowScheduled.SchedulerMinutely.Start;
                }

                if (timerangeI.TotalMinutes > result.TimeOfDay.TotalMinutes || timerangeF.TotalMinutes < result.TimeOfDay.TotalMinutes)
                {
                    // Outside the window, the next slot is the day after LastExecutionTime at the
                    // window start. The value is formatted and parsed back with the current
                    // culture. If LastExecutionTime is null, the access throws and the catch
                    // returns the current time.
                    var currentDateNow = workflowScheduled.LastExecutionTime.Value.Date.AddDays(1).AddHours(timerangeI.Hours).AddMinutes(timerangeI.Minutes).ToString();
                    return DateTime.Parse(currentDateNow);
                }

                // Normal case: SubmitedAt plus RepeatEach minutes. Example: 10:15:05 plus 15 gives
                // 10:30:05, keeping the second set when the slot was submitted.
                result = workflowScheduled.SubmitedAt;
                result = result.AddMinutes(workflowScheduled.SchedulerMinutely.RepeatEach);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "GetWfMinutelyNextRunTime() WorkflowScheduleDto", -1);
            }

            return result;
        }

        /// <summary>
        /// Same decision chain as the minutely version with RepeatEach counted in hours. Window
        /// checks still work in minutes of the day.
        /// </summary>
        private async Task<DateTime> GetWfHourlyNextRunTime(WfSchedule workflowScheduled)
        {
            DateTime result = DateTime.Now;

            //timeRange
            var timerangeI = DateTime.Parse("00:00").TimeOfDay;
            var timerangeF = DateTime.Parse("23:59").TimeOfDay;

            if (workflowScheduled.SchedulerHourly.TimeRange != null)
            {
                timerangeI = DateTime.Parse(workflowScheduled.SchedulerHourly.TimeRange.Split('-')[0]).TimeOfDay;
                timerangeF = DateTime.Parse(workflowScheduled.SchedulerHourly.TimeRange.Split('-')[1]).TimeOfDay;
            }

            if (timerangeI.TotalMinutes > timerangeF.TotalMinutes && result.TimeOfDay.TotalMinutes > timerangeF.TotalMinutes)
            {
                timerangeF = DateTime.Parse("23:59").TimeOfDay;
            }
            else if (timerangeI.TotalMinutes > timerangeF.TotalMinutes && result.TimeOfDay.TotalMinutes < timerangeF.TotalMinutes)
            {
                timerangeI = DateTime.Parse("00:00").TimeOfDay;
            }

            try
            {
                if (!(bool)workflowScheduled.HasRun && timerangeI.TotalMinutes > workflowScheduled.SchedulerHourly.Start.TimeOfDay.TotalMinutes)
                {
                    return workflowScheduled.SchedulerHourly.Start.AddMinutes(DateTime.Parse(workflowScheduled.SchedulerHourly.TimeRange.Split('-')[0]).TimeOfDay.TotalMinutes - workflowScheduled.SchedulerHourly.Start.TimeOfDay.TotalMinutes);
                }

                if (!(bool)workflowScheduled.HasRun && timerangeF.TotalMinutes < workflowScheduled.SchedulerHourly.Start.TimeOfDay.TotalMinutes)
                {
                    return workflowScheduled.SchedulerHourly.Start.Date.AddDays(1).AddHours(timerangeI.Hours).AddMinutes(timerangeI.Minutes);
                }

                if (!(bool)workflowScheduled.HasRun && ((result - workflowScheduled.SchedulerHourly.Start).TotalMinutes < 2))
                {
                    return workflowScheduled.SchedulerHourly.Start;
                }

                //Calculate the next run times
                if (workflowScheduled.SchedulerHourly.Start > workflowScheduled.SubmitedAt && workflowScheduled.SchedulerHourly.Start <= result)
                {
                    DateTime currentDateNow = result.AddSeconds(-result.Second);
                    return currentDateNow;
                }

                if (workflowScheduled.SchedulerHourly.Start > result && workflowScheduled.SchedulerHourly.Start > workflowScheduled.SubmitedAt)
                {
                    return workflowScheduled.SchedulerHourly.Start;
                }

                if (timerangeI.TotalMinutes > result.TimeOfDay.TotalMinutes || timerangeF.TotalMinutes < result.TimeOfDay.TotalMinutes)
                {
                    var currentDateNow = workflowScheduled.LastExecutionTime.Value.Date.AddDays(1).AddHours(timerangeI.Hours).AddMinutes(timerangeI.Minutes).ToString();
                    return DateTime.Parse(currentDateNow);
                }

                result = workflowScheduled.SubmitedAt;
                // Example: SubmitedAt 14:00:05 and RepeatEach 3 give 17:00:05. If that falls
                // outside the window, the window check runs on the next call, when the slot comes
                // due.
                result = result.AddHours(workflowScheduled.SchedulerHourly.RepeatEach);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "GetWfHourlyNextRunTime(WfSchedule)", -1);
            }
            return result;
        }

        /// <summary>
        /// Computes the next daily slot with no time window. A first run within 2 minutes of Start,
        /// or before it, uses Start. A newer Start that has been reached gives now without its
        /// seconds. A future newer Start gives Start. Otherwise it is SubmitedAt plus RepeatEach
        /// days, e.g. 08:30 plus 1 gives 08:30 the next day.
        /// </summary>
        private async Task<DateTime> GetWfDailyNextRunTime(WfSchedule workflowScheduled)
        {
            DateTime result = DateTime.Now;

            try
            {
                if (!(bool)workflowScheduled.HasRun && ((result - workflowScheduled.SchedulerDaily.Start).TotalMinutes < 2))
                {
                    return workflowScheduled.SchedulerDaily.Start;
                }

                if (workflowScheduled.SchedulerDaily.Start > workflowScheduled.SubmitedAt && workflowScheduled.SchedulerDaily.Start <= result)
                {
                    DateTime currentDateNow = result.AddSeconds(-result.Second);
                    return currentDateNow;
                }

                if (workflowScheduled.SchedulerDaily.Start > result && workflowScheduled.SchedulerDaily.Start > workflowScheduled.SubmitedAt)
                {
                    return workflowScheduled.SchedulerDaily.Start;
                }

                result = workflowScheduled.SubmitedAt;
                result = result.AddDays(workflowScheduled.SchedulerDaily.RepeatEach);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "GetWfDailyNextRunTime(WfSchedule)", -1);
            }
            return result;
        }

        /// <summary>
        /// Computes the next weekly slot. The Start shortcuts apply only when the relevant day is
        /// an active day. Otherwise it walks from SubmitedAt, or from Start when the schedule has
        /// not run, to the next active day. At the end of the active list it jumps RepeatEachWeek
        /// weeks ahead and steps back to the first active day. An empty active list makes Last
        /// throw, so the caught result is that base date.
        /// </summary>
        private async Task<DateTime> GetWfWeeklyNextRunTime(WfSchedule workflowScheduled)
        {
            DateTime result = DateTime.Now;

            try
            {

                // The list is ordered Monday to Sunday, so First and Last below refer to that
                // order, not to DayOfWeek's numbering where Sunday is 0.
                List<DayOfWeek> activeDays = await GetWfWeeklyActiveDays(workflowScheduled);

                if (!(bool)workflowScheduled.HasRun && ((result - workflowScheduled.SchedulerWeekly.Start).TotalMinutes < 2) && activeDays.Contains(workflowScheduled.SchedulerWeekly.Start.DayOfWeek))
                {
                    return workflowScheduled.SchedulerWeekly.Start;
                }

                if (workflowScheduled.SchedulerWeekly.Start > workflowScheduled.SubmitedAt && workflowScheduled.SchedulerWeekly.Start <= result && activeDays.Contains(result.DayOfWeek))
                {
                    DateTime currentDateNow = result.AddSeconds(-result.Second);
                    return currentDateNow;
                }

                if (workflowScheduled.SchedulerWeekly.Start > result && workflowScheduled.SchedulerWeekly.Start > workflowScheduled.SubmitedAt && activeDays.Contains(workflowScheduled.SchedulerWeekly.Start.DayOfWeek))
                {
                    return workflowScheduled.SchedulerWeekly.Start;
                }

                result = workflowScheduled.SubmitedAt;
                if (!(bool)workflowScheduled.HasRun) result = workflowScheduled.SchedulerWeekly.Start;

                // Example: active Mon, Wed, Fri with RepeatEachWeek 2 and a Friday base. Friday is
                // last, so the date jumps 14 days to a Friday and steps back 4 days, giving the
                // Monday 10 days after the base, with the base time of day kept.
                if (result.DayOfWeek == activeDays.Last())
                {
                    result = result.AddDays(7 * workflowScheduled.SchedulerWeekly.RepeatEachWeek);
                    var nextDay = activeDays.FirstOrDefault();

                    while (result.DayOfWeek != nextDay)
                    {
                        result = result.AddDays(-1);
                    }
                }
                else
                {
                    // Example: a Monday base with active Mon, Wed, Fri picks Wednesday, the first
                    // active day numbered above Monday, and steps forward 2 days. If no active day
                    // is numbered higher, FirstOrDefault gives Sunday, the enum's default, and the
                    // walk stops at the next Sunday.
                    var nextDay = activeDays.Where(o => (int)o > (int)result.DayOfWeek).FirstOrDefault();

                    while (result.DayOfWeek != nextDay)
                    {
                        result = result.AddDays(1);
                    }

                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "GetWfWeeklyNextRunTime(WfSchedule)", -1);
            }

            return result;
        }

        /// <summary>
        /// Same chain as the daily version in months. AddMonths clamps to the month's length, so
        /// the 31st plus one month lands on the 30th in a 30-day month, and later slots count from
        /// that clamped date.
        /// </summary>
        private async Task<DateTime> GetWfMonthlyNextRunTime(WfSchedule workflowScheduled)
        {
            DateTime result = DateTime.Now;

            try
            {
                if (!(bool)workflowScheduled.HasRun && ((result - workflowScheduled.SchedulerMonthly.Start).TotalMinutes < 2))
                {
                    return workflowScheduled.SchedulerMonthly.Start;
                }

                if (workflowScheduled.SchedulerMonthly.Start > workflowScheduled.SubmitedAt && workflowScheduled.SchedulerMonthly.Start <= result)
                {
                    DateTime currentDateNow = result.AddSeconds(-result.Second);
                    return currentDateNow;
                }

                if (workflowScheduled.SchedulerMonthly.Start > result && workflowScheduled.SchedulerMonthly.Start > workflowScheduled.SubmitedAt)
                {
                    return workflowScheduled.SchedulerMonthly.Start;
                }

                result = workflowScheduled.SubmitedAt;
                result = result.AddMonths(workflowScheduled.SchedulerMonthly.RepeatEach);

            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "GetWfMonthlyNextRunTime(WfSchedule)", -1);
            }

            return result;
        }

        /// <summary>
        /// Same chain in years. AddYears moves 29 February to 28 February in a non-leap year.
        /// </summary>
        private async Task<DateTime> GetWfYearlyNextRunTime(WfSchedule workflowScheduled)
        {
            DateTime result = DateTime.Now;

            try
            {
                if (!(bool)workflowScheduled.HasRun && ((result - workflowScheduled.SchedulerYearly.Start).TotalMinutes < 2))
                {
                    return workflowScheduled.SchedulerYearly.Start;
                }

                if (workflowScheduled.SchedulerYearly.Start > workflowScheduled.SubmitedAt && workflowScheduled.SchedulerYearly.Start <= result)
                {
                    DateTime currentDateNow = result.AddSeconds(-result.Second);
                    return currentDateNow;
                }

                if (workflowScheduled.SchedulerYearly.Start > result && workflowScheduled.SchedulerYearly.Start > workflowScheduled.SubmitedAt)
                {
                    return workflowScheduled.SchedulerYearly.Start;
                }

                result = workflowScheduled.SubmitedAt;
                result = result.AddYears(workflowScheduled.SchedulerYearly.RepeatEach);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "GetWfYearlyNextRunTime(WfSchedule)", -1);
            }

            return result;
        }


        /// <summary>
        /// Collects the days whose flag is exactly true, in Monday-to-Sunday order, which the
        /// weekly next-run walk depends on. Null or false flags are left out. On an exception the
        /// days collected so far are returned.
        /// </summary>
        private async Task<List<DayOfWeek>> GetWfWeeklyActiveDays(WfSchedule workflowScheduled)
        {
            List<DayOfWeek> activeDays = new List<DayOfWeek>();
            try
            {


                if (workflowScheduled.SchedulerWeekly.RepeatDayM == true)
                {
                    activeDays.Add(DayOfWeek.Monday);
                }
                if (workflowScheduled.SchedulerWeekly.RepeatDayT == true)
                {
                    activeDays.Add(DayOfWeek.Tuesday);
                }
                if (workflowScheduled.SchedulerWeekly.RepeatDayW == true)
                {
                    activeDays.Add(DayOfWeek.Wednesday);
                }
                if (workflowScheduled.SchedulerWeekly.RepeatDayTh == true)
                {
                    activeDays.Add(DayOfWeek.Thursday);
                }
                if (workflowScheduled.SchedulerWeekly.RepeatDayFr == true)
                {
                    activeDays.Add(DayOfWeek.Friday);
                }
                if (workflowScheduled.SchedulerWeekly.RepeatDaySa == true)
                {
                    activeDays.Add(DayOfWeek.Saturday);
                }
                if (workflowScheduled.SchedulerWeekly.RepeatDaySu == true)
                {
                    activeDays.Add(DayOfWeek.Sunday);
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(ex, "GetWfWeeklyActiveDays(WfSchedule)", -1);
            }

            return activeDays;
        }
    }
}
