/*
 * Collects the approval details awaiting a decision that concern one group child. It builds an EF
 * Core query over ApprovalDetail that eagerly loads the approval mapping's action and approval
 * timestamps, with their role mappings, roles, role groups, role users, workflow versions, display
 * names and categories, plus the votes. Each loaded detail is wrapped in an ApprovalDetailsDto and
 * passed to ProcessDetails. If the returned DTO has no submitter, the submitter is fetched from
 * the user management service. Details the child can vote on go to the front of the result, and
 * details the child submitted are appended if not already listed. A failure on one detail is
 * logged and skipped, while a failure outside the loop is logged and rethrown.
 */
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ApprovalManagementService
{
    /// <summary>
    /// Approval Management Service
    /// </summary>
    public partial class ApprovalManagementService : IApprovalManagementService
    {
        /// <summary>
        /// Get Timestamps of children
        /// </summary>
        /// <param name="idGroupChild">Group child identifier</param>
        /// <returns>List of ApprovalDetailsDto</returns>
        public async Task<List<ApprovalDetailsDto>> GetTimestampsApproval(int idGroupChild)
        {
            // The outer try covers building and running the query, so a database failure is logged
            // under its own tag and reaches the caller instead of yielding an empty list.
            try
            {
                // Each Include starts again from ApprovalDetail and each ThenInclude goes one
                // navigation deeper. EF Core merges repeated paths, so a duplicate chain loads
                // nothing extra. The chain ends on Role under WfTimestampApproval, which is where
                // the first ThenInclude of the next statement continues.
                var froms = _flowsterContext.ApprovalDetail
                      .Include(x => x.ApprovalMapping)
                      .Include(x => x.ApprovalMapping)
                      .ThenInclude(x => x.WfTimestampAction)
                      .Include(x => x.ApprovalMapping)
                      .ThenInclude(x => x.WfTimestampApproval)
                      .Include(x => x.ApprovalMapping)
                      .ThenInclude(x => x.WfTimestampAction)
                      .ThenInclude(x => x.RoleMapping)
                      .Include(x => x.ApprovalMapping)
                      .ThenInclude(x => x.WfTimestampApproval)
                      .ThenInclude(x => x.RoleMapping)
                      .Include(x => x.ApprovalMapping)
                      .ThenInclude(x => x.WfTimestampApproval)
                      .ThenInclude(x => x.RoleMapping)
                      .ThenInclude(x => x.Role)
                      .Include(x => x.ApprovalMapping)
                      .ThenInclude(x => x.WfTimestampAction)
                      .ThenInclude(x => x.RoleMapping)
                      .ThenInclude(x => x.Role)
                      .Include(x => x.ApprovalMapping)
                      .ThenInclude(x => x.WfTimestampApproval)
                      .ThenInclude(x => x.RoleMapping)
                      .ThenInclude(x => x.Role)
                      .ThenInclude(x => x.RoleGroup)
                      .Include(x => x.ApprovalMapping)
                      .ThenInclude(x => x.WfTimestampAction)
                      .ThenInclude(x => x.RoleMapping)
                      .ThenInclude(x => x.Role)
                      .ThenInclude(x => x.RoleGroup)
                      .Include(x => x.ApprovalMapping)
                      .ThenInclude(x => x.WfTimestampApproval)
                      .ThenInclude(x => x.RoleMapping)
                      .ThenInclude(x => x.Role);

                // This extends froms by loading RoleUser for the approval-side Role and the
                // action-side Role. It also loads the workflow version, display name and category
                // under both timestamps, and the votes. The Where filters ApprovalDetail rows, not
                // the included children.
                var apes = froms
                     .ThenInclude(x => x.RoleUser)
                     .Include(x => x.ApprovalMapping)
                     .ThenInclude(x => x.WfTimestampAction)
                     .ThenInclude(x => x.RoleMapping)
                     .ThenInclude(x => x.Role)
                     .ThenInclude(x => x.RoleUser)
                     .Include(x => x.ApprovalMapping)
                     .ThenInclude(x => x.WfTimestampAction)
                     .ThenInclude(x => x.WfVersion)
                     .Include(x => x.ApprovalMapping)
                     .ThenInclude(x => x.WfTimestampAction)
                     .ThenInclude(x => x.WfVersion)
                     .ThenInclude(x => x.WfDisplayName)
                     .Include(x => x.ApprovalMapping)
                     .ThenInclude(x => x.WfTimestampAction)
                     .ThenInclude(x => x.WfVersion)
                     .ThenInclude(x => x.WfDisplayName)
                     .ThenInclude(x => x.Category)
                     .Include(x => x.ApprovalMapping)
                     .ThenInclude(x => x.WfTimestampApproval)
                     .ThenInclude(x => x.WfVersion)
                     .Include(x => x.ApprovalMapping)
                     .ThenInclude(x => x.WfTimestampApproval)
                     .ThenInclude(x => x.WfVersion)
                     .ThenInclude(x => x.WfDisplayName)
                     .Include(x => x.ApprovalMapping)
                     .ThenInclude(x => x.WfTimestampApproval)
                     .ThenInclude(x => x.WfVersion)
                     .ThenInclude(x => x.WfDisplayName)
                     .ThenInclude(x => x.Category)
                     .Include(x => x.ApprovalMapping)
                     .ThenInclude(x => x.WfTimestampApproval)
                     .Include(x => x.Vote)
                     .Where(apd => apd.Status == ApprovalDetailsStatusEnum.toBeApproved.ToString());

                // Votable items are each inserted at index 0, so they end up in reverse load order
                // ahead of the submitted-only items. For example, votable A then votable B gives
                // [A] and then [B, A], and a submitted-only C afterwards gives [B, A, C].
                var outputList = new List<ApprovalDetailsDto>();

                // The query runs here, not where it is built. Only to-be-approved details are
                // loaded, matched on the enum name as stored text. They are read in full before
                // the loop, whose lookups use the same connection (PostgreSQL has no multiple
                // active result sets).
                foreach (var approvalDetail in await apes.ToListAsync())
                {
                    // Because each detail has its own try, a detail that fails is logged and left
                    // out while the remaining details are still processed.
                    try
                    {
                        // What follows works on the DTO that ProcessDetails returns, not on the
                        // one passed in.
                        var approvalDetailsDto = await ProcessDetails(idGroupChild, new ApprovalDetailsDto(approvalDetail));

                        // The user lookup runs only when the submitter is still null. It is keyed
                        // on SubmittedByIdChild from the DTO.
                        if (approvalDetailsDto.SubmitedBy == null)
                            approvalDetailsDto.SubmitedBy = await _userManagementService.GetUserById(approvalDetailsDto.SubmittedByIdChild);

                        if (approvalDetailsDto.CanVote)
                            outputList.Insert(0, approvalDetailsDto);

                        // The submitter test reads the entity's IdGroupChildSubmittedBy. When a
                        // detail is both votable and submitted by this child, the same instance
                        // was already inserted, so Contains finds it and the detail appears only
                        // once.
                        if (approvalDetail.IdGroupChildSubmittedBy == idGroupChild && !outputList.Contains(approvalDetailsDto))
                            outputList.Add(approvalDetailsDto);
                    }
                    catch (Exception exInner)
                    {
                        // The inner tag tells a single-item failure apart from the whole-query
                        // failure logged below.
                        await _loggingService.LogException("GetTimestampsApprovalInner()", exInner);
                    }
                }

                // The list is empty when no detail is pending, or when none is votable by or
                // submitted by this child.
                return outputList;
            }
            catch (Exception ex)
            {
                // After logging, the exception is thrown again so the caller still sees the
                // failure.
                await _loggingService.LogException("GetTimestampsApproval()", ex);
                throw ex;
            }
        }
    }
}
