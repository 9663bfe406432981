/*
 * Builds two dashboard views for a user: execution counts per workflow display name, and the
 * categories the user may see as a tree. Both public methods first widen the user into a set of
 * group-child ids and then into the distinct groups those belong to. Membership in group 1 marks a
 * superadmin, who sees everything. Other users see only timestamps assigned to their group
 * children or groups. When one of their groups is an AdminGroup other than group 1, they also see
 * what GetCategoryIdsFromPermissions returns. Names are translated whenever _userManagementService
 * reports a user language, and every failure is logged through _loggingService and then rethrown.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Dashboard;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ReportingManagementService
{
    public partial class ReportingManagementService : IReportingManagementService, IDisposable
    {
        #region DashBoard
        /// <summary>
        /// Returns one entry per visible workflow display name with its execution count, sorted so
        /// the most-executed workflow comes first.
        /// </summary>
        public async Task<DashboardWfExecutionsVM> GetDashboardWfExecutionsInfoForUser(DashboardWfExecutionsInfoDto model)
        {
            DashboardWfExecutionsVM response = new DashboardWfExecutionsVM();
            response.Executions = new List<DashboardWfExecutions>();
            try
            {
                GC.Collect();

                List<int> groupChildIds = new List<int>();
                // The user id itself joins the group-child list, so WfUser rows keyed directly by
                // it are matched alongside those of its group children.
                groupChildIds.Add(model.UserId);
                groupChildIds.AddRange(await _userManagementService.GetAllGroupChildIdsForUser(model.UserId));
                List<int> groupIds = new List<int>();
                foreach (int groupChildId in groupChildIds)
                {
                    groupIds.AddRange(await _userManagementService.GetAllGroupIdsForUser(groupChildId));
                }
                // Several group children can share a group, so duplicates are removed before the
                // id list is used in queries.
                groupIds = groupIds.Distinct().ToList();
                // Group id 1 is treated as the superadmin group; any user reaching it through any
                // group child skips all visibility filtering.
                bool isSuperadmin = groupIds.Any(o => o == 1);

                List<int> versionIds = new List<int>();
                foreach (string versoinId in model.SelectedWfVersionIds)
                {
                    // Selected ids arrive with a "v_" prefix, for example "v_15" becomes 15; a
                    // value that is not numeric after removal throws here and is logged and
                    // rethrown by the catch below.
                    versionIds.Add(int.Parse(versoinId.Replace("v_", "")));
                }

                // Only versions and display names not flagged deleted are kept, and both
                // navigations are loaded so later steps can read display names and category ids
                // without further queries.
                var allTimestampsInVersions = await _flowsterContext.WfTimestamp
                                                                  .AsNoTracking()
                                                                  .Include(o => o.WfVersion)
                                                                  .ThenInclude(o => o.WfDisplayName)
                                                                  .Where(o => versionIds.Contains(o.WfVersion.Id) && o.WfVersion.IsDeleted != true && o.WfVersion.WfDisplayName.IsDeleted != true)
                                                                  .ToListAsync();

                // A value of exactly 1 keeps only default timestamps; any other value keeps all of
                // them, and this filter runs in memory after loading.
                if (model.ReportOnlyActiveTimestamps == 1)
                {
                    allTimestampsInVersions = allTimestampsInVersions.Where(o => o.IsDefault).ToList();
                }

                //SuperAdmins can see everything
                if (isSuperadmin)
                {
                    response.Executions = await GetDashboardWfExecutions(allTimestampsInVersions);
                }
                //If I'm not the super admin, I have to get the timestamps that I can see
                else
                {
                    // Group 1 is excluded because the superadmin case was already handled above.
                    bool groupHasCategoryPermissions = await _flowsterContext.Group
                                                                             .AsNoTracking()
                                                                             .AnyAsync(o => groupIds.Contains(o.Id) && o.Type == "AdminGroup" && o.Id != 1);

                    // When no admin group is found this list stays empty, so the category
                    // condition in the filter below matches nothing and only direct assignments
                    // count.
                    List<int> categoryIdsFromPermissions = new List<int>();

                    if (groupHasCategoryPermissions)
                    {
                        categoryIdsFromPermissions = await GetCategoryIdsFromPermissions(groupIds);
                    }

                    var userTimestampIds = await _flowsterContext.WfUser
                                                                 .AsNoTracking()
                                                                 .Where(o => groupChildIds.Contains(o.IdGroupChild))
                                                                 .Select(o => o.IdWfTimestamp)
                                                                 .ToListAsync();

                    var groupTimestampIds = await _flowsterContext.WfGroup
                                                                 .AsNoTracking()
                                                                 .Where(o => groupIds.Contains(o.IdGroup))
                                                                 .Select(o => o.IdWfTimestamp)
                                                                 .ToListAsync();

                    // A timestamp survives if it is assigned to one of the group children, to one
                    // of the groups, or belongs to a permitted category.
                    allTimestampsInVersions = allTimestampsInVersions.Where(o => userTimestampIds.Contains(o.Id) ||
                                                                                 groupTimestampIds.Contains(o.Id) ||
                                                                                 categoryIdsFromPermissions.Contains(o.WfVersion.WfDisplayName.IdCategory)
                                                                                ).ToList();
                    response.Executions = await GetDashboardWfExecutions(allTimestampsInVersions);
                }
                // Ordering is applied after either branch, e.g. counts 3, 12 and 7 come out as 12,
                // 7, 3.
                response.Executions = response.Executions.OrderByDescending(o => o.WfExecutionsCount).ToList();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Administration error: GetDashboardWfExecutionsInfoForUser: ", ex);
                throw ex;
            }
            return response;
        }

        /// <summary>
        /// Groups the given timestamps by display name and counts WfLog rows for each group; an
        /// empty input gives an empty list.
        /// </summary>
        private async Task<List<DashboardWfExecutions>> GetDashboardWfExecutions(List<WfTimestamp> timestamps)
        {
            List<DashboardWfExecutions> response = new List<DashboardWfExecutions>();

            try
            {
                // One result is produced per distinct display name id, in the order each id first
                // appears.
                var distinctDisplayNameIds = timestamps.Select(o => o.WfVersion.WfDisplayName).Select(oo => oo.Id).Distinct().ToList();

                foreach (int distinctDisplayNameId in distinctDisplayNameIds)
                {
                    // For example, timestamps 3 and 4 both under display name 9 are counted
                    // together as one workflow.
                    var timestampIdsWithDisplayNameId = timestamps.Where(o => o.WfVersion.WfDisplayName.Id == distinctDisplayNameId).Select(o => o.Id).ToList();
                    DashboardWfExecutions execution = new DashboardWfExecutions();
                    // The first timestamp carrying this id supplies the display name entity that
                    // is translated and shown.
                    WfDisplayName displayName = timestamps.FirstOrDefault(o => o.WfVersion.WfDisplayName.Id == distinctDisplayNameId).WfVersion.WfDisplayName;

                    // The language lookup runs once per display name, inside the loop.
                    int? userLanguageId = await _userManagementService.GetUserLanguageId();
                    if (userLanguageId.HasValue)
                    {
                        var translated = await _userManagementService.TranslateDisplayNames(new List<WfDisplayName> { displayName }, userLanguageId.Value, false, false);
                        displayName = translated.FirstOrDefault();
                    }

                    execution.WfName = displayName.DisplayName;
                    // The count runs in the database and covers only the timestamps passed in, so
                    // logs of timestamps filtered out by the caller are not counted.
                    execution.WfExecutionsCount = await _flowsterContext.WfLog
                                                                        .AsNoTracking()
                                                                        .Where(o => timestampIdsWithDisplayNameId.Contains(o.IdWfTimestamp))
                                                                        .CountAsync();
                    response.Add(execution);
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Administration error: GetExecutions: ", ex);
                throw ex;
            }

            return response;
        }

        /// <summary>
        /// Returns the categories visible to the user, translated when a language is set, as built
        /// by GetTree.
        /// </summary>
        public async Task<DashboardWfExecutionsCategoriesVM> GetDashboardWfExecutionsCategoriesInfoForUser(DashboardWfExecutionsCategoriesInfoDto model)
        {
            DashboardWfExecutionsCategoriesVM response = new DashboardWfExecutionsCategoriesVM();
            try
            {
                List<int> groupChildIds = new List<int>();
                groupChildIds.Add(model.UserId);
                groupChildIds.AddRange(await _userManagementService.GetAllGroupChildIdsForUser(model.UserId));
                List<int> groupIds = new List<int>();
                foreach (int groupChildId in groupChildIds)
                {
                    groupIds.AddRange(await _userManagementService.GetAllGroupIdsForUser(groupChildId));
                }
                groupIds = groupIds.Distinct().ToList();
                bool isSuperadmin = groupIds.Any(o => o == 1);

                // Every non-deleted category is loaded with translations, display names and
                // versions; superadmins get all of them, and the permission branch picks from this
                // list.
                var allCategories = await _flowsterContext.Category
                                                          .AsNoTracking()
                                                          .Where(o => o.IsDeleted != true)
                                                          .Include(o => o.CategoryTranslations)
                                                          .Include(o => o.WfDisplayName)
                                                          .ThenInclude(o => o.WfVersion)
                                                          .ToListAsync();
                //SuperAdmins can see everything
                if (isSuperadmin)
                {
                    int? userLanguageId = await _userManagementService.GetUserLanguageId();
                    if (userLanguageId.HasValue)
                    {
                        allCategories = await _userManagementService.TranslateCategories(allCategories, userLanguageId.Value, false, true);
                    }


                    response.Categories = await GetTree(allCategories);
                }
                //If I'm not the super admin, I have to get the timestamps that I can see
                else
                {
                    // Despite its name, this list holds Category objects: first the permitted
                    // ones, then those reached through assigned timestamps.
                    List<Category> categoriesIds = new List<Category>();

                    var groupHasCategoryPermissions = await _flowsterContext.Group
                                                                             .AsNoTracking()
                                                                             .AnyAsync(o => groupIds.Contains(o.Id) && o.Type == "AdminGroup" && o.Id != 1);

                    if (groupHasCategoryPermissions)
                    {
                        // Permitted categories are taken from the fully loaded allCategories list,
                        // not queried again.
                        var categoryIdsFromPermissions = await GetCategoryIdsFromPermissions(groupIds);
                        categoriesIds = allCategories.Where(o => categoryIdsFromPermissions.Contains(o.Id)).ToList();
                    }
                        

                    //Categories that can be seen by user timestamps and group timestamps
                    var userTimestampIds = await _flowsterContext.WfUser
                                                                 .AsNoTracking()
                                                                 .Where(o => groupChildIds.Contains(o.IdGroupChild))
                                                                 .Select(o => o.IdWfTimestamp)
                                                                 .ToListAsync();

                    var groupTimestampIds = await _flowsterContext.WfGroup
                                                                 .AsNoTracking()
                                                                 .Where(o => groupIds.Contains(o.IdGroup))
                                                                 .Select(o => o.IdWfTimestamp)
                                                                 .ToListAsync();

                    // Categories reachable through timestamps assigned to the user's group
                    // children or groups are loaded via their version and display name, then
                    // projected and de-duplicated in memory.
                    var categories = (await _flowsterContext.WfTimestamp
                                                            .AsNoTracking()
                                                            .Include(o => o.WfVersion)
                                                            .ThenInclude(o => o.WfDisplayName)
                                                            .ThenInclude(o => o.Category)
                                                            .Where(o => userTimestampIds.Contains(o.Id) || groupTimestampIds.Contains(o.Id))
                                                            .ToListAsync()
                                    ).Select(o => o.WfVersion.WfDisplayName.Category).Distinct().ToList();

                    // Categories already added from permissions are removed by Id before merging,
                    // e.g. permitted [2, 5] and reached [5, 8] append only 8.
                    if (categoriesIds.Count > 0)
                    {
                        categories = categories.Where(o => !categoriesIds.Select(oo => oo.Id).Contains(o.Id)).ToList();
                    }
                    categoriesIds.AddRange(categories);

                    int? userLanguageId = await _userManagementService.GetUserLanguageId();
                    if (userLanguageId.HasValue)
                    {
                        // Translation runs once on the merged list, so permitted and
                        // timestamp-derived categories are treated alike.
                        categoriesIds = await _userManagementService.TranslateCategories(categoriesIds, userLanguageId.Value, false, true);
                    }

                    // Both branches pass their final list to GetTree, which shapes the result.
                    response.Categories = await GetTree(categoriesIds);
                }
            }
            catch (Exception ex)
            {
                // Errors from any step, including the user-management and database calls, are
                // logged with this method's name and then rethrown to the caller.
                await _loggingService.LogException("Administration error: GetDashboardWfExecutionsCategoriesInfoForUser: ", ex);
                throw ex;
            }

            return response;
        }
        #endregion DashBoard
    }
}
