using System;
using System.Collections.Generic;
using System.Data.Common;
using Npgsql;
using NpgsqlTypes;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Base;
using RALVIDOR.Exceptions;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.Services.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
namespace RALVIDOR.Flowster.PlatformHealth.LoggingService.Services
{
    public partial class AgentService : IAgentService
    {
        public async Task<bool> UpdateWorkflowStateEnum(string guid, WorkflowStateEnum wfState)
        {
            try
            {
                // The run's first log (lowest Id): unordered, PostgreSQL may return any of its logs.
                var log = await _flowsterContext.WfLog.OrderBy(x => x.Id).FirstOrDefaultAsync(x => x.WfGuid == guid);
                if (log != null)
                {
                    log.WorkflowStatusId = wfState;
                    // Returns true only when at least one row was written. If the status already
                    // equals wfState, no change is detected and false is returned.
                    return (await _flowsterContext.SaveChangesAsync()) > 0;
                }
                else
                {
                    // A missing workflow log gives false, the same result as a failed save.
                    return false;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(this.log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "UpdateWorkflowStateEnum" + ex.Message, new SerializableException(ex));
                return false;
            }
        }

        public async Task<bool> SaveWorkflowStartParameters(WorkflowStartParametersDto wfStartParametersDto, string guid)
        {
            try
            {
                // -1 is stored as IdApprovalDetail when the start parameters carry no approval.
                var approval = -1;
                if (wfStartParametersDto.ApprovalInfo != null)
                {
                    approval = wfStartParametersDto.ApprovalInfo.Id;
                }
                var actionParameter = new ActionParameter
                {
                    IdApprovalDetail = approval,
                    NameValueBinary = wfStartParametersDto.Parameters,
                    Guid = guid,
                };
                _flowsterContext.ActionParameter.Add(actionParameter);
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "SaveWorkflowStartParameters" + ex.Message, new SerializableException(ex));
                return true;
            }
        }

        public Task<SystemInstancesTable> getDurableInstance(string wfGuid)
        {
            try
            {

                // Matches on the string form of Id, so wfGuid must be written in that same format.
                // The row with the latest LastUpdated wins. The task is returned unawaited, so
                // errors raised while the query runs reach the caller rather than this catch.
                var instance = _flowsterContext.InstancesTable.Where(x => x.Id.ToString() == wfGuid).OrderBy(x => x.LastUpdated).LastOrDefaultAsync();
                return instance;

            }
            catch (Exception e)
            {
                _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "getDurableInstance" + e.Message, new SerializableException(e));
                return null;
            }
        }
#if LEFT_OUT
        // Repeats setDurableInstance of Flowster/.../AgentService.8.cs, the fuller copy that is built
        // (it stores every column of the instance, which this copy's update path leaves behind).
        public async Task<bool> setDurableInstance(SystemInstancesTable setInstance)
        {
            //Add or Update InstancesTable in flowsterContext
            try
            {
                // Equals -1800 seconds. Every LastUpdated this method writes is shifted 30 minutes
                // earlier, so 12:00 is saved as 11:30.
                var debugDiff = TimeSpan.FromMinutes(-30).TotalSeconds;
                //Instance with id
                var instance = await _flowsterContext.InstancesTable.FirstOrDefaultAsync(x => x.Id == setInstance.Id);
                if (instance == null)
                {
                    //Add new instance because it does not exist. 
                    setInstance.LastUpdated = setInstance.LastUpdated?.AddSeconds(debugDiff);
                    // Both the insert and the update branch reset the instance to WaitingForAnswer
                    // with no executor running. SavedTime uses local server time, not UTC.
                    setInstance.ExecutionStatus = "WaitingForAnswer";
                    setInstance.ExecutorRunning = false;
                    setInstance.SavedTime = DateTime.Now;
                    _flowsterContext.InstancesTable.Add(setInstance);
                }
                else
                {
                    // Moves LastUpdated only when the incoming time is later than the stored time
                    // minus 30 minutes, and then writes the incoming time minus 30 minutes. For
                    // example, stored 12:00 and incoming 12:10 give 12:10 > 11:30, so 11:40 is
                    // stored. If either value is null the comparison is false and the stored time
                    // is kept.
                    if (setInstance.LastUpdated > instance.LastUpdated?.AddSeconds(debugDiff))
                        instance.LastUpdated = setInstance.LastUpdated?.AddSeconds(debugDiff);
                    instance.ExecutionStatus = "WaitingForAnswer";
                    instance.ExecutorRunning = false;
                    instance.SavedTime = DateTime.Now;
                    _flowsterContext.InstancesTable.Update(instance);
                }
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception e)
            {
                var res = await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "setDurableInstance", new SerializableException(e));
                return false;
            }
        }
#endif

        public async Task<Dictionary<string, string>> GetAgentInfo(string agentMachine)
        {
            try
            {
                Dictionary<string, string> res = new Dictionary<string, string>();
                // Lowering both sides makes the agent name match case-insensitively.
                var foundAgent = await _flowsterMaster.Agents.FirstOrDefaultAsync(x => x.AgentName.ToLower() == agentMachine.ToLower());
                if (foundAgent != null)
                {
                    var tenant = await _flowsterMaster.MappingTenantAgent.FirstOrDefaultAsync(x => x.IdAgent == foundAgent.Id);
                    if (tenant != null)
                    {
                        // Only the first database mapping of the tenant is used. A context for
                        // that tenant database is built on each call.
                        var mapping = _flowsterMaster.MappingTenantDatabase.FirstOrDefault(m => m.IdTenant == tenant.IdTenant);
                        var database = _flowsterMaster.Database.FirstOrDefault(d => d.Id == mapping.IdDatabase);
                        if (database != null)
                        {
                            var tenContext = new FlowsterContext(database);
                            // The same RuntimeBinding row is looked up twice by Endpoint: once for
                            // its group and once for its Id.
                            var foundGroup = (await tenContext.RuntimeBinding.FirstOrDefaultAsync(x => x.Endpoint == foundAgent.Endpoint)).IdRuntimeGroup;
                            var foundAgentId = (await tenContext.RuntimeBinding.FirstOrDefaultAsync(x => x.Endpoint == foundAgent.Endpoint)).Id;


                            res.Add("runtimeId", foundAgentId.ToString());
                            res.Add("tenantId", tenant.IdTenant.ToString());
                            res.Add("runtimeGroup", foundGroup.ToString());
                        }
                    }
                }
                // Holds the keys runtimeId, tenantId and runtimeGroup only when agent, tenant and
                // database were all found. Otherwise it is empty, the same as on error.
                return res;
            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "GetAgentInfo" + ex.Message, new SerializableException(ex));
                return new Dictionary<string, string>();
            }
        }

        public async Task<bool> InsertIntoTracking(List<WfTrackingItemValue> items)
        {
            //In order to use Bulk Insert need to get the connection from the FlowsterContext
            var con = _flowsterContext.Database.GetDbConnection();
            // The context's own connection is opened here and disposed when the using block ends.
            // The cast assumes the context runs on PostgreSQL (Npgsql), which replaces SQL Server.
            using (var connection = con as NpgsqlConnection)
            {
                NpgsqlTransaction transaction = null;
                connection.Open();
                try
                {
                    transaction = connection.BeginTransaction();
                    // A binary COPY inside the transaction takes the place of SqlBulkCopy: Rollback
                    // undoes any rows already copied. The columns are ID_WF_Tracking_Item, Value and
                    // Timestamp of WF_Tracking_Item_Value, as the bulk copy mapped them.
                    using (var importer = connection.BeginBinaryImport("COPY \"WF_Tracking_Item_Value\" (\"ID_WF_Tracking_Item\", \"Value\", \"Timestamp\") FROM STDIN (FORMAT BINARY)"))
                    {
                        foreach (var item in items)
                        {
                            importer.StartRow();
                            importer.Write(item.IdWfTrackingItem, NpgsqlDbType.Integer);
                            importer.Write(item.Value, NpgsqlDbType.Text);
                            importer.Write(item.Timestamp, NpgsqlDbType.Timestamp);
                        }
                        importer.Complete();
                    }
                    transaction.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    var res = await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "InsertIntoTracking", new SerializableException(ex));
                    transaction.Rollback();
                    return false;
                }
            }

        }


        public async Task<bool> UpdateTrackingItems(int userID, string guid, List<KeyValuePair<string, DateTime>> tracking, bool fromDesigner)
        {
            try
            {
                // This raises the limit to 240 seconds for every command this context runs from
                // here on, not only for this method.
                _flowsterContext.Database.SetCommandTimeout(240);
                WfTrackingItem tracking_item = await _flowsterContext.WfTrackingItem.FirstOrDefaultAsync(p => p.WfGuid == guid);
                if (tracking_item == null)
                {
                    WfTrackingItem item = new WfTrackingItem { IdGroupChild = userID, WfGuid = guid, FromDesigner = fromDesigner };
                    await _flowsterContext.WfTrackingItem.AddAsync(item);
                    await _flowsterContext.SaveChangesAsync();
                    // Reads the row back after saving so tracking_item holds the stored row and
                    // its Id for the values below.
                    tracking_item = await _flowsterContext.WfTrackingItem.FirstOrDefaultAsync(p => p.WfGuid == guid);
                }
                var list = tracking.Select(kvp => new WfTrackingItemValue
                {
                    IdWfTrackingItem = tracking_item.Id,
                    Value = kvp.Key,
                    Timestamp = kvp.Value
                });
                await InsertIntoTracking(list.ToList());
                return true;
            }
            catch(Exception e)
            {
                var res = await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "UpdateTrackingItems", new SerializableException(e));
                return false;
            }
        }

        public async Task<List<(string, string, string)>> GetActiviyStates(string guid)
        {
            try
            {
                var wfStates = await _flowsterContext.WorkflowState.Where(x => x.Guid == guid).ToListAsync();
                // The tuple order (name, display name, state) matches how UpdateActiviyStates
                // reads Item1, Item2 and Item3.
                var res = wfStates.Select(x => (x.ActivityName, x.ActivityDisplayName, x.ActivityState)).ToList();
                return res;
            }
            catch (Exception e)
            {
                var res = await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "GetActiviyStates", new SerializableException(e));
                return new List<(string, string, string)>();
            }
        }

        public async Task<bool> UpdateActiviyStates(string guid, List<(string, string, string)> states)
        {
            try
            {
                _flowsterContext.Database.SetCommandTimeout(240);
                var names = states.Select(x => x.Item1);
                // Loads only the existing rows of this workflow whose activity names appear in
                // states.
                var existingStates = await _flowsterContext.WorkflowState.Where(x => x.Guid == guid && names.Contains(x.ActivityName)).ToListAsync();
                foreach (var state in states)
                {
                    var activityState = new WorkflowState();
                    activityState.Guid = guid;
                    activityState.ActivityName = state.Item1;
                    activityState.ActivityState = state.Item3;
                    activityState.ActivityDisplayName = state.Item2;
                    // Rows are matched by ActivityName alone. An existing row gets only its state
                    // updated and keeps its display name. Two new entries with the same name are
                    // both added, because existingStates is not refreshed inside the loop.
                    var exists = existingStates.FirstOrDefault(x => x.ActivityName == activityState.ActivityName);
                    if (exists == null)
                    {
                        _flowsterContext.WorkflowState.Add(activityState);
                    }
                    else
                    {
                        exists.ActivityState = state.Item3;
                    }
                }
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception e)
            {
                var res = await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "UpdateActiviyStates", new SerializableException(e));
                return false;
            }
        }

        public async Task<List<Tuple<string, string, object>>> GetAllScriptsForTimestamp(int timestampID)
        {
            try
            {
                List<Tuple<String, String, Object>> scriptsTuple = new List<Tuple<string, string, object>>();
                var mappedScripts = await _flowsterContext.ScriptsTimestampsMapping.Where(p => p.TimestampId == timestampID
                                                                                               ).Select(p => p.ScriptId).ToListAsync();
                // With no mapped scripts, the second query is skipped and an empty list is
                // returned.
                if (mappedScripts.Any())
                {
                    var result = await _flowsterContext.Script.Where(p => mappedScripts.Contains(p.Id)).ToListAsync();
                    foreach (var script in result)
                    {
                        scriptsTuple.Add(new Tuple<string, string, Object>(script.Name, script.Type, script.Value));
                    }
                }
                return scriptsTuple;
            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "GetAllScriptsForTimestamp" + ex.Message, new SerializableException(ex));
                return new List<Tuple<string, string, Object>>();
            }
        }
        public async Task<string> GetCentralizedRepositoryPath()
        {
            try
            {
                var appSetting = await _flowsterMaster.AppSetting.FirstOrDefaultAsync(x => x.Name == "CentralizedRepositoryPath");
                // Null when the setting does not exist. An empty string is returned only on error.
                return (appSetting?.Value);
            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "GetCentralizedRepositoryPath" + ex.Message, new SerializableException(ex));
                return "";
            }
        }
        public async Task<bool> GetSettingValueForUseStaticConnection(int id)
        {
            try
            {
                var agent = await _flowsterContext.RuntimeBinding.FirstOrDefaultAsync(x => x.Id == id);
                // A missing runtime binding counts as using a static connection. The fallback
                // after the catch also gives true.
                return agent?.UseStaticConnection ?? true;
            }
            catch (Exception e)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "GetSettingValueForUseStaticConnection", new SerializableException(e));
            }
            return true;
        }

        public async Task<List<GvVariable>> GetGlobalVariableValues(params string[] Names)
        {
            try
            {
                List<GvVariable> vals = new List<GvVariable>();
                // Names passed as params become an IN list. No names gives an empty result.
                vals = await _flowsterContext.GvVariable.Where(p => Names.Contains(p.Name)).ToListAsync();
                return vals;
            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "GetGlobalVariableValues" + ex.Message, new SerializableException(ex));
                return new List<GvVariable>();
            }
        }

        public async Task<List<(string, string, string)>> GetGVAttributeValues(string[] names)
        {
            try
            {
                List<(string, string, string)> res = new List<(string, string, string)>();
                // Names come as "{variable}_{attribute}" (the agent's GVA_ variables without the
                // prefix); the tuple order is (variable name, attribute name, value).
                var attributes = await _flowsterContext.GvAttribute.Include(x => x.GvVariable).Where(x => names.Contains(x.GvVariable.Name + "_" + x.Name)).ToListAsync();
                foreach (var attribute in attributes)
                {
                    // Attributes with an empty value are left out of the result.
                    if (!string.IsNullOrEmpty(attribute.Value))
                    {
                        res.Add((attribute.GvVariable.Name, attribute.Name, attribute.Value));
                    }
                }
#if LEFT_OUT
                // Written against WfVariableAttribute and ModelRepositoryGv, which exist nowhere in
                // the data model; the lines above read the same values from GvAttribute.
                var attributes = await _flowsterContext.WfVariableAttribute.Where(x => names.Contains(x.GvName)).ToListAsync();
                foreach (var attribute in attributes)
                {
                    // Attributes with an empty value, or with no matching model, are left out of
                    // the result.
                    if (!string.IsNullOrEmpty(attribute.Value))
                    {
                        var model = await _flowsterContext.ModelRepositoryGv.FirstOrDefaultAsync(x => x.GetId() == attribute.IdModelRepositoryGv);
                        if (model != null)
                        {
                            // The tuple order is (model display name, variable name, value).
                            res.Add((model.DisplayName, attribute.GvName, attribute.Value));
                        }
                    }
                }
#endif
                return res;
            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "GetGVAttributeValues" + ex.Message, new SerializableException(ex));
                return new List<(string, string, string)>();
            }
        }

        public async Task<string> GetEmailForAccount(string samAccount, int IdGroupChild)
        {
            // A new Email helper is built for each call and shares this service's contexts and
            // logging.
            var Email = new global::PlatformHealth.LoggingService.Classes.Email(_flowsterContext, _database, _flowsterMaster, _loggingService);
            return await Email.GetEmailForAccount(samAccount, IdGroupChild);
        }
        public async Task<string> GetEmailForAccountByDomain(string user, string domain)
        {
            var Email = new global::PlatformHealth.LoggingService.Classes.Email(_flowsterContext, _database, _flowsterMaster, _loggingService);
            return await Email.GetEmailForAccount(user, domain);
        }
        public async Task<bool> sendMail(string address, string subject, string content)
        {
            var Email = new global::PlatformHealth.LoggingService.Classes.Email(_flowsterContext, _database, _flowsterMaster, _loggingService);
            return await Email.sendMail(address, subject, content);
        }

        public async Task<bool> ChangeNotifiedByMailForWf(int approvalId, bool? notifiedByMail, bool? notifiedByMailForExpired)
        {
            try
            {
                var approval = await _flowsterContext.ActivityApprovalDetail.FirstOrDefaultAsync(x => x.Id == approvalId);
                if (approval != null)
                {
                    // A null argument leaves the matching flag unchanged, so each flag can be set
                    // on its own.
                    if (notifiedByMail.HasValue)
                    {
                        approval.NotifiedByMail = notifiedByMail;
                    }
                    if (notifiedByMailForExpired.HasValue)
                    {
                        approval.NotifiedByMailForExpired = notifiedByMailForExpired;
                    }
                    await _flowsterContext.SaveChangesAsync();
                    return true;
                }
                else
                {
                    // False means no approval detail has this id.
                    return false;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "ChangeNotifiedByMailForWf" + ex.Message, new SerializableException(ex));
                return false;
            }
        }

        public async Task<List<Role>> GetRoles()
        {
            try
            {
                return await _flowsterContext.Role.ToListAsync();
            }
            catch (Exception e)
            {
                var res = await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "GetRoles", new SerializableException(e));
            }
            // Reached only after an error, so callers get an empty list rather than an exception.
            return new List<Role>();
        }
    }
}
