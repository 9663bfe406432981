/*
 * Reports whether workflows can be removed and gives counts and queries over workflow data, all
 * through the shared database context. The category check walks the category tree depth-first: it
 * recurses into child categories first, then scans the category's own timestamps for checkouts and
 * schedules. The count and parameter methods log any exception through the logging service and
 * then rethrow it. The timestamp query is returned unexecuted, so callers can add filters before
 * it runs.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using System.IO.Compression;
using Newtonsoft.Json.Linq;
using RALVIDOR.Flowster.ClientsManagementService.Interfaces;
using RALVIDOR.Flowster.AssetsManagementService;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.EventingManagementService.Interfaces;
using RALVIDOR.Flowster.LicenseManagementService;
using RALVIDOR.Flowster.LanguageManagementService;
using RALVIDOR.Flowster.WebserviceManagementService;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        #region Public Methods
                
        /// <summary>
        /// Returns -1 when the category id has no row, 1 when a checkout is found, 2 when a
        /// schedule is found, and 0 when neither is found anywhere in the subtree; with
        /// onlySchedule set, checkouts are ignored and only 0, 2 or -1 can come back.
        /// </summary>
        public async Task<int> CheckCategoryDeleted(int wfCategoryId, bool onlySchedule = false)
        {
            // Eager-loads display names, versions and timestamps so the scan below can walk them
            // in memory.
            var wfCategory = await _flowsterContext.Category.Include(a => a.WfDisplayName).ThenInclude(c => c.WfVersion).ThenInclude(d => d.WfTimestamp).FirstOrDefaultAsync(a => a.Id == wfCategoryId);

            if (wfCategory == null)
            {
                return -1; // Category does not exist
            }
            else
            {
                var categories = _flowsterContext.Category.Where(a => a.ParentId == wfCategoryId);

                // Children are searched before this category's own timestamps, so a schedule in a
                // child returns 2 even if this category holds a checkout.
                foreach (var childCategory in categories)
                {
                    var childResult = await CheckCategoryDeleted(childCategory.Id, onlySchedule);

                    // A child result of 0 means nothing was found there, so the search moves on to
                    // the next sibling.
                    if (childResult > 0) // Checkout or schedule found in a child category
                        return childResult;
                }

                var timestamps = wfCategory.WfDisplayName.SelectMany(a => a.WfVersion).SelectMany(b => b.WfTimestamp);

                foreach (var tsp in timestamps)
                {
                    // For each timestamp the checkout test comes before the schedule test, so a
                    // timestamp with both yields 1.
                    if (!onlySchedule)
                    {
                        // Check for checkout exist
                        var checkout = await _flowsterContext.WfCheckout.FirstOrDefaultAsync(x => x.IdWfTimestamp == tsp.Id);
                        if (checkout != null)
                            return 1; // Checkout exists
                    }

                    // Check for schedule
                    var schedule = await _flowsterContext.WfSchedule.FirstOrDefaultAsync(x => x.IdWfTimestamp == tsp.Id);
                    if (schedule != null)
                        return 2; // Schedule exists
                }
            }

            return 0;
        }
        
        public async Task<int> GetExecutionAgentsCount()
        {
            try
            {
                // Counts every runtime binding row, with no filter.
                return await _flowsterContext.RuntimeBinding.CountAsync();
            }
            catch (Exception ex) { await _loggingService.LogException("GetExecutionAgentsCount()",ex); throw ex; };
        }
        
        public async Task<int> GetWorkflowDisplayNameCount()
        {
            try
            {
                // A display name is counted only when all of these hold: IsDeleted is false or
                // null, its category's OrderIndex is not -1, its category is not a snippet
                // category, and at least one timestamp of one of its versions has a Type other
                // than "deleted".
                return await _flowsterContext.WfDisplayName
                        .Include(wdn => wdn.WfVersion).ThenInclude(wv => wv.WfTimestamp)
                        .Include(wdn => wdn.Category)
                        .Where(x => x.IsDeleted != true && x.Category.OrderIndex != -1 && x.Category.IsSnippetCategory != true && x.WfVersion.Any(y => y.WfTimestamp.Any(z => z.Type != "deleted")))
                        .CountAsync();
            }
            catch (Exception ex) { await _loggingService.LogException("GetWorkflowDisplayNameCount()",ex); throw ex; }
        }
        
        /// <summary>
        /// Only the query is built here, so database errors raised when the caller enumerates it
        /// are not caught by this try block.
        /// </summary>
        public IQueryable<WfTimestamp> GetWfTimestampQuery()
        {
            try
            {
                return _flowsterContext.WfTimestamp.Include(wt => wt.WfVersion).ThenInclude(wv => wv.WfDisplayName).ThenInclude(wdn => wdn.Category)
                                .Include(wt => wt.ApprovalMapping)
                                .Include(wt => wt.ApprovalMappings)
                                .Include(wt => wt.WfCheckout).ThenInclude(wc => wc.GroupChild)
                                .Include(wt => wt.WfParameterGroup)
                                .Include(wt => wt.WfSchedule)
                                .Include(wt => wt.RoleMapping).ThenInclude(rm => rm.Role)
                                .Include(wt => wt.RoleMapping).ThenInclude(rm => rm.Role).ThenInclude(role => role.RoleUser)
                                .Include(wt => wt.RoleMapping).ThenInclude(rm => rm.Role).ThenInclude(role => role.RoleGroup)
                                .Include(wt => wt.WfGroup).ThenInclude(wg => wg.Group)
                                .Include(wt => wt.WfUser).ThenInclude(wu => wu.GroupChild)
                                .Include(wt => wt.WfTimestampActiveVotes);
            }
            catch (Exception ex) { _loggingService.LogException("GetWfTimestampQuery()",ex);throw ex; }
        }

        /// <summary>
        /// Get Parameters of an approval detail from db.
        /// </summary>
        /// <param name="idApprovalDetail"></param>
        /// <returns></returns>
        public async Task<byte[]> GetParametersFromDb(int idApprovalDetail)
        {
            try
            {
                // Takes the first parameter row that matches the approval detail; if there is
                // none, the dereference below throws, and the exception is logged and rethrown.
                var paramset = await _flowsterContext.ActionParameter.FirstOrDefaultAsync(ap => ap.IdApprovalDetail == idApprovalDetail);

                // ToArray hands the caller its own array rather than the entity's binary value.
                return paramset.NameValueBinary.ToArray();
            }
            catch (Exception ex) { await _loggingService.LogException("GetParametersFromDb()",ex); throw ex; }
        }

        #endregion

    }
}
