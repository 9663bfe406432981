/*
 * Manages the pending-workflow rows that runtime agents poll to resume persisted or event-waiting
 * workflows, working through _flowsterMaster, _flowsterContext and _configuration.
 * GetPendingResumeWorkflowTask hands at most one workflow to the calling agent: first an instance
 * whose persist-until time has passed, then a pending row still requiring a resume, chosen by the
 * agent's own binding and, for the best-scored binding only, by group. The chosen row is locked,
 * marked handled, has its resume fields cleared and is committed. UpdatePendingWorkflowBookmark
 * parks a workflow at binding -1 with status "persisted", and ResumePendingWorkflowBookmark moves
 * matching parked rows into the state the poll selects. Errors are logged through _loggingService
 * and become null or false.
 */
using RALVIDOR.Base;
using RALVIDOR.Exceptions;
using RALVIDOR.Helpers;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.Services.Interfaces;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.ViewModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.PlatformHealth.LoggingService.Services
{
    public partial class AgentService : IAgentService
    {
        /// <summary>
        /// Returns null when no agent has this name, no binding has checked in within ScoreDelay
        /// minutes, the agent's endpoint has no binding, the binding is in maintenance, nothing is
        /// due, or anything throws.
        /// </summary>
        public async Task<PendingResumeWorkflowVM> GetPendingResumeWorkflowTask(string agentMachine, int runtimeGroupId, int runtimeAgentId)
        {
            try
            {

                // Both sides are lowercased, so the name match ignores case; a null agentMachine
                // throws here and ends in the outer catch.
                var foundAgent = await _flowsterMaster.Agents.FirstOrDefaultAsync(x => x.AgentName.ToLower() == agentMachine.ToLower());


                if (foundAgent != null)
                {
                    // ScoreDelay is read as whole minutes; a missing or non-numeric value makes
                    // int.Parse throw, which the outer catch logs before returning null.
                    int scoreDelay = int.Parse(_configuration.GetSection("ScoreDelay").Value);
                    // With ScoreDelay 5, only bindings whose LastCheck falls in the last five
                    // minutes count, and bestScore is the one with the highest LastScore among
                    // them.
                    var bestScore = await _flowsterContext.RuntimeBinding.Where(x => x.LastCheck > DateTime.UtcNow.AddMinutes(-scoreDelay)).OrderByDescending(x=>x.LastScore).FirstOrDefaultAsync();
                    if(bestScore != null)
                    {
                        // The caller's binding is found through the agent row's Endpoint, not
                        // through the runtimeAgentId argument.
                        var foundAgentId = await _flowsterContext.RuntimeBinding.FirstOrDefaultAsync(x => x.Endpoint == foundAgent.Endpoint);
                        if (foundAgentId != null)
                        {
                            // A binding in maintenance is never handed work.
                            if (foundAgentId.Maintenance)
                                return null;

                            // Every path that hands out work commits before returning; a path that
                            // returns null leaves the transaction uncommitted, so its disposal
                            // discards it.
                            using (var transaction = _flowsterContext.Database.BeginTransaction())
                            {
                            // This catch returns null without logging, so failures inside the
                            // transaction never reach the outer catch's log call.
                            try
                            {

                                // The prefix filter runs before grouping, so each instance gives
                                // its latest row among the persist-until rows, not its latest row
                                // overall.
                                // Grouped after loading: EF Core 3 can't translate a group's
                                // last row, and the query would throw.
                                var instances = (await _flowsterContext.InstancesTable.Where(x => x.BlockingBookmarks.StartsWith("RALVIDORPersistUntil")).ToListAsync())
                                    .GroupBy(x => x.Id).Select(g => g.OrderBy(x => x.LastUpdated).LastOrDefault()).ToList();


                                if (instances != null)
                                {
                                    foreach (var item in instances)
                                    {
                                        // The resume time is the text after the last '{', with
                                        // trailing '}' removed. For example,
                                        // "RALVIDORPersistUntil{X}" gives "X".
                                        var resumeTime = item.BlockingBookmarks.TrimEnd('}').Split('{').LastOrDefault();
                                        // A bookmark that ends in "{}" yields an empty string and
                                        // is skipped.
                                        if (!string.IsNullOrWhiteSpace(resumeTime))
                                        {
                                            var untilDate = Helpers.Date.FormatedStringToDate(resumeTime);
                                           
                                            // The parsed time is converted to local time and
                                            // compared with local now, so only persist-until times
                                            // already reached are due.
                                            if (untilDate.ToLocalTime() <= DateTime.Now)
                                            {
                                                // The pending row is matched by its WfGuid equal to
                                                // the instance Id as a string.
                                                var pendingWf = await _flowsterContext.PendingWorkflows.FirstOrDefaultAsync(x => x.WfGuid == item.Id.ToString() && item.BlockingBookmarks.StartsWith("RALVIDORPersistUntil") == true);

                                                if (pendingWf != null)
                                                {
                                                    // The view model is built before the fields below
                                                    // are cleared, so the caller still gets the
                                                    // ResumeValue and bookmark the row is about to lose.
                                                    PendingResumeWorkflowVM result = new PendingResumeWorkflowVM(pendingWf.WfGuid, pendingWf.WorkflwoStartParameters, item.BlockingBookmarks, pendingWf.ResumeValue);

                                                    pendingWf.Lock = true;
                                                    pendingWf.HandledAt = DateTime.Now;
                                                    pendingWf.Status = "handled";
                                                    // RequiresResume false takes the row out of the
                                                    // candidate query further down, so later polls don't
                                                    // hand it out again.
                                                    pendingWf.RequiresResume = false;
                                                    pendingWf.ResumeValue = null;
                                                    pendingWf.BlockingBookmarkName = null;
                                                    await _flowsterContext.SaveChangesAsync();
                                                    transaction.Commit();

                                                    

                                                    return result;

                                                }
                                                else
                                                {
                                                    // When no pending row carries this instance's id,
                                                    // rows whose stored bookmark equals the instance's
                                                    // bookmark exactly are tried instead.
                                                    var pendingWfs = await _flowsterContext.PendingWorkflows.Where(x => x.BlockingBookmarkName == item.BlockingBookmarks).ToListAsync();
                                                    if (pendingWfs.Count > 0)
                                                    {
                                                        foreach (var wf in pendingWfs)
                                                        {
                                                            // The newest log row by Id supplies the start
                                                            // parameters; AsNoTracking keeps it out of the save
                                                            // below.
                                                            var wfLog = await _flowsterContext.WfLog.Where(x => x.WfGuid == wf.WfGuid).OrderBy(x => x.Id).AsNoTracking().LastOrDefaultAsync();

                                                            if (wfLog != null)
                                                            {
                                                                WorkflowStartParametersDto startingParameters = Serialization.DeserializeObject<WorkflowStartParametersDto>(wfLog.WorkflwoStartParameters, true, true, true);
                                                                // Only workflows started from a snippet can be
                                                                // handed out on this path.
                                                                if (startingParameters.SnippetGuid != null)
                                                                {
                                                                    // Guid.Parse of a WfGuid that is not a GUID throws
                                                                    // and ends in the inner catch with null.
                                                                    Guid _guid = Guid.Parse(wfLog.WfGuid);
                                                                    var Instance = await _flowsterContext.InstancesTable.Where(x => x.Id == _guid).OrderBy(x => x.LastUpdated).AsNoTracking().LastOrDefaultAsync();
                                                                    // The workflow is handed out only if its newest
                                                                    // instance row waits on the snippet-start bookmark;
                                                                    // both start parameters and resume value are taken
                                                                    // from the log row.
                                                                    if (Instance != null && Instance.BlockingBookmarks.StartsWith("RALVIDORActivityStartSnippetBookmark"))
                                                                    {
                                                                        wf.WorkflwoStartParameters = wfLog.WorkflwoStartParameters;
                                                                        wf.ResumeValue = wfLog.WorkflwoStartParameters;
                                                                        PendingResumeWorkflowVM result = new PendingResumeWorkflowVM(wf.WfGuid, wf.WorkflwoStartParameters, Instance.BlockingBookmarks, wf.ResumeValue);

                                                                        wf.Lock = true;
                                                                        wf.HandledAt = DateTime.Now;
                                                                        wf.Status = "handled";
                                                                        wf.RequiresResume = false;
                                                                        wf.ResumeValue = null;
                                                                        wf.BlockingBookmarkName = null;

                                                                        await _flowsterContext.SaveChangesAsync();
                                                                        transaction.Commit();

                                                                        

                                                                        return result;
                                                                    }
                                                                }
                                                            }


                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        
                                    }
                                }

                                // Candidates are rows still requiring a resume with status
                                // "handled", the state ResumePendingWorkflowBookmark leaves them
                                // in; they are loaded and then picked in memory.
                                var PendingWorkflows = await _flowsterContext.PendingWorkflows.Where(x => x.RequiresResume == true && x.Status == "handled").ToListAsync();

                                // A row explicitly bound to the caller's runtimeAgentId wins over
                                // any group match.
                                var wfExplicitAgent = PendingWorkflows.FirstOrDefault(x => x.RuntimeBindingId == runtimeAgentId);

                                // Only the best-scored fresh binding may take group work: with
                                // fresh scores 40, 75 and 60, only the 75 binding reaches the
                                // group fallback, and the others get only rows bound to their own
                                // id.
                                if (wfExplicitAgent == null && bestScore.Id == foundAgentId.Id)
                                {
                                    // The caller's group is tried first, then rows with group -1.
                                    wfExplicitAgent = PendingWorkflows.FirstOrDefault(x => x.RuntimeGroupId == runtimeGroupId);
                                    if (wfExplicitAgent == null)
                                        wfExplicitAgent = PendingWorkflows.FirstOrDefault(x => x.RuntimeGroupId == -1);

                                }

                                if (wfExplicitAgent != null)
                                {

                                    // If no log row or no start parameters exist, the row is
                                    // handed out with the values it already holds.
                                    var wfLog = await _flowsterContext.WfLog.Where(x => x.WfGuid == wfExplicitAgent.WfGuid).OrderBy(x => x.Id).AsNoTracking().LastOrDefaultAsync();

                                    if (wfLog != null && wfLog.WorkflwoStartParameters != null)
                                    {
                                        
                                            WorkflowStartParametersDto startingParameters = Serialization.DeserializeObject<WorkflowStartParametersDto>(wfLog.WorkflwoStartParameters, true, true, true);
                                            if (startingParameters.SnippetGuid != null)
                                            {
                                                // Unlike the earlier path, the instance looked up
                                                // here is the snippet's, keyed by SnippetGuid rather
                                                // than by the workflow's own guid; a non-GUID value
                                                // throws into the inner catch.
                                                Guid _guid = Guid.Parse(startingParameters.SnippetGuid);
                                                var Instance = await _flowsterContext.InstancesTable.Where(x => x.Id == _guid).OrderBy(x => x.LastUpdated).AsNoTracking().LastOrDefaultAsync();
                                                if (Instance != null)
                                                {
                                                    wfExplicitAgent.WorkflwoStartParameters = wfLog.WorkflwoStartParameters;

                                                    // An event-waiting row takes the bookmark of its own
                                                    // workflow's newest instance row; if that workflow
                                                    // has no instance row, pending is null and the
                                                    // dereference throws into the inner catch, returning
                                                    // null.
                                                    if (wfExplicitAgent.BlockingBookmarkName != null && wfExplicitAgent.BlockingBookmarkName.StartsWith("RALVIDORWaitingForEvent"))
                                                    {
                                                        var pending = await _flowsterContext.InstancesTable.Where(x => x.Id.ToString() == wfExplicitAgent.WfGuid).OrderBy(x => x.LastUpdated).AsNoTracking().LastOrDefaultAsync();
                                                        wfExplicitAgent.BlockingBookmarkName = pending.BlockingBookmarks;
                                                    }

                                                    // The resume value becomes the start parameters when
                                                    // the snippet instance waits on persist-until, or
                                                    // waits on an event and the row has no resume value
                                                    // yet.
                                                    if(Instance.BlockingBookmarks.StartsWith("RALVIDORPersistUntil") || (Instance.BlockingBookmarks.StartsWith("RALVIDORWaitingForEvent") && wfExplicitAgent.ResumeValue == null))
                                                        wfExplicitAgent.ResumeValue = wfLog.WorkflwoStartParameters;
                                                }
                                            }

                                        
                                    }
                                    // Unlike the earlier paths, the view model is built from the
                                    // row after the updates above and before its fields are
                                    // cleared.
                                    PendingResumeWorkflowVM result = new PendingResumeWorkflowVM(wfExplicitAgent.WfGuid, wfExplicitAgent.WorkflwoStartParameters, wfExplicitAgent.BlockingBookmarkName, wfExplicitAgent.ResumeValue);
                                    wfExplicitAgent.Lock = true;
                                    wfExplicitAgent.HandledAt = DateTime.Now;
                                    wfExplicitAgent.Status = "handled";
                                    wfExplicitAgent.RequiresResume = false;
                                    wfExplicitAgent.ResumeValue = null;
                                    wfExplicitAgent.BlockingBookmarkName = null;
                                    await _flowsterContext.SaveChangesAsync();
                                    transaction.Commit();

                                    

                                    return result;
                                }


                                // No candidate matched; the transaction is left uncommitted.
                                return null;


                            }
                            catch (Exception)
                            {
                                return null;
                            }
                            }

                        }
                    }

                }

                return null;

            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, $"GetPendingResumeWorkflowTask" + ex.Message, new SerializableException(ex));

                return null;
            }


        }

        /// <summary>
        /// Rebinds a pending row, found by primary key, to a workflow guid and binding; the guid is
        /// also written into the stored start-parameters JSON so both agree.
        /// </summary>
        public async Task<bool> UpdatePendingWorkflow(string guid, int entryId, bool requiresResume, int idAgent)
        {
            try
            {
                var entry = await _flowsterContext.PendingWorkflows.FirstOrDefaultAsync(x => x.Id == entryId);

                if (entry != null)
                {
                    entry.WfGuid = guid;
                    entry.RequiresResume = requiresResume;
                    entry.HandledAt = DateTime.Now;

                    entry.RuntimeBindingId = idAgent;

                    var wfStartParams = Serialization.DeserializeObject<WorkflowStartParametersDto>(entry.WorkflwoStartParameters, false, true, false);
                    wfStartParams.Guid = guid;
                    entry.WorkflwoStartParameters = Serialization.SerializeObject(wfStartParams, false);

                    // True only when the save writes at least one row.
                    return await _flowsterContext.SaveChangesAsync() > 0;
                }

                return false;

            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, $"UpdatePendingWorkflow" + ex.Message, new SerializableException(ex));
                return false;
            }
        }

        /// <summary>
        /// Deletes the first pending row with this workflow guid; the untracked entity is attached
        /// as deleted by Remove.
        /// </summary>
        public async Task<bool> ClearPendingWorkflowData(string wfGuid)
        {
            try
            {
                var entry = await _flowsterContext.PendingWorkflows.AsNoTracking().FirstOrDefaultAsync(x => x.WfGuid == wfGuid);

                if (entry != null)
                {
                    _flowsterContext.PendingWorkflows.Remove(entry);

                    // The result is true only if the delete wrote a row.
                    return await _flowsterContext.SaveChangesAsync() > 0;

                }

                return false;

            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, $"ClearPendingWorkflowData" + ex.Message, new SerializableException(ex));
                return false;
            }
        }

        /// <summary>
        /// Parks a workflow on a bookmark: binding -1 and status "persisted" are exactly what
        /// ResumePendingWorkflowBookmark filters on.
        /// </summary>
        public async Task<bool> UpdatePendingWorkflowBookmark(string guid, string bookmark)
        {
            try
            {
                var entry = await _flowsterContext.PendingWorkflows.FirstOrDefaultAsync(x => x.WfGuid == guid);

                if (entry != null)
                {
                    entry.BlockingBookmarkName = bookmark;
                    entry.RuntimeBindingId = -1;
                    entry.RequiresResume = true;
                    entry.Status = "persisted";

                    // Blocks the calling thread for one second before the save.
                    Thread.Sleep(1000);

                    return await _flowsterContext.SaveChangesAsync() > 0;
                }

                return false;

            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, $"UpdatePendingWorkflowBookmark" + ex.Message, new SerializableException(ex));
                return false;
            }
        }

        /// <summary>
        /// Item1 is the event's keyword: the agent stored the bookmark 096's activity made from it,
        /// "RALVIDORWaitingForEvent{keyword}". Item3 becomes the resume value under the key "Event".
        /// </summary>
        public async Task<bool> ResumePendingWorkflowBookmark(Tuple<string, string, string> data)
        {
            try
            {
                // All pending rows are loaded and filtered in memory.
                var list = await _flowsterContext.PendingWorkflows.ToListAsync();
                // Only persisted workflows that left their agent (binding -1, as
                // UpdatePendingWorkflowBookmark sets it) and still require a resume are updated.
                var wf = list.Where(x => x.RequiresResume == true && x.Status == "persisted" && x.BlockingBookmarkName == "RALVIDORWaitingForEvent{" + data.Item1 + "}" && x.RuntimeBindingId == -1).ToList();

                if (wf != null)
                {
                    foreach (var resume in wf)
                    {
                        // Each match gets a serialized dictionary with one "Event" entry holding
                        // Item3 as its resume value.
                        Dictionary<string, object> dic = new Dictionary<string, object>();
                        dic.Add("Event", data.Item3);
                        resume.ResumeValue = Serialization.SerializeObject(dic, false);
                        resume.RequiresResume = true;
                        // Handed to an agent by GetPendingResumeWorkflowTask, as the REST API's resumes mark it.
                        resume.Status = "handled";
                    }


                    // With no matching rows nothing changes, so SaveChangesAsync writes zero rows
                    // and the method returns false.
                    return await _flowsterContext.SaveChangesAsync() > 0;
                }

                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, $"UpdatePendingWorkflowBookmark" + ex.Message, new SerializableException(ex));
                return false;
            }
        }

        /// <summary>
        /// Compares the token with the ServiceToken of the first EventGeneralSettings row by exact,
        /// case-sensitive string equality; with no settings row or a null stored token, every
        /// token, null included, gets false.
        /// </summary>
        public async Task<bool> ValidateEventToken(string token)
        {
            var t = _flowsterContext.EventGeneralSettings.FirstOrDefault();

            var dbToken = t?.ServiceToken;

            if (dbToken != null && dbToken == token)
            {
                return true;
            }

            return false;
        }
    }
}
