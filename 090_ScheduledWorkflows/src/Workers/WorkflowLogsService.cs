/*
 * Runs as a hosted background worker that prunes workflow history for every tenant. On start it
 * may run a one-time legacy cleanup of snippet sources. That cleanup retries up to three times and
 * writes its outcome back into appsettings.json. The worker then loops until stopped: each pass
 * reads the tenant list from the master context, opens a context for each tenant's database and
 * applies that tenant's log-clearing settings. Depending on the chosen option, logs are cleared
 * after a period since the last clearing, by age, or until the database is below a size limit.
 * Each strategy hands batches of WfLog rows to RemoveWorkflows, which deletes related rows by key,
 * and also removes Log table rows.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Helpers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using ScheduledWorkflows.Context;
using ScheduledWorkflows.Entities;
using ScheduledWorkflows.Interfaces;
using ScheduledWorkflows.Options;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ScheduledWorkflows.Workers
{
    /// <summary>
    /// Hosted as a BackgroundService, so ExecuteAsync runs once for the service's lifetime and the
    /// loop inside it paces the repeated cleaning; the injected master context is held for that
    /// whole lifetime and shared by every pass.
    /// </summary>
    public class WorkflowLogsService : BackgroundService
    {
        #region Private Fields
        private readonly ILogger<WorkflowLogsService> _logger;
        /// <summary>
        /// Source of the tenant list and of the tenant-to-database mapping used to open each
        /// tenant's context.
        /// </summary>
        private readonly FlowsterMasterContext _flowsterMasterContext;
        /// <summary>
        /// Supplies the pause between passes and ItemsTake, the batch size used by every deletion
        /// strategy.
        /// </summary>
        private readonly ClearLogsSettings _options;
        /// <summary>
        /// Creates a tenant context from a database name; each one is disposed by a using block, so
        /// no tenant context outlives the processing of one tenant.
        /// </summary>
        private readonly IFlowsterContextFactory _contextFactory;
        private readonly ITasksService _tasksService;
        private readonly AppSettings _appSettings;
        private readonly ILoggingService _loggingService;
        #endregion

        #region Constructor        
        public WorkflowLogsService(IOptions<ClearLogsSettings> clearLogsOptions,
            ILogger<WorkflowLogsService> logger,
            FlowsterMasterContext flowsterMasterContext,
            ITasksService tasksService,
            IFlowsterContextFactory contextFactory,
            IOptions<AppSettings> appOptions,
            ILoggingService loggingService)
        {
            _logger = logger;
            _flowsterMasterContext = flowsterMasterContext;
            // Falls back to a 12-hour interval and batches of 500 when no options object is
            // injected.
            _options = clearLogsOptions?.Value ?? new ClearLogsSettings() { Interval = "12h", ItemsTake = 500 };


            _contextFactory = contextFactory;
            _tasksService = tasksService;
            _appSettings = appOptions.Value;
            _loggingService = loggingService;
        }

        #endregion

        #region Protected methods
        /// <summary>
        /// Check logs for tenants and repeat on interval
        /// </summary>
        /// <param name="stoppingToken"></param>
        /// <returns></returns>
        protected async override Task ExecuteAsync(CancellationToken stoppingToken)
        {
            _logger.LogDebug("Scanning for logs is starting.");
            stoppingToken.Register(() => _logger.LogDebug("Scanning for logs is stopping."));

            try
            {
                // The legacy cleanup runs only while this flag is set; each outcome writes the
                // flag back to appsettings.json, so after a success or a timeout the next start
                // skips it.
                if (_appSettings.CleanupLegacyWorkflows)
                {
                    // Counts attempts; three failed attempts in total are allowed before giving
                    // up.
                    int tryNb = 1;

                    while (true)
                    {
                        _logger.LogDebug($"Cleaning sources is starting.({tryNb})");
                        try
                        {
                            var tenants = await _flowsterMasterContext.Tenant.ToListAsync();
                            if (tenants != null && tenants.Count > 0)
                            {
                                foreach (var tenant in tenants)
                                {
                                    // Takes the first database mapped to the tenant.
                                    var database = await _flowsterMasterContext.MappingTenantDatabase.Where(d => d.IdTenant == tenant.Id).Select(t => t.Database).FirstOrDefaultAsync();
                                    using (FlowsterSmallContext context = _contextFactory.CreateTenantSimpleContext(database))
                                    {
                                        // Every timestamp id in the tenant database is collected
                                        // and handed over with the tenant id, so the cleaning
                                        // service works from that list.
                                        var ids = await context.WfTimestamp.AsNoTracking().Select(x => x.Id).ToListAsync();
                                        await _tasksService.CleanSnippetSources(ids, tenant.Id);

                                    }
                                }
                            }
                            // Reached only when every tenant finished without an exception; the
                            // flag is cleared so the cleanup is not repeated.
                            AddOrUpdateAppSetting("AppSettings:CleanupLegacyWorkflows", false);
                            break;
                        }
                        catch (Exception ex)
                        {
                            // A timeout is treated as final: the flag is cleared and no retry
                            // follows.
                            if (ex is TimeoutException)
                            {
                                AddOrUpdateAppSetting("AppSettings:CleanupLegacyWorkflows", false);
                                break;
                            }

                            await _loggingService.LogException(ex, "CleanupLegacyWorkflows inner");
                            _logger.LogError(ex, ex.Message);

                            // Example: a failure on try 1 waits 30 seconds and runs try 2, a
                            // failure there runs try 3, and a failure on try 3 writes true so the
                            // next start attempts the cleanup again. The wait does not observe
                            // stoppingToken.
                            if (tryNb < 3)
                            {
                                tryNb++;
                                await Task.Delay(30000);
                                continue;
                            }
                            else
                            {
                                AddOrUpdateAppSetting("AppSettings:CleanupLegacyWorkflows", true);
                                break;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Catches anything thrown outside the inner retry handling, such as a failure
                // while writing the flag, so the regular log clearing below still starts.
                await _loggingService.LogException(ex, "CleanupLegacyWorkflows");
                _logger.LogError(ex, ex.Message);
            }

            // A failed pass is logged and the loop continues with the next one, so only
            // cancellation ends it.
            while (!stoppingToken.IsCancellationRequested)
            {
                try
                {
                    await CheckWorkflowLogs();

                }
                catch (Exception ex)
                {
                    await _loggingService.LogException(ex, "CheckWorkflowLogs interval");
                    _logger.LogError(ex, ex.Message);
                }

                // The interval is in milliseconds; it is divided by 1000 to show seconds.
                _logger.LogInformation($"Clearing logs completed. Will wait {_options.GetClearLogsInterval() / 1000} seconds until next check.");

                // Passing stoppingToken makes the wait end with a cancellation exception when the
                // host stops, which leaves ExecuteAsync.
                await Task.Delay(_options.GetClearLogsInterval(), stoppingToken);
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Check log clearing settings of each tenant and clear logs by the selected option
        /// </summary>
        /// <returns></returns>
        private async Task CheckWorkflowLogs()
        {
            var tenants = await _flowsterMasterContext.Tenant.ToListAsync();

            if (tenants != null && tenants.Count > 0)
            {
                foreach (var tenant in tenants)
                {
                    // Each tenant has its own try/catch, so an error in one tenant's database is
                    // logged with its id and the remaining tenants are still processed.
                    try
                    {
                        var database = await _flowsterMasterContext.MappingTenantDatabase.Where(d => d.IdTenant == tenant.Id).Select(t => t.Database).FirstOrDefaultAsync();
                        using (FlowsterSmallContext context = _contextFactory.CreateTenantSimpleContext(database))
                        {
                            // Automatic change detection is off, so the processing methods call
                            // DetectChanges themselves before saving modified settings.
                            context.ChangeTracker.AutoDetectChangesEnabled = false;
                            // A timeout of zero lets the long deletion commands run without a time
                            // limit.
                            context.Database.SetCommandTimeout(0);
                            // Clearing is on only when the clearLogs setting holds exactly the
                            // text "true"; a missing row or any other value skips the tenant.
                            var isEnabled = await context.AppSetting.FirstOrDefaultAsync(s => s.Name == "clearLogs");

                            if (isEnabled?.Value == "true")
                            {
                                var optionalValue = await context.AppSetting.FirstOrDefaultAsync(s => s.Name == "xOptionLogs");
                                var stringValue = await context.AppSetting.FirstOrDefaultAsync(s => s.Name == "xValueLogs");

                                // xValue is the tenant's numeric limit; its meaning depends on the
                                // option below.
                                var xValue = Convert.ToInt32(stringValue.Value);

                                // Options 1 and 2 clear everything once xValue or xValue×30 days
                                // have passed since the last clearing. Option 3 removes entries
                                // older than xValue days. Option 4 deletes until the reported size
                                // is at most xValue×1024. Any other value does nothing.
                                switch (optionalValue.Value)
                                {
                                    case "1": await ProcessLastDeleteTimeAsync(context, xValue, 1); break;
                                    case "2": await ProcessLastDeleteTimeAsync(context, xValue, 30); break;
                                    case "3": await ProcessByDaysAsync(context, xValue); break;
                                    case "4": await ProcessByDatabaseSizeAsync(context, xValue); break;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        await _loggingService.LogException(ex, "CheckWorkflowLogs", tenant.Id);
                        _logger.LogError($"Error occured for tenant: {tenant.Name}.");
                        _logger.LogError(ex, ex.Message);
                    }
                }
            }




        }

        /// <summary>
        /// Clears all logs at most once per period, remembering the last clearing in the
        /// lastDeleteLogs setting. An empty value is first replaced by DateTime.MinValue so the
        /// period has surely elapsed. With count 1 and xValue 7 a clearing runs once more than 7
        /// days have passed; with count 30 and xValue 2 it needs more than 60 days.
        /// </summary>
        private async Task ProcessLastDeleteTimeAsync(FlowsterSmallContext context, int xValue, int count)
        {
            var lastDelete = await context.AppSetting.FirstOrDefaultAsync(s => s.Name == "lastDeleteLogs");

            if (string.IsNullOrEmpty(lastDelete?.Value))
            {
                lastDelete.Value = DateTime.MinValue.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture);
                // Needed because automatic change detection was turned off in CheckWorkflowLogs;
                // without it the new value would not be saved.
                context.ChangeTracker.DetectChanges();
                await context.SaveChangesAsync();
            }

            var lastDeleteDate = DateTime.ParseExact(lastDelete?.Value, Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture);

            if ((DateTime.Now - lastDeleteDate).TotalDays > (xValue * count))
            {
                await ProcessOptionAsync(context, xValue);

                // The timestamp is stored only after ProcessOptionAsync returned, so a clearing
                // that throws is attempted again on the next pass.
                lastDelete.Value = DateTime.Now.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture);
                context.ChangeTracker.DetectChanges();
                await context.SaveChangesAsync();
            }
        }

        /// <summary>
        /// Alternates a size check and a deletion round until the database is small enough. Each
        /// round removes up to ItemsTake of the oldest finished WfLog entries by start time, the
        /// oldest ItemsTake Log rows and the .log files.
        /// </summary>
        private async Task ProcessByDatabaseSizeAsync(FlowsterSmallContext context, int xValue)
        {
            var connection = context.Database.GetDbConnection() as SqlConnection;
            var command = new SqlCommand("sp_spaceused");
            command.CommandType = CommandType.StoredProcedure;
            command.Connection = connection;
            while (true)
            {
                using (var adapter = new SqlDataAdapter(command))
                {
                    var dataSet = new DataSet();
                    adapter.Fill(dataSet);
                    var sizeObj = dataSet.Tables[0].Rows[0][1];
                    // The first result set of sp_spaceused gives the database size as text such as
                    // "2100.00 MB"; the number before the space is compared with xValue*1024, so
                    // with xValue 2 a size of 2100 exceeds 2048 and another round runs.
                    double size = Convert.ToDouble((sizeObj as string).Split(' ')[0], CultureInfo.InvariantCulture);
                    if ((xValue * 1024) < size)
                    {
                        _logger.LogInformation($"Deleting first {_options.ItemsTake} and rechecking db size");

                        // Workflows in these states are excluded so only finished entries are
                        // deleted.
                        var runningStatuses = new List<WorkflowStateEnum?>()
                    {
                        WorkflowStateEnum.Started,
                        WorkflowStateEnum.Persisted,
                        WorkflowStateEnum.TimedOut,
                        WorkflowStateEnum.RuntimeError,
                        WorkflowStateEnum.UnhandledException,
                        WorkflowStateEnum.Suspended
                    };

                        // Only Id and WfGuid are loaded, which is all RemoveWorkflows needs to
                        // find the related rows.
                        var workflowLogs = await context.WfLog.AsNoTracking()
                            .OrderBy(x => x.StartTimestamp)
                            .Where(x => !runningStatuses.Contains(x.WorkflowStatusId))
                            .Select( x => new WfLog() { Id = x.Id, WfGuid = x.WfGuid})
                            .Take(_options.ItemsTake).ToListAsync();

                        await RemoveWorkflows(workflowLogs, context);

                        var logs = await context.Log
                            .OrderBy(x => x.Timestamp)
                            .Take(_options.ItemsTake).ToListAsync();

                        context.Log.RemoveRange(logs);
                        await context.SaveChangesAsync();

                        logs.Clear();

                        RemoveLogFiles();

                        // Returns to run sp_spaceused again; the loop ends only when the size is
                        // at or below the limit.
                        continue;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Deletes workflow entries and Log rows older than xValue days from now. A WfLog matches
        /// if it ended before the cutoff and is not in one of the listed states. It also matches if
        /// it started before the cutoff, has no end time and is Discarded or Unknown.
        /// </summary>
        private async Task ProcessByDaysAsync(FlowsterSmallContext context, int xValue)
        {
            DateTime date = DateTime.Now.AddDays(-xValue);
            var persistedStatuses = new List<WorkflowStateEnum?>()
                {
                     WorkflowStateEnum.Persisted,
                     WorkflowStateEnum.TimedOut,
                     WorkflowStateEnum.RuntimeError,
                     WorkflowStateEnum.UnhandledException,
                     WorkflowStateEnum.Suspended
                };

            var count = await context.WfLog.AsNoTracking()
                    .Where(w => (w.EndTimestamp < date && !persistedStatuses.Contains(w.WorkflowStatusId))
                    || (w.StartTimestamp < date && w.EndTimestamp == null &&
                    (w.WorkflowStatusId == WorkflowStateEnum.Discarded ||
                    w.WorkflowStatusId == WorkflowStateEnum.Unknown)))
                    .CountAsync();

            // When count exceeds ItemsTake, count / ItemsTake batches are taken, each re-running
            // the same query because removed rows no longer match; with ItemsTake 500 and 1250
            // matches, two batches remove 1000 entries. At or below ItemsTake, all matches go in
            // one call.
            if (count > 0)
            {
                if (count > _options.ItemsTake)
                {
                    int iterations = count / _options.ItemsTake;

                    _logger.LogInformation($"Found {count} WfLogs in database. Will do {iterations} iterations.");

                    for (var i = 0; i < iterations; i++)
                    {
                        var workflowLogs = await context.WfLog.AsNoTracking()
                        .Where(w => (w.EndTimestamp < date && !persistedStatuses.Contains(w.WorkflowStatusId))
                        || (w.StartTimestamp < date && w.EndTimestamp == null &&
                        (w.WorkflowStatusId == WorkflowStateEnum.Discarded ||
                        w.WorkflowStatusId == WorkflowStateEnum.Unknown)))
                        .Select(x => new WfLog() { Id = x.Id, WfGuid = x.WfGuid })
                        .Take(_options.ItemsTake).ToListAsync();

                        if (workflowLogs.Count > 0)
                        {
                            await RemoveWorkflows(workflowLogs, context);
                        }
                    }
                }
                else
                {
                    _logger.LogInformation($"Found {count} WfLogs in database. Will do 1 iteration.");

                    var workflowLogs = await context.WfLog.AsNoTracking()
                        .Where(w => (w.EndTimestamp < date && !persistedStatuses.Contains(w.WorkflowStatusId))
                        || (w.StartTimestamp < date && w.EndTimestamp == null &&
                        (w.WorkflowStatusId == WorkflowStateEnum.Discarded ||
                        w.WorkflowStatusId == WorkflowStateEnum.Unknown)))
                        .Select(x => new WfLog() { Id = x.Id, WfGuid = x.WfGuid })
                        .ToListAsync();

                    if (workflowLogs.Count > 0)
                    {
                        await RemoveWorkflows(workflowLogs, context);
                    }
                }
            }
            // Log rows older than the cutoff are all loaded and removed in a single save, without
            // batching.
            var logs = await context.Log
                                .Where(l => l.Timestamp < date)
                                .ToListAsync();

            if (logs.Count > 0)
            {
                context.Log.RemoveRange(logs);
                await context.SaveChangesAsync();
                logs.Clear();
            }


        }

        /// <summary>
        /// Clears all finished workflow entries, every Log row and every .log file. The count of
        /// entries outside the listed states, divided by ItemsTake, gives the number of batches:
        /// 1250 entries with ItemsTake 500 gives 2 batches of 500. The counter parameter is not
        /// read by the body.
        /// </summary>
        private async Task ProcessOptionAsync(FlowsterSmallContext context, int xValue, int counter = 1)
        {
            var runningStatuses = new List<WorkflowStateEnum?>()
                {
                    WorkflowStateEnum.Started,
                    WorkflowStateEnum.Persisted,
                    WorkflowStateEnum.TimedOut,
                    WorkflowStateEnum.RuntimeError,
                    WorkflowStateEnum.UnhandledException,
                    WorkflowStateEnum.Suspended
                };

            var count = await context.WfLog.AsNoTracking().
                Where(x => !runningStatuses.Contains(x.WorkflowStatusId)).CountAsync();

            int iterations = count / _options.ItemsTake;

            _logger.LogInformation($"Found {count} WfLogs in database. Will do {iterations} iterations.");
            for (var i = 0; i < iterations; i++)
            {

                // Each batch re-queries without skipping, since the previous batch's rows are
                // already deleted.
                var workflowLogs = await context.WfLog.AsNoTracking().Where(x => !runningStatuses.Contains(x.WorkflowStatusId))
                    .Select(x => new WfLog() { Id = x.Id, WfGuid = x.WfGuid })
                    .Take(_options.ItemsTake).ToListAsync();

                await RemoveWorkflows(workflowLogs, context);

            }

            // Every row of the Log table is loaded and removed in one save.
            var logs = await context.Log.ToListAsync();

            context.Log.RemoveRange(logs);
            await context.SaveChangesAsync();

            RemoveLogFiles();

            _logger.LogInformation($"Finished deleting all logs from Log table and all .log files!");
        }

        /// <summary>
        /// Deletes one batch of workflow entries and their related rows by key, matching on WfGuid.
        /// For each entry it first deletes its tracking item's values, saving up to 10,000 rows at
        /// a time. It then gathers the ids of the tracking item, action parameter, workflow states,
        /// pending workflows and the WfLog row itself. Those rows are removed together in one
        /// SaveChangesAsync at the end.
        /// </summary>
        private async Task RemoveWorkflows(List<WfLog> workflowLogs, FlowsterSmallContext context)
        {
            System.Diagnostics.Stopwatch timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            var trackingItemIds = new List<int>();
            var actionIds = new List<int>();
            var stateIds = new List<int>();
            var pendingWfIds = new List<int>();
            var wfLogIds = new List<int>();
            foreach (var log in workflowLogs)
            {

                // Only the first tracking item of the guid is taken; an id of 0 means none exists.
                var trackId = await context.WfTrackingItem.AsNoTracking().Where(w => w.WfGuid == log.WfGuid).Select(x => x.Id).FirstOrDefaultAsync();
                if (trackId != 0)
                {
                    trackingItemIds.Add(trackId);

                    // Values are removed in chunks of 10,000, each saved at once, until the query
                    // returns nothing, so each delete stays bounded in size.
                    while (true)
                    {
                        var trackingItemValueIds = await context.WfTrackingItemValue.AsNoTracking()
                            .Where(t => t.IdWfTrackingItem == trackId)
                            .Select(x => x.Id)
                            .Take(10000).ToListAsync();

                        if (trackingItemValueIds.Count == 0)
                        {
                            break;
                        }

                        // Key-only stub entities are attached and marked deleted so rows are
                        // removed without loading their columns.
                        List<WfTrackingItemValueSc> trackingItemValues = trackingItemValueIds.Select(id => new WfTrackingItemValueSc { Id = id }).ToList();
                        context.WfTrackingItemValue.AttachRange(trackingItemValues);
                        context.WfTrackingItemValue.RemoveRange(trackingItemValues);
                        await context.SaveChangesAsync();
                    }
                }


                var actionId = await context.ActionParameter.AsNoTracking().Where(a => a.Guid == log.WfGuid).Select(x => x.Id).FirstOrDefaultAsync();
                if (actionId != 0)
                {
                    actionIds.Add(actionId);
                }

                var stateIdList = await context.WorkflowState.AsNoTracking().Where(x => x.Guid == log.WfGuid).Select(x => x.Id).ToListAsync();
                if (stateIdList.Count > 0)
                {
                    stateIds.AddRange(stateIdList);
                }
                var pendingIds = await context.PendingWorkflows.AsNoTracking().Where(x => x.WfGuid == log.WfGuid).Select(x => x.Id).ToListAsync();
                if (pendingIds.Count > 0)
                {
                    pendingWfIds.AddRange(pendingIds);
                }
                var wfLogId = await context.WfLog.AsNoTracking().Where(a => a.WfGuid == log.WfGuid).Select(x => x.Id).FirstOrDefaultAsync();
                if (wfLogId != 0)
                {
                    wfLogIds.Add(wfLogId);
                }
            }
            System.Diagnostics.Stopwatch saveChanges = new System.Diagnostics.Stopwatch();
            saveChanges.Start();
            if (trackingItemIds.Count > 0)
            {
                // Distinct prevents attaching two stubs with the same key, which the context would
                // reject as a duplicate tracked entity.
                List<WfTrackingItem> trackingItems = trackingItemIds.Distinct().Select(id => new WfTrackingItem { Id = id }).ToList();
                context.WfTrackingItem.AttachRange(trackingItems);
                context.WfTrackingItem.RemoveRange(trackingItems);
            }

            if (actionIds.Count > 0)
            {
                List<ActionParameter> actions = actionIds.Distinct().Select(id => new ActionParameter { Id = id }).ToList();
                context.ActionParameter.AttachRange(actions);
                context.ActionParameter.RemoveRange(actions);
            }

            if (stateIds.Count > 0)
            {
                List<WorkflowState> states = stateIds.Distinct().Select(id => new WorkflowState { Id = id }).ToList();
                context.WorkflowState.AttachRange(states);
                context.WorkflowState.RemoveRange(states);
            }

            if (pendingWfIds.Count > 0)
            {
                List<PendingWorkflows> pendingWfs = pendingWfIds.Distinct().Select(id => new PendingWorkflows { Id = id }).ToList();
                context.PendingWorkflows.AttachRange(pendingWfs);
                context.PendingWorkflows.RemoveRange(pendingWfs);
            }

            if (wfLogIds.Count > 0)
            {
                List<WfLog> wfLogs = wfLogIds.Distinct().Select(id => new WfLog { Id = id }).ToList();
                context.WfLog.AttachRange(wfLogs);
                context.WfLog.RemoveRange(wfLogs);
            }

            // One save issues the deletes for all gathered rows of the batch.
            await context.SaveChangesAsync();
            saveChanges.Stop();
            timer.Stop();
            // The average divides the whole elapsed time by ItemsTake, not by the number of
            // entries in the batch.
            _logger.LogInformation($"Total time: {timer.Elapsed.ToString()}; Average time: {timer.Elapsed.TotalSeconds / _options.ItemsTake} seconds; Save: {saveChanges.Elapsed.ToString()}");
        }
        /// <summary>
        /// Writes a value into appsettings.json in the application's base directory. It loads the
        /// whole file as dynamic JSON, changes one property and writes the file back indented. A
        /// key such as "AppSettings:CleanupLegacyWorkflows" sets CleanupLegacyWorkflows inside the
        /// AppSettings object; only the first two colon-separated parts are used.
        /// </summary>
        public static void AddOrUpdateAppSetting<T>(string key, T value)
        {
            try
            {
                var filePath = Path.Combine(AppContext.BaseDirectory, "appsettings.json");
                string json = System.IO.File.ReadAllText(filePath);
                dynamic jsonObj = Newtonsoft.Json.JsonConvert.DeserializeObject(json);

                var keyArray = key.Split(':')[0];
                if (!String.IsNullOrEmpty(keyArray))
                {
                    var propertyKey = key.Split(':')[1];
                    jsonObj[keyArray][propertyKey] = value;
                }
                else
                {
                    // Reached only when the key starts with a colon; the whole key, colon
                    // included, becomes a top-level property name.
                    jsonObj[key] = value;
                }
                string output = JsonConvert.SerializeObject(jsonObj, Formatting.Indented);
                System.IO.File.WriteAllText(filePath, output);
            }
            catch (ConfigurationErrorsException)
            {
                Console.WriteLine("Error writing app settings");
            }

        }

        /// <summary>
        /// Deletes every .log file directly inside a fixed folder under the common application data
        /// folder; subfolders are not searched. An IOException, such as a file still held open, is
        /// logged, and the files after it are not deleted in that call.
        /// </summary>
        private void RemoveLogFiles()
        {
            try
            {
                var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio");
                var files = Directory.GetFiles(path, "*.log");

                foreach (var file in files)
                {
                    System.IO.File.Delete(file);
                }
            }
            catch (IOException ex)
            {
                _loggingService.LogException(ex, "RemoveLogFiles");
                _logger.LogError(ex, ex.Message);
            }
        }
        #endregion
    }
}
