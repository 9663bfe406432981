using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        /// <summary>
        /// Picks at most 100 timestamps whose Type is not "deleted" and whose CleanedSource is
        /// still null. There is no ordering, so which 100 come back is up to the database. A
        /// failure is logged and yields an empty list, which looks the same as having nothing left
        /// to clean.
        /// </summary>
        internal async Task<List<WorkflowTimestampDto>> GetNotCleanedWfTimestamps()
        {
            try
            {
                // RoleMapping is included twice because one ThenInclude chain can follow only one
                // path, and both RoleUser and RoleGroup are needed. The filter and Take run in
                // SQL, while the DTO conversion runs in memory after loading.
                return (await _flowsterContext.WfTimestamp.AsNoTracking()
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
                    .Include(wt => wt.ApprovalMapping)
                    .Include(wt => wt.ApprovalMappings)
                    .Where(t => !t.Type.Equals("deleted") && t.CleanedSource == null)
                    .Take(100).ToListAsync()).Select(a => { return new WorkflowTimestampDto(a); }).ToList();
            }
            catch (Exception ex)
            {
                // Unlike the public methods, this one awaits the log call before returning.
                await _loggingService.LogException("WFManagement.GetWorkflowsForCleaning()", ex);
            }
            // Reached only after an exception, because the try block always returns.
            return new List<WorkflowTimestampDto>();
        }

        /// <summary>
        /// Get Display names for a category by category ID
        /// </summary>
        /// <param name="id">categoryId of category from which to return output</param>
        /// <returns>List of WorkflowDisplayNameDto's</returns>
        public async Task<List<WorkflowDisplayNameDto>> GetDisplayNamesForCategory(int id)
        {
            try
            {
                // Ids of zero or below skip the query and fall through to the empty list.
                if (id > 0)
                {
                    return (await _flowsterContext.WfDisplayName.AsNoTracking()
                        .Where(wdn => wdn.CategoryId == id)
                        .ToListAsync()).Select(a => new WorkflowDisplayNameDto(a)).ToList();
                }
            }
            catch (Exception ex)
            {
                // The logging task is discarded and not awaited, so the method returns without
                // waiting for the log write.
                _ = _loggingService.LogException("WFManagement.GetDisplayNamesForCategory()", ex);
            }
            return new List<WorkflowDisplayNameDto>();
        }

        /// <summary>
        /// Returns a list of displayNames from a category by category name
        /// </summary>
        /// <returns>List of WorkflowDisplayNameDto's</returns>
        public async Task<List<WorkflowDisplayNameDto>> GetDisplayNamesForCategName(string categoryName, int parentId = -1)
        {
            try
            {
                // A null or empty category name returns an empty list without querying.
                if (!string.IsNullOrEmpty(categoryName))
                {
                    // A parentId of -1 matches categories under any parent; any other value must
                    // equal Category.ParentId. The string comparison runs in the database, so its
                    // case sensitivity follows the collation.
                    return (await _flowsterContext.WfDisplayName.AsNoTracking()
                        .Include(wdn => wdn.Category)
                        .Where(wdn => wdn.Category.Name.Equals(categoryName) && (parentId == -1 || wdn.Category.ParentId == parentId))
                        .ToListAsync()).Select(a => new WorkflowDisplayNameDto(a)).ToList();
                }
            }
            catch (Exception ex)
            {
                _ = _loggingService.LogException("WFManagement.GetDisplayNamesForCategName()", ex);
            }
            return new List<WorkflowDisplayNameDto>();
        }

        /// <summary>
        /// Get version dto's for a display name ID
        /// </summary>
        public async Task<List<WorkflowVersionDto>> GetVersionsForDisplayNameId(int id)
        {
            try
            {
                // Ids of zero or below return an empty list.
                if (id > 0)
                {
                    var version = (await _flowsterContext.WfVersion.AsNoTracking()
                        .Where(wv => wv.WfDisplayNameId == id).ToListAsync())
                        .Select(a => new WorkflowVersionDto(a)).ToList();

                    return version;
                }
            }
            catch (Exception ex)
            {
                _ = _loggingService.LogException("WFManagement.GetVersionsForDisplayNameId()", ex);
            }
            return new List<WorkflowVersionDto>();
        }

        /// <summary>
        /// Get version dtos for a displayName
        /// </summary>
        public async Task<List<WorkflowVersionDto>> GetVersionsForDisplayName(string categoryName, string displayName, int parentCateg = -1)
        {
            try
            {
                // Both names must be non-empty, or an empty list is returned.
                if (!string.IsNullOrEmpty(categoryName) && !string.IsNullOrEmpty(displayName))
                {
                    // Category is only used in the SQL filter. Since only WfDisplayName is
                    // included, Category is not loaded on the returned entities. A parentCateg of
                    // -1 disables the parent check.
                    var version = (await _flowsterContext.WfVersion.AsNoTracking()
                        .Include(wv => wv.WfDisplayName)
                        .Where(wv => wv.WfDisplayName.DisplayName.Equals(displayName)
                        && wv.WfDisplayName.Category.Name.Equals(categoryName) && (parentCateg == -1 || wv.WfDisplayName.Category.ParentId == parentCateg))
                        .ToListAsync()).Select(a => new WorkflowVersionDto(a)).ToList();

                    return version;
                }
            }
            catch (Exception ex)
            {
                _ = _loggingService.LogException("WFManagemens.GetVersionsForDisplayNAme()", ex);
            }
            return new List<WorkflowVersionDto>();
        }

        /// <summary>
        /// Returns a list of WorkflowTimestampDtos for a version Id
        /// </summary>
        /// <param name="versionId">Workflow's version ID</param>
        /// <param name="hasSource">Defines if the wftimestampdto Source member contains source definition</param>
        /// <param name="hasScreenshot">Defines if the wfimestampto Screenshot field contains a screenshot</param>
        /// <param name="hasSkipParents">Defines do you want to include parent objects other than display name in order to minimize number of sql requests</param>
        public async Task<List<WorkflowTimestampDto>> GetWorkflowTimestampsByVersionId(int versionId, bool hasSource = false, bool hasScreenshot = false, bool hasSkipParents = false, bool skipIcon = false)
        {
            try
            {
                // With hasSkipParents false, every related collection and the version, display
                // name and category chain are loaded for the DTO.
                if (!hasSkipParents)
                {
                    var timestampList = (await _flowsterContext.WfTimestamp.AsNoTracking()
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
                        .Where(wt => wt.WfVersionId == versionId)
                        .ToListAsync());

                    return timestampList.Select(wt => { return new WorkflowTimestampDto(wt, hasSource, hasScreenshot, skipIcon); }).ToList();
                }
                else
                {
                    // Loads only the timestamp rows, with no related data, so every navigation the
                    // DTO reads stays null.
                    var timestampList = (await _flowsterContext.WfTimestamp.AsNoTracking()
                        .Where(wt => wt.WfVersionId == versionId).ToListAsync());

                    return timestampList.Select(wt => { return new WorkflowTimestampDto(wt, hasSource, hasScreenshot, skipIcon); }).ToList();
                }
            }
            catch (Exception ex)
            {
                // Any failure in either branch is logged, and the method then returns an empty
                // list.
                await _loggingService.LogException("WFManagementService.GetWorkflowTimestampsByVersionId()", ex);
            }
            return new List<WorkflowTimestampDto>();
        }
    }
}
