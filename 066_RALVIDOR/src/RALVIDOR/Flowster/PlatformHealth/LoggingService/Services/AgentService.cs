/*
 * Resolves which workflow XAML source to hand out for a timestamp, and marks the workflows an
 * agent has been asked to stop as stopped. Both public methods read and write through the injected
 * FlowsterContext; only the stop path also consults FlowsterMasterContext to find the agent.
 * Failures in either method are logged through ILoggingService and turned into an empty result, ""
 * or an empty list, instead of being thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Base;
using Database = RALVIDOR.Flowster.DAL.TenantLibrary.Database.Database;
using System.Data.SqlClient;
using System.Diagnostics.Tracing;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Sockets;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.Services;
using System.IO.Compression;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.Services.Interfaces;
using PlatformHealth.LoggingService.Classes;

namespace RALVIDOR.Flowster.PlatformHealth.LoggingService.Services
{
    public partial class AgentService : IAgentService
    {
        private FlowsterContext _flowsterContext;
        private FlowsterMasterContext _flowsterMaster;
        private Database _database;
        private ILoggingService _loggingService;
        private SettingManagement _settingManagement;

        public AgentService(FlowsterContext flowsterContext, 
                            Database database,
                            FlowsterMasterContext flowsterMaster,
                            ILoggingService loggingService,
                            IConfiguration configuration)
        {
            _flowsterContext = flowsterContext;
            _database = database;
            _flowsterMaster = flowsterMaster;
            _loggingService = loggingService;
            // SettingManagement is built here from the same injected contexts and logging service,
            // so it works on the same context instances as this service.
            _settingManagement = new SettingManagement(_flowsterContext, _database, _flowsterMaster, _loggingService);
            _configuration = configuration;

            // ConnectionMethods is static, so each construction replaces the shared list with a
            // new one holding these three fully qualified method names.
            ConnectionMethods = new List<string>()
            {
                "System.Net.Sockets.Socket.DoConnect",
                "System.Net.HttpWebRequest.GetRequestStream",
                "System.ServiceModel.Channels.CommunicationObject.Open",
            };
        }
    
        private IConfiguration _configuration { get; }
        /// <summary>
        /// Holds only the simple assembly name returned by GetCallingAssembly when this instance is
        /// constructed.
        /// </summary>
        private readonly string _currentAppHash = Assembly.GetCallingAssembly().GetName().Name;
        /// <summary>
        /// Shared by both catch blocks as the log target, tagged with the local IP and
        /// "platformlogs".
        /// </summary>
        private LoggingDetails log = new LoggingDetails(Products.Network.GetLocalIp(), "platformlogs");            
        public bool IsDebugModeActive { get; internal set; }
        public static List<string> ConnectionMethods { get; private set; }

        #region Clean Source

        /// <summary>
        /// Chooses the source in this order: designer temporary XAML, then the test mode source
        /// when test mode is enabled and non-blank, otherwise CleanedSource falling back to Source.
        /// The chosen source is then passed with the timestamp's TrackingData to
        /// GetTimestampWithTrackingDataSetting.
        /// </summary>
        public async Task<string> GetCleanSource(int timestampId, bool? isFromDesigner)
        {
            try
            {
                var timestamp = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(x => x.Id == timestampId);

                if (timestamp != null)
                {
                    //This is for case when new timestamp is instantly added from designer and run in background, we are just reading temporary source xaml and using it so designer don't have to save WF    
                    if (isFromDesigner == true && !string.IsNullOrWhiteSpace(timestamp.TemporarySourceXAML))
                    {
                        var returnSource = timestamp.TemporarySourceXAML;
                        // Clearing and saving makes the temporary XAML one-shot, so a second
                        // designer call falls through to the stored sources.
                        timestamp.TemporarySourceXAML = "";
                        await _flowsterContext.SaveChangesAsync();
                        return returnSource;
                    }

                    // Test mode rows are looked up by timestamp id; with no row the code skips to
                    // the default return below.
                    var testMode = await _flowsterContext.WfTestMode.FirstOrDefaultAsync(x => x.IdWfTimestamp == timestampId);

                    if (testMode != null)
                    {
                        if (!testMode.TestModeEnabled)
                        {
                            // Example: CleanedSource is "   " and Source is "<Activity/>", so the
                            // whitespace check fails and Source is used.
                            return await GetTimestampWithTrackingDataSetting(!string.IsNullOrWhiteSpace(timestamp.CleanedSource) ? timestamp.CleanedSource : timestamp.Source, timestamp.TrackingData, isFromDesigner);
                        }
                        else
                        {
                            // An enabled test mode with a blank Source behaves exactly like a
                            // disabled one.
                            if (!string.IsNullOrWhiteSpace(testMode.Source))
                            {
                                return await GetTimestampWithTrackingDataSetting(testMode.Source, timestamp.TrackingData, isFromDesigner);
                            }
                            else
                            {
                                return await GetTimestampWithTrackingDataSetting(!string.IsNullOrWhiteSpace(timestamp.CleanedSource) ? timestamp.CleanedSource : timestamp.Source, timestamp.TrackingData, isFromDesigner);
                            }
                        }
                    }
                    return await GetTimestampWithTrackingDataSetting(!string.IsNullOrWhiteSpace(timestamp.CleanedSource) ? timestamp.CleanedSource : timestamp.Source, timestamp.TrackingData, isFromDesigner);
                }
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed, and control falls through to the
                // empty-string return.
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "GetCleanSource", new Exceptions.SerializableException(e));
            }

            // Reached both when no timestamp has this id and after an error, so callers get "" in
            // either case.
            return "";
        }
        #endregion

        #region WFs That Requires Stop
        /// <summary>
        /// Maps the agent machine name to an agent, then to a RuntimeBinding by endpoint, and
        /// collects that binding's pending workflows with status "stoprequired". It returns each
        /// workflow's guid and start parameters.
        /// </summary>
        public async Task<List<(string, byte[])>> WorkflowsThatRequiresStop(string agentMachine, int runtimeGroupId)
        {
            try
            {
                // Both sides are lowercased so the agent name matches regardless of case.
                var agent = await _flowsterMaster.Agents.FirstOrDefaultAsync(x => x.AgentName.ToLower() == agentMachine.ToLower());

                var foundAgent = agent;

                if (foundAgent != null)
                {
                    // With no binding for the agent's endpoint, nothing is changed or saved.
                    var foundAgentId = (await _flowsterContext.RuntimeBinding.FirstOrDefaultAsync(x => x.Endpoint == foundAgent.Endpoint))?.Id;
                    if(foundAgentId == null)
                    {
                        return new List<(string, byte[])>();
                    }

                    var wfs = await _flowsterContext.PendingWorkflows.Where(x => x.Status == "stoprequired" && x.RuntimeBindingId == foundAgentId).Select(x => x).ToListAsync();
                    foreach (var item in wfs)
                    {
                        // The status change is only tracked here; it is persisted by the single
                        // SaveChangesAsync after the loop.
                        item.Status = "stopped";
                        // Only the run's first log (lowest Id) is marked aborted.
                        var logEntry = await _flowsterContext.WfLog.OrderBy(x => x.Id).FirstOrDefaultAsync(x => x.WfGuid == item.WfGuid);
                        var wflog = logEntry;

                        if (wflog != null)
                        {
                            wflog.EndTimestamp = DateTime.Now;
                            // If the timestamp or its version is missing, dn is null and Data
                            // becomes just " aborted".
                            string dn = (await _flowsterContext.WfTimestamp.Include(x => x.WfVersion).Include(x => x.WfVersion.WfDisplayName).FirstOrDefaultAsync(x => x.Id == wflog.IdWfTimestamp))?.WfVersion?.WfDisplayName.DisplayName;
                            wflog.Data = dn + " aborted";
                            wflog.WorkflowStatusId = RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums.WorkflowStateEnum.Aborted;
                        }
                    }
                    // One save commits every status change and log update together; an exception
                    // before this point leaves nothing saved.
                    await _flowsterContext.SaveChangesAsync();
                    // Tuples follow the order in which the workflows were loaded, and an empty
                    // list means nothing required stopping.
                    return wfs.Select(x => (x.WfGuid, x.WorkflwoStartParameters)).ToList();
                }

                return new List<(string, byte[])>();
            }
            catch(Exception ex)
            {
                // The exception message is appended to the method name in the log entry before the
                // empty list is returned.
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "WorkflowsThatRequiresStop" + ex.Message, new Exceptions.SerializableException(ex));
                return new List<(string, byte[])>();
            }
        }

        #endregion
    }
}
