/*
 * Stores and reads approval data through the shared EF Core context. It handles mappings that tie
 * an action timestamp to an approval timestamp with a validity in days, approval detail rows
 * created at submission, and approval log rows that each hold one vote. Most methods run inside a
 * try block that logs any exception with the method's name and rethrows it, so callers still see
 * the failure. ProcessDetails eagerly loads a detail's whole mapping, role, vote and
 * workflow-version graph and passes a DTO of it to its overload, and CanVote reads its answer from
 * that result. StopApprovalFromActivity removes an activity approval's detail, role and votes in a
 * single save.
 */
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using Newtonsoft.Json;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.IO.Compression;
using System.Net.Http;
using RALVIDOR.Flowster.DAL.DtoLibrary;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Classes;

namespace RALVIDOR.Flowster.ApprovalManagementService
{
    public partial class ApprovalManagementService : IApprovalManagementService
    {

        /// <summary>
        /// Inserts or updates the mapping keyed by the action timestamp id. If several rows share
        /// that action id, only the first one found is changed. It returns true whenever it returns
        /// at all, because failures come back as exceptions.
        /// </summary>
        public async Task<bool> SetApprovalMapping(ApprovalMappingDto amapping)
        {
            try
            {


                ApprovalMapping approvalMapping = await _flowsterContext.ApprovalMapping.FirstOrDefaultAsync(mapping => mapping.IdWfTimestampAction == amapping.ActionTimestamp.Id);

                if (approvalMapping is null)
                {
                    _flowsterContext.ApprovalMapping.Add(
                        new ApprovalMapping()
                        {
                            IdWfTimestampApproval = amapping.ApprovalTimestamp.Id,
                            IdWfTimestampAction = amapping.ActionTimestamp.Id,
                            DaysValid = amapping.DaysValid
                        });
                }
                else
                {
                    // The action id is the lookup key, so it is left alone and only the approval
                    // timestamp and day count are overwritten.
                    approvalMapping.IdWfTimestampApproval = amapping.ApprovalTimestamp.Id;
                    approvalMapping.DaysValid = amapping.DaysValid;
                }

                // One save commits whichever branch ran, either the added row or the modified
                // tracked entity.
                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("SetApprovalMapping()", e);
                throw e;
            }
        }


        /// <summary>
        /// Returns an empty list, not null, when the table has no rows.
        /// </summary>
        internal async Task<List<ApprovalMappingDto>> GetApprovalMappings()
        {
            try
            {
                // Every mapping row is pulled and the DTO constructor runs in memory, since EF
                // Core cannot translate that constructor to SQL.
                return (await _flowsterContext.ApprovalMapping.ToListAsync()).Select(mp =>
                {
                    return new ApprovalMappingDto(mp);
                }).ToList();
            }
            catch (Exception e)
            {
                await _loggingService.LogException("GetApprovalMappings()", e);
                throw e;
            }
        }

        /// <summary>
        /// Returns null when no mapping exists for the given action timestamp id, so callers must
        /// check before using the result.
        /// </summary>
        public async Task<ApprovalMappingDto> GetApprovalMapping(int action_timestamp_ID)
        {
            try
            {
                ApprovalMapping approvalMapping = await _flowsterContext.ApprovalMapping.FirstOrDefaultAsync(mapping => mapping.IdWfTimestampAction == action_timestamp_ID);

                if (approvalMapping != null)
                {
                    return new ApprovalMappingDto(approvalMapping);
                }
                else
                {
                    return null;
                }

            }
            catch (Exception e)
            {
                await _loggingService.LogException("GetApprovalMapping()", e);
                throw e;
            }
        }

        /// <summary>
        /// Insert a new approval details
        /// </summary>
        public async Task<int> InsertApprovalDetails(WorkflowStartParametersDto parameters)
        {
            try
            {
                // SubmittedAt is taken in UTC at insert time and ExecutedAt starts null. Status
                // holds the enum member's name as text, for example a member named Pending is
                // stored as "Pending".
                ApprovalDetail appDetailsInfo = new ApprovalDetail()
                {
                    IdWfTimestamp = parameters.TimestampId,
                    IdGroupChildSubmittedBy = parameters.ApprovalInfo.SubmittedByIdChild,
                    SubmittedAt = DateTime.UtcNow,
                    SubmitterEmail = parameters.ApprovalInfo.SubmitterEmail,
                    Comments = parameters.ApprovalInfo.Comments,
                    Status = parameters.ApprovalInfo.Status.ToString(),
                    ExecutedAt = null
                };


                await _flowsterContext.ApprovalDetail.AddAsync(appDetailsInfo);

                await _flowsterContext.SaveChangesAsync();

                // Read after the save, when EF Core has filled in the key the database generated,
                // so the caller gets the new row's id.
                return appDetailsInfo.Id;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("InsertApprovalDetails()", e);
                throw e;
            }
        }

        /// <summary>
        /// Writes one log row for one vote. If a workflow log already exists for this approval
        /// detail, its guid replaces the executionGuid argument, so every log of that detail shares
        /// one execution id.
        /// </summary>
        public async Task<bool> WriteApprovalLog(
                Guid executionGuid,
                int roleId,
                int groupChildId,
                int approvalDetailId,
                int approvalType,
                string status,
                string denyComment,
                bool isSequential,
                bool approved,
                int numberOfDays,
                bool? denyAction
        )
        {
            try
            {
                var existingWorkflow = await _flowsterContext.WfLog.FirstOrDefaultAsync(a => a.IdApprovalDetail == approvalDetailId);
                if (existingWorkflow != null)
                {
                    try
                    {
                        // Guid.Parse throws on a null or malformed stored value. That error is
                        // logged and swallowed, and the caller's guid is kept.
                        executionGuid = Guid.Parse(existingWorkflow.WfGuid);
                    }
                    catch (Exception ex)
                    {
                        await _loggingService.LogException("WriteApprovalLogInner()", ex);


                    }

                }
                // Timestamp uses local time, while InsertApprovalDetails records SubmittedAt in
                // UTC.
                ApprovalLog approvalLog = new ApprovalLog
                {
                    ApprovalDetailId = approvalDetailId,
                    ApprovalType = approvalType,
                    DenyAction = denyAction,
                    DenyComment = denyComment,
                    GroupChildId = groupChildId,
                    IsSequential = isSequential,
                    NumberOfDays = numberOfDays,
                    Timestamp = DateTime.Now,
                    RoleId = roleId,
                    Status = status,
                    VotesForNo = approved ? 0 : 1,
                    VotesForYes = approved ? 1 : 0,
                    WfexecutionGuid = executionGuid
                };

                _flowsterContext.ApprovalLog.Add(approvalLog);

                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("WriteApprovalLog()", e);
                throw e;
            }
        }

        /// <summary>
        /// Builds a name-to-value dictionary of nine settings covering the mail server, the sender
        /// address, the directory host and the portal URL. Each setting is read with 0 and an
        /// empty-string fallback as arguments.
        /// </summary>
        private async Task<Dictionary<string, object>> GetArgumentsForApprovalAsync(int tenantId)
        {
            try
            {
                Dictionary<string, object> methodNames = new Dictionary<string, object>();

                string systemEmail = await _settingsService.GetSettingValue(SettingEnum.email_system, 0, "");
                // Dictionary.Add throws on a repeated key, so each name appears exactly once.
                methodNames.Add("email_system", systemEmail);

                string emailPassword = await _settingsService.GetSettingValue(SettingEnum.email_password, 0, "");
                methodNames.Add("email_server_password", emailPassword);

                string emailPort = await _settingsService.GetSettingValue(SettingEnum.email_port, 0, "");
                methodNames.Add("email_port", emailPort);

                string emailServer = await _settingsService.GetSettingValue(SettingEnum.email_host, 0, "");
                methodNames.Add("email_server", emailServer);

                string emailSSL = await _settingsService.GetSettingValue(SettingEnum.email_ssl, 0, "");
                methodNames.Add("email_ssl", emailSSL);

                string emailUsername = await _settingsService.GetSettingValue(SettingEnum.email_username, 0, "");
                methodNames.Add("email_server_username", emailUsername);

                string hostAddress = await _settingsService.GetSettingValue(SettingEnum.LDAP, 0, "");
                methodNames.Add("flowster_ad_host", hostAddress);

                string flowsterUrl = await _settingsService.GetSettingValue(SettingEnum.UserPortalUrl, 0, "");
                methodNames.Add("flowster_url", flowsterUrl);

                string senderAddress = await _settingsService.GetSettingValue(SettingEnum.email_fromAddress, 0, "");
                methodNames.Add("email_from_address", senderAddress);

                return methodNames;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("GetArgumentsForApprovalAsync()", e);
                throw e;
            }
        }

        /// <summary>
        /// Has no try block of its own, so an exception from ProcessDetails reaches the caller
        /// without a log entry from this method.
        /// </summary>
        public async Task<bool> CanVote(int idGroupChild, int idApprovalDetails)
        {
            ApprovalDetailsDto approvalDetails = await ProcessDetails(idGroupChild, idApprovalDetails);

            return approvalDetails.CanVote;
        }

        /// <summary>
        /// Cancels an activity-level approval. It returns false, changing nothing, when no detail
        /// has that id, and true after the removals are saved.
        /// </summary>
        public async Task<bool> StopApprovalFromActivity(int detailsId)
        {
            try
            {

                var detail = await _flowsterContext.ActivityApprovalDetail.FirstOrDefaultAsync(x => x.Id == detailsId);

                if (detail == null)
                    return false;

                // Votes are fetched before anything is marked for removal, and the query runs
                // synchronously through ToList.
                var votes = _flowsterContext.ActivityApprovalVote.Where(x => x.IdActivityApprovalDetail == detail.Id).ToList();

                // The detail row is removed only while its status, compared case-insensitively, is
                // "tobeapproved". For other statuses the detail stays, but its role and votes are
                // still removed below.
                if (detail.Status.ToLower() == "tobeapproved")
                {
                    _flowsterContext.ActivityApprovalDetail.Remove(detail);
                }

                // A role is removed only when the detail references one and that row still exists.
                if (detail.IdActivityApprovalRole != null)
                {
                    var role = await _flowsterContext.ActivityApprovalRole.FirstOrDefaultAsync(x => x.Id == detail.IdActivityApprovalRole);
                    if (role != null)
                    {
                        _flowsterContext.ActivityApprovalRole.Remove(role);
                    }
                }

                _flowsterContext.ActivityApprovalVote.RemoveRange(votes);

                // A single save applies all removals together.
                await _flowsterContext.SaveChangesAsync();

                return true;

            }
            catch (Exception e)
            {
                await _loggingService.LogException("StopApprovalFromActivity()", e);
                throw e;
            }
        }

        /// <summary>
        /// Loads the approval detail with everything the DTO overload reads. This covers the role
        /// mappings with their groups and users, the votes, and both timestamps' versions, display
        /// names and categories.
        /// </summary>
        public async Task<ApprovalDetailsDto> ProcessDetails(int idGroupChild, int idApprovalDetails)
        {
            // ThenInclude follows one branch at a time. That is why the RoleMapping path is
            // included a second time to reach Role.RoleUser alongside Role.RoleGroup.
            var approvalDetail = await _flowsterContext.ApprovalDetail.Include(x => x.ApprovalMapping.WfTimestampApproval.RoleMapping)
                .ThenInclude(x => x.Role)
                .ThenInclude(x => x.RoleGroup)
                .Include(x => x.ApprovalMapping.WfTimestampApproval.RoleMapping)
                .ThenInclude(x => x.Role.RoleUser)
                .Include(x=>x.Vote)
                .Include(x => x.ApprovalMapping)
                .Include(x => x.ApprovalMapping.WfTimestampAction)
                .Include(x => x.ApprovalMapping.WfTimestampAction.WfVersion)
                .Include(x => x.ApprovalMapping.WfTimestampAction.WfVersion.WfDisplayName)
                .Include(x => x.ApprovalMapping.WfTimestampAction.WfVersion.WfDisplayName.Category)
                .Include(x => x.ApprovalMapping.WfTimestampApproval)
                .Include(x => x.ApprovalMapping.WfTimestampApproval.WfVersion)
                .Include(x => x.ApprovalMapping.WfTimestampApproval.WfVersion.WfDisplayName)
                .Include(x => x.ApprovalMapping.WfTimestampApproval.WfVersion.WfDisplayName.Category)
                .FirstOrDefaultAsync(apd=>apd.Id == idApprovalDetails);

            // Wraps the loaded entity in a DTO, hands it to the ProcessDetails overload that takes
            // an ApprovalDetailsDto, and returns that overload's result.
            return await ProcessDetails(idGroupChild, new ApprovalDetailsDto(approvalDetail));
        }
    }

}
