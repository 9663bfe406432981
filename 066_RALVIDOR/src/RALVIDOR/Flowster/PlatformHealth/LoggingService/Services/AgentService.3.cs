/*
 * Records workflow-run and approval data through one Entity Framework context. It inserts approval
 * roles and approval details and returns their new Ids, appends approval votes, creates and
 * updates workflow-run logs, tracks persistence start and end rows, stores run outputs and deletes
 * saved instances. Runs are keyed by a GUID string, and several methods act on the lowest-Id WfLog
 * row of a run, so that row carries the run's final state, outputs and Persisted flag. Persisted
 * is set by UpdatePersistanceLogs and cleared by UpdateWorkflowLog on completion and by
 * DeleteDurableInstance. Each public method catches its exceptions, writes them to "PlatformLogs"
 * through _loggingService and returns -1 or false instead of throwing.
 */
using RALVIDOR.Base;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Exceptions;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.Services.Interfaces;
using Microsoft.EntityFrameworkCore;
using PlatformHealth.LoggingService.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.PlatformHealth.LoggingService.Services
{
    public partial class AgentService : IAgentService
    {
        /// <summary>
        /// Stores a new approval detail for run wfGuid from the caller's values and returns the
        /// database-assigned Id, or -1 when anything fails. The wfGuid argument and the current UTC
        /// time replace whatever WfGuid and SubmittedAt the passed object carries.
        /// </summary>
        public async Task<int> InsertApprovalFromActivity(string wfGuid, ActivityApprovalDetail activityApprovalDetail)
        {
            try
            {
                // A fresh entity is built rather than adding the argument itself, so only the
                // listed properties reach the new row and the argument's Id is ignored.
                ActivityApprovalDetail context = new ActivityApprovalDetail
                {
                    WfGuid = wfGuid,
                    IdRole = activityApprovalDetail.IdRole,
                    SubmittedAt = DateTime.UtcNow,
                    SubmitterEmail = activityApprovalDetail.SubmitterEmail,
                    Status = activityApprovalDetail.Status,
                    IdGroupChildSubmittedBy = activityApprovalDetail.IdGroupChildSubmittedBy,
                    DaysValid = activityApprovalDetail.DaysValid,
                    EmailContent = activityApprovalDetail.EmailContent,
                    NotificationText = activityApprovalDetail.NotificationText,
                    IdActivityApprovalRole = activityApprovalDetail.IdActivityApprovalRole,
                    ActivityDisplayName = activityApprovalDetail.ActivityDisplayName,
                    ExcludeInitUser = activityApprovalDetail.ExcludeInitUser,
                    NotifyUser = activityApprovalDetail.NotifyUser,
                    ApprovedMessage = activityApprovalDetail.ApprovedMessage,
                    DeniedMessage = activityApprovalDetail.DeniedMessage,
                    ExpiredMessage = activityApprovalDetail.ExpiredMessage,
                    SendDefaultMails = activityApprovalDetail.SendDefaultMails,
                    EscalationMessage = activityApprovalDetail.EscalationMessage,
                    EscalationDays = activityApprovalDetail.EscalationDays,
                    ActivityType = activityApprovalDetail.ActivityType,
                    NotificationEmailSubject = activityApprovalDetail.NotificationEmailSubject,
                    ApprovedMailSubject = activityApprovalDetail.ApprovedMailSubject,
                    DeniedMailSubject = activityApprovalDetail.DeniedMailSubject,
                    ExpiredMailSubject = activityApprovalDetail.ExpiredMailSubject,
                    NotificationSubject = activityApprovalDetail.NotificationSubject
                };
                _flowsterContext.ActivityApprovalDetail.Add(context);
                await _flowsterContext.SaveChangesAsync();
                // Id is read after SaveChangesAsync because a generated key is only filled in once
                // the insert has run.
                return context.Id;
            }
            catch(Exception e)
            {

               bool res = await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "InsertApprovalFromActivity", new SerializableException(e));

            }
            // Reached only after the catch has logged the error; callers get -1 as the failure
            // marker.
            return -1;

        }
        /// <summary>
        /// Appends one vote row for an approval detail and returns true once saved, false on any
        /// failure. A single call records one vote: approved gives VotesForYes 1 and VotesForNo 0,
        /// otherwise the reverse.
        /// </summary>
        public async Task<bool> WriteApprovalLog(Guid executionGuid, int roleId, int groupChildId, int approvalDetailId, int approvalType, string status, string denyComment, bool isSequential, bool approved, int numberOfDays, bool? denyAction)
        {
            try
            {
                // If a workflow log is linked to this approval detail, its run GUID replaces the
                // executionGuid argument, so the vote is filed under the run that owns the detail.
                WfLog wl = await _flowsterContext.WfLog.FirstOrDefaultAsync(a => a.IdApprovalDetail == approvalDetailId);
                if (wl != null)
                {
                    try
                    {
                        // A WfGuid that is not valid GUID text throws here; the empty catch keeps
                        // the caller's executionGuid instead of failing the whole write.
                        executionGuid = Guid.Parse(wl.WfGuid);
                    }
                    catch
                    {

                    }
                }
                // Timestamp stores local server time (DateTime.Now), unlike the UTC SubmittedAt
                // written by InsertApprovalFromActivity.
                ApprovalLog log = new ApprovalLog {
                    ApprovalDetailId = approvalDetailId,
                    ApprovalType = approvalType,
                    DenyAction = denyAction,
                    DenyComment = denyComment,
                    GroupChildId = groupChildId,
                    IsSequential = isSequential,
                    NumberOfDays = numberOfDays,
                    Timestamp = System.DateTime.Now,
                    RoleId = roleId,
                    Status = status,
                    VotesForNo = approved ? 0 : 1,
                    VotesForYes = approved ? 1 : 0,
                    WfexecutionGuid = executionGuid
                };
                await _flowsterContext.ApprovalLog.AddAsync(log);
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                // The exception message is appended directly onto the method name in the logged
                // text.
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "WriteApprovalLog" + ex.Message, new SerializableException(ex));
                return false;
            }
        }
        /// <summary>
        /// Builds an approval role from the users that resolve to a display name and returns its
        /// new Id, or -1 when validation or saving fails. Users that do not resolve are dropped
        /// after their lookup error is logged; the role is stored only when at least one approver
        /// remains.
        /// </summary>
        public async Task<int> InsertApprovalActivityRole(
           List<string> users,
           List<string> escalationUsers,
          bool? approveByAll,
          bool? sequentialApproval,
          int delay,
            bool continueExecution
        )
        {
            try
            {
                string approvalUsersList = "";
                string escalationUserList = "";
                // A null users list throws below; the outer catch logs it and the method returns
                // -1 rather than propagating.
                if (users != null)
                {
                    foreach (string user in users)
                    {

                        // An entry such as "DOM\name" splits into domain "DOM" and identifier
                        // "name"; an entry without a backslash gives a null domain and the whole
                        // text as identifier.
                        string[] splitted = user.Split('\\');
                        string domain = splitted.Count() > 1 ? splitted.FirstOrDefault() : null;
                        string identifier = splitted.LastOrDefault();
                        string displayName = "";
                        try
                        {
                            // A lookup failure leaves displayName empty, which excludes this user
                            // below instead of aborting the loop.
                            displayName = await _settingManagement.GetAdditionalAccountInfo("displayName", identifier, domain);
                        }
                        catch (Exception e)
                        {
                            await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "Invalid Approvaluser: domain: " + domain + " | user: " + identifier, new SerializableException(e));

                        }
                        if (!string.IsNullOrWhiteSpace(displayName))
                        {
                            // The original entry text, domain included, is kept and followed by
                            // ';' so the list can be split again below. Example: users a
                            // (resolves) and b (does not) give "a;".
                            approvalUsersList += user + ";";

                        }
                    }
                }
                else
                {
                    throw new Exception("No approval users are configured! Please check the approval user configuration!");
                }
                // Escalation users are optional: a null list skips this loop and leaves
                // escalationUserList empty.
                if (escalationUsers != null)
                {
                    foreach (string user in escalationUsers)
                    {

                        string[] splitted = user.Split('\\');
                        string domain = splitted.Count() > 1 ? splitted.FirstOrDefault() : null;
                        string identifier = splitted.LastOrDefault();
                        string displayName = "";
                        try
                        {
                            displayName = await _settingManagement.GetAdditionalAccountInfo("displayName", identifier, domain);
                        }
                        catch (Exception e)
                        {
                            await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "Invalid Approvaluser: domain: " + domain + " | user: " + identifier, new SerializableException(e));

                        }
                        if (!string.IsNullOrWhiteSpace(displayName))
                        {
                            escalationUserList += user + ";";

                        }
                    }
                }
                // RemoveEmptyEntries drops the empty piece after the final ';', so "a;c;" becomes
                // two entries and an empty string becomes an empty array.
                var usersList = approvalUsersList.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                var escalationList = escalationUserList.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (usersList != null && usersList.Length > 0)
                {
                    // Escalation users that were given but of which none resolved fail the whole
                    // call, while a null or empty escalation list is accepted.
                    if (escalationUsers != null && escalationUsers.Count > 0 && (escalationList == null || escalationList.Length == 0))
                    {
                        throw new Exception("None of the named escalation users are exist! Please check the escalation user configuration!");



                    }
                    // EscalationUsers becomes an empty string, not null, when no escalation user
                    // resolved; Users is rejoined without the trailing ';'.
                    ActivityApprovalRole context = new ActivityApprovalRole
                    {
                        Users = String.Join(";", usersList),
                        EscalationUsers = (escalationList != null && escalationUserList.Length > 0) ? String.Join(";", escalationList) : "",
                        ApproveByAll = approveByAll,
                        SequentialApproval = sequentialApproval,
                        Delay = delay,
                        ContinueExecution = continueExecution
                    };

                    await _flowsterContext.ActivityApprovalRole.AddAsync(context);
                    await _flowsterContext.SaveChangesAsync();
                    return context.Id;
                }
                else
                {
                    // Reached only when no approver resolved. The escalation sentence is added
                    // whenever the escalation list is empty, including when no escalation users
                    // were configured, so the message can name both problems.
                    string message = "";
                    if(usersList == null || usersList.Length == 0)
                    {
                        message= "None of the named approvers are existent! " + Environment.NewLine;
                    }
                    if (escalationList == null || escalationList.Length == 0)
                    {
                        message += "None of the named escalation users are exist!";
                    }
                    throw new Exception(message);
                }
            }
            catch (Exception e)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "InsertApprovalActivityRole", new SerializableException(e));

            }
            // The -1 result covers every caught failure, including the messages thrown above,
            // which reach only the log.
            return -1;
        }
        /// <summary>
        /// Reports whether at least one user resolves to a non-blank display name; an empty
        /// sequence gives false. Once valid becomes true the restore step keeps it true, so for
        /// users resolving true, false, false the result is true.
        /// </summary>
        private async Task<bool> CheckIfValidApprovalUsers(IEnumerable<string> approvalUsers)
        {
            bool valid = false;
            foreach (string user in approvalUsers)
            {

                string[] splitted = user.Split('\\');
                string domain = splitted.Count() > 1 ? splitted.FirstOrDefault() : null;
                string identifier = splitted.LastOrDefault();
                string displayName = "";
                try
                {
                    displayName = await _settingManagement.GetAdditionalAccountInfo("displayName", identifier, domain);
                }
                catch (Exception e)
                {
                    // Lookup errors are logged and treated as an unresolved user.
                    bool res = await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "Invalid Approvaluser: domain: " + domain + " | user: " + identifier, new SerializableException(e));

                }
                bool validOld = valid;
                valid = !string.IsNullOrWhiteSpace(displayName);
                if (validOld && !valid)
                {
                    valid = true;
                }

            }
            return valid;
        }
        /// <summary>
        /// Writes a run's end time, data, error and final state onto its first WfLog row inside a
        /// transaction and returns true on commit, false on any failure. A Completed state also
        /// clears Persisted and removes the run's pending-workflow row in the same transaction.
        /// </summary>
        public async Task<bool> UpdateWorkflowLog(int userID, string guid, string workflowData, DateTime endTimestamp, string errorMessage, WorkflowStateEnum wfStateEnum, byte[] workflwoStartParameters)
        {
            try
            {
                // Raises the command timeout to 240 seconds on this context, which also applies to
                // its later commands.
                _flowsterContext.Database.SetCommandTimeout(240);
                // An explicit transaction has to run inside the execution strategy's ExecuteAsync
                // so that a retrying strategy can replay the whole block, transaction included.
                var strategy = _flowsterContext.Database.CreateExecutionStrategy();
                return await strategy.ExecuteAsync(async () =>
                {
                    using (var transaction = await _flowsterContext.Database.BeginTransactionAsync())
                    {
                        // FirstAsync throws when no WfLog has this guid, so a missing row ends in
                        // the catch and returns false.
                        // The run's first log (lowest Id): unordered, PostgreSQL may return any of its logs.
                        var entryToEdit = await _flowsterContext.WfLog.OrderBy(l => l.Id).FirstAsync(l => l.WfGuid == guid);
                        entryToEdit.EndTimestamp = endTimestamp;
                        entryToEdit.Data = workflowData;
                        entryToEdit.ErrorMessage = errorMessage;
                        entryToEdit.WorkflowStatusId = wfStateEnum;
                        // Removing the pending row in the same SaveChangesAsync as the state
                        // change means both are committed together or not at all.
                        if (wfStateEnum == WorkflowStateEnum.Completed)
                        {
                            entryToEdit.Persisted = false;
                            var pendingWf = await _flowsterContext.PendingWorkflows.FirstOrDefaultAsync(x => x.WfGuid == guid);
                            if (pendingWf != null)
                            {
                                _flowsterContext.PendingWorkflows.Remove(pendingWf);
                            }
                        }
                        // A null parameter array keeps whatever start parameters the row already
                        // holds.
                        if (workflwoStartParameters != null)
                        {
                            entryToEdit.WorkflwoStartParameters = workflwoStartParameters;
                        }
                        await _flowsterContext.SaveChangesAsync();
                        // Commit runs only after SaveChangesAsync succeeded; if anything throws
                        // first, disposing the uncommitted transaction rolls it back.
                        transaction.Commit();
                        return true;
                    }
                });
            }
            catch (Exception e)
            {

                bool res = await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "UpdateWorkflowLog", new SerializableException(e));
                return false;
            }
        }

        /// <summary>
        /// Opens or closes a persistence period for a run. When the run's latest row is still open
        /// (no EndExecution), a non-null endExecution closes it with the given status; otherwise a
        /// non-null startExecution opens a new row and marks the run's first WfLog as Persisted.
        /// When the relevant date is null nothing changes and the method still returns true.
        /// </summary>
        public async Task<bool> UpdatePersistanceLogs(string workflowGUID, int userId, DateTime? startExecution, DateTime? endExecution, string status)
        {
            try
            {
                // AsEnumerable makes the filtering run in memory over every PersistanceLogs row,
                // and LastOrDefault takes the last match in the order the rows arrive, with no
                // explicit ordering.
                var lastTimestamp = _flowsterContext.PersistanceLogs.AsEnumerable()
                                                                    .Where(a => a.WorkflowGuid == workflowGUID)
                                                                    .LastOrDefault();
                // Example: with an open row, a call carrying only startExecution changes nothing,
                // and a call carrying endExecution closes that row.
                if(lastTimestamp != null && lastTimestamp.EndExecution == null)
                {
                    if (endExecution != null)
                    {
                        lastTimestamp.EndExecution = endExecution;
                        lastTimestamp.Status= status;
                    }
                }
                else
                {
                    if (startExecution != null)
                    {
                        PersistanceLogs pLogs = new PersistanceLogs();
                        pLogs.UserId = userId;
                        pLogs.WorkflowGuid = workflowGUID;
                        pLogs.StartExecution = startExecution;
                        pLogs.Status = status;
                        await _flowsterContext.PersistanceLogs.AddAsync(pLogs);

                        // Ordering by Id picks the run's first log, the same row UpdateWorkflowLog
                        // and SetWorkflowOutputs edit.
                        var wfLogFound = await _flowsterContext.WfLog.OrderBy(a => a.Id).FirstOrDefaultAsync(a => a.WfGuid == workflowGUID);
                        if (wfLogFound != null)
                        {
                            wfLogFound.Persisted = true;
                        }
                    }
                }

                // Also saves the in-place edits made to the tracked lastTimestamp row above.
                await _flowsterContext.SaveChangesAsync();
                return true;

            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "UpdatePersistanceLogs" + ex.Message, new SerializableException(ex));
                return false;

               
            }


        }

        /// <summary>
        /// Stores the serialized outputs on the run's first WfLog row; returns false when the run
        /// has no log or saving fails.
        /// </summary>
        public async Task<bool> SetWorkflowOutputs(byte[] binaryOutArgs, string wfGuid)
        {
            try
            {
                // The run's first log (lowest Id): unordered, PostgreSQL may return any of its logs.
                var wfLog = await _flowsterContext.WfLog.OrderBy(x => x.Id).FirstOrDefaultAsync(x => x.WfGuid == wfGuid);
                if (wfLog != null)
                {
                    wfLog.WfOutputs = binaryOutArgs;
                    await _flowsterContext.SaveChangesAsync();
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "SetWorkflowOutputs" + ex.Message, new SerializableException(ex));
                return false;


            }
        }

        /// <summary>
        /// Clears Persisted on the run's first WfLog, then removes saved instances whose Id text
        /// equals wfGuid: all of them when all is true, otherwise only the one with the latest
        /// LastUpdated.
        /// </summary>
        public async Task<bool> DeleteDurableInstance(string wfGuid, bool all = false)
        {
            try
            {
                // This local log hides the logger field of the same name, which is why the catch
                // refers to this.log.
                var log = await _flowsterContext.WfLog.OrderBy(wl => wl.Id).FirstOrDefaultAsync(wl => wl.WfGuid == wfGuid);
                if (log != null)
                {
                    log.Persisted = false;
                    // The Persisted change is saved on its own, so it stays even when the instance
                    // removal below fails.
                    await _flowsterContext.SaveChangesAsync();
                }
                if (all)
                {
                    List<SystemInstancesTable> instances = await _flowsterContext.InstancesTable.Where(x => x.Id.ToString() == wfGuid).ToListAsync();
                    // ToListAsync returns a list, possibly empty, so this branch returns true even
                    // when no instance matched, and the persistence-log cleanup below is not
                    // reached.
                    if (instances != null)
                    {
                        _flowsterContext.InstancesTable.RemoveRange(instances);
                        await _flowsterContext.SaveChangesAsync();
                        return true;
                    }

                }
                else
                {
                    // OrderBy followed by LastOrDefaultAsync picks the most recently updated
                    // instance.
                    var instance = await _flowsterContext.InstancesTable.Where(x => x.Id.ToString() == wfGuid).OrderBy(x => x.LastUpdated).LastOrDefaultAsync();
                    if (instance != null)
                    {
                        _flowsterContext.InstancesTable.Remove(instance);
                        await _flowsterContext.SaveChangesAsync();
                        return true;
                    }
                }

                // Reached only when all is false and no instance matched; the run's persistence
                // logs are removed and the result stays false.
                List<PersistanceLogs> persistedWfs = await _flowsterContext.PersistanceLogs.Where(x => x.WorkflowGuid == wfGuid).ToListAsync();
                if (persistedWfs.Any())
                {
                    _flowsterContext.PersistanceLogs.RemoveRange(persistedWfs);
                    await _flowsterContext.SaveChangesAsync();
                }

                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(this.log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "DeleteDurableInstance" + ex.Message, new SerializableException(ex));
                return false;


            }

        }

        /// <summary>
        /// Inserts a new workflow log copied from wfLog and returns true once saved, false on
        /// failure.
        /// </summary>
        public async Task<bool> InsertWorkflowLog(WfLog wfLog)
        {
            try
            {
                _flowsterContext.Database.SetCommandTimeout(240);

                // Only the listed fields are copied, so Id, Persisted and WfOutputs take their
                // defaults; EndTimestamp is kept only for a Pending entry and is null for every
                // other state.
                WfLog entry = new WfLog
                {
                    WfGuid = wfLog.WfGuid,
                    Data = wfLog.Data,
                    StartTimestamp = wfLog.StartTimestamp,
                    EndTimestamp = wfLog.WorkflowStatusId == WorkflowStateEnum.Pending ? wfLog.EndTimestamp : null,
                    IdGroupChild = wfLog.IdGroupChild,
                    Type = wfLog.Type,
                    IdApprovalDetail = wfLog.IdApprovalDetail,
                    Comments = wfLog.Comments,
                    IdWfTimestamp = wfLog.IdWfTimestamp,
                    WorkflowStatusId = wfLog.WorkflowStatusId,
                    PendingWfId = wfLog.PendingWfId,
                    ErrorMessage = wfLog.ErrorMessage,
                    WorkflwoStartParameters = wfLog.WorkflwoStartParameters

                };
                await _flowsterContext.WfLog.AddAsync(entry);
                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception e)
            {
                bool res = await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "InsertWorkflowLog", new SerializableException(e));
                return false;
            }

        }

    }
}
