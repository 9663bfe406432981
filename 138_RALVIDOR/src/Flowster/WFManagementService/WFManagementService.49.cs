/*
 * Loads the non-deleted timestamps of one workflow version as DTOs and, when the user has a
 * language set, runs them through the user management service for translation. The skip-parents
 * flag chooses the path. One path builds a light query and projects it with the query helper or
 * the DTO constructor that takes the flags. The other eagerly loads a wide graph of related
 * entities and maps each entity with the single-argument constructor. Any exception is logged
 * under the method's name and then rethrown.
 */
using RALVIDOR.Flowster.WFManagementService.Interfaces;

using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.WFManagementService.Helper;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        /// <summary>
        /// Gets a list of workflow timestamps by version id.
        /// </summary>
        /// <param name="versionId">The version identifier.</param>
        /// <param name="hasSource">If true, has source.</param>
        /// <param name="hasScreenshot">If true, has screenshot.</param>
        /// <param name="hasSkipParents">If true, has skip parents.</param>
        /// <param name="skipIcon">If true, skip icon.</param>
        /// <returns>Workflow Timestamps By VersionId.</returns>
        public async Task<List<WorkflowTimestampDto>> GetWorkflowTimestampsByVersionId(int versionId, bool hasSource, bool hasScreenshot, bool hasSkipParents, bool skipIcon)
        {
            // Errors from the queries or the translation call are not swallowed: the catch block
            // only logs them before rethrowing.
            try
            {
                // The language id is read once, up front. A null value skips the translation step
                // on both paths.
                int? userLanguageId = await this._userManagementService.GetUserLanguageId();
                List<WorkflowTimestampDto> result = new List<WorkflowTimestampDto>();

                if (hasSkipParents)
                {
                    // This only composes the query and does not execute it yet. It keeps rows of
                    // the given version whose Type is not "deleted", and includes only the
                    // checkout and its group child.
                    var timestamps = this._flowsterContext.WfTimestamp
                        .AsNoTracking()
                        .Include(wt => wt.WfCheckout)
                        .ThenInclude(wc => wc.GroupChild)
                        .Where(timestamp => timestamp.Type != "deleted" && timestamp.IdWfVersion == versionId);
                    // The helper projection is used only when source and screenshot are both off
                    // and skipIcon is on. For example, false/false/true goes to CleanTimestamp,
                    // while false/false/false uses the constructor below.
                    if ((!hasSource && !hasScreenshot) && skipIcon)
                    {
                        result = await timestamps.CleanTimestamp(false, false).ToListAsync();
                    }
                    else
                    {
                        // The projection is part of the query, so it runs when ToListAsync
                        // executes. All four flags are passed through to the DTO.
                        result = await timestamps.Select(timestamp => new WorkflowTimestampDto(timestamp, hasSource, hasScreenshot, hasSkipParents, skipIcon)).ToListAsync();
                    }
                    if (userLanguageId != null)
                    {
                        // The third argument is false on this path but true on the full path.
                        result = (await this._userManagementService.TranslateTimestampsDto(result, userLanguageId.Value, false, false)).ToList();
                    }
                }
                else
                {
                    // The whole navigation graph is materialized untracked before mapping, so the
                    // DTO constructor can read these related entities in memory.
                    List<WfTimestamp> current = await this._flowsterContext.WfTimestamp
                        .AsNoTracking()
                        .Include(o => o.WfTimestampTranslations)
                        .Include(wt => wt.WfVersion)
                            .ThenInclude(wv => wv.WfDisplayName)
                                .ThenInclude(wdn => wdn.Category)
                                    .ThenInclude(o => o.CategoryTranslations)
                        .Include(wt => wt.WfVersion)
                            .ThenInclude(wv => wv.WfDisplayName)
                                .ThenInclude(o => o.WfDisplayNameTranslations)

                        .Include(wt => wt.ApprovalMapping)
                        .Include(wt => wt.ApprovalMappings)
                        .Include(wt => wt.WfCheckout)
                            .ThenInclude(wc => wc.GroupChild)
                        .Include(wt => wt.RoleMapping)
                            .ThenInclude(rm => rm.Role)
                                .ThenInclude(r => r.RoleUser)
                        .Include(wt => wt.RoleMapping)
                            .ThenInclude(rm => rm.Role)
                                .ThenInclude(r => r.RoleGroup)
                        .Include(wt => wt.WfGroup)
                            .ThenInclude(g => g.Group)
                        .Include(wt => wt.WfUser)
                            .ThenInclude(u => u.GroupChild)
                        .Include(wt => wt.WfCheckout)
                            .ThenInclude(wc => wc.GroupChild)
                        .Include(wt => wt.WfParameterGroup)
                        .Include(wt => wt.WfSchedule)
                        .Include(wt => wt.WfTimestampActiveVotes)
                        .Include(wt => wt.WfVersion)
                            .ThenInclude(wv => wv.WfDisplayName)
                                .ThenInclude(wdn => wdn.Category)
                                    .ThenInclude(o => o.CategoryTranslations)

                        .Where(timestamp => timestamp.Type != "deleted" && timestamp.IdWfVersion == versionId).ToListAsync();
                    // Mapping happens in memory and ignores the hasSource, hasScreenshot and
                    // skipIcon flags.
                    result = current.Select(timestamp => new WorkflowTimestampDto(timestamp)).ToList();
                    if (userLanguageId != null)
                    {
                        result = (await this._userManagementService.TranslateTimestampsDto(result, userLanguageId.Value, true, false)).ToList();
                    }
                }
                // If no timestamp matches, an empty list is returned rather than null.
                return result;
            }
            catch (Exception ex)
            {
                await this._loggingService.LogException("WFManagement.GetWorkflowTimestampsByVersionId()", ex);
                throw ex;
            }
        }
    }
}
