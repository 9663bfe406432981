/*
 * Removes database rows tied to a workflow timestamp, then prunes the version and display-name
 * records above it, all through the shared _flowsterContext. Some methods save at once, while
 * CleanupGVMappings and the tail of DeleteParameters only mark rows for removal, so a later
 * SaveChangesAsync on the same context is needed to apply them. CleanupVersions hands on to
 * CleanupDisplayName, so a version whose timestamps are all marked deleted, or that has no
 * timestamps, can in turn flag or remove its display name. Failures are handled three ways: the GV
 * cleanup logs and continues, the parameter, group and user methods log and rethrow, and the two
 * cleanup methods log and return false.
 */
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : Interfaces.IWFManagementService
    {
        /// <summary>
        /// Removes the old gv mappings from the workflow timestamps that were deleted.
        /// </summary>
        /// <param name="timestampId">The timestamp identifier.</param>
        private async Task CleanupGVMappings(int timestampId)
        {
            // Each of the four mapping tables has its own try block, so a failure on one table is
            // logged and the remaining tables are still processed.
            try
            {
                // RemoveRange runs the query to find the matching rows and marks them deleted in
                // the context; nothing is saved here, so the removals reach the database only when
                // the caller saves the context.
                IQueryable<DAL.DtoLibrary.Database.GvTimestampMapping> gvsToDelete = _flowsterContext.GvTimestampMapping.Where(a => a.IdWfTimestamp == timestampId);
                _flowsterContext.GvTimestampMapping.RemoveRange(gvsToDelete);
            }
            catch (Exception ex)
            {
                // Logging is the only handling; the exception is not rethrown, so the caller gets
                // no sign that this table was skipped.
                await _loggingService.LogException("WFManagement.CleanupGVMappings() - failed to remove old mappings from gvs", ex);
            }

            try
            {
                IQueryable<DAL.DtoLibrary.Database.GvAttributeTimestampMapping> gvas = _flowsterContext.GvAttributeTimestampMapping.Where(a => a.TimestampId == timestampId);
                _flowsterContext.GvAttributeTimestampMapping.RemoveRange(gvas);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("WFManagement.CleanupGVMappings() - failed to remove old mappings from gv attributes", ex);
            }

            try
            {
                IQueryable<DAL.DtoLibrary.Database.GvDatasourceMapping> gvds = _flowsterContext.GvDatasourceMapping.Where(a => a.WfTimestampId == timestampId);
                _flowsterContext.GvDatasourceMapping.RemoveRange(gvds);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("WFManagement.CleanupGVMappings() - failed to remove old mappings from gv data sources", ex);
            }

            try
            {
                IQueryable<DAL.DtoLibrary.Database.GvAttributeDataSourceMapping> gvads = _flowsterContext.GvAttributeDatasourceMapping.Where(a => a.WorkflowId == timestampId);
                _flowsterContext.GvAttributeDatasourceMapping.RemoveRange(gvads);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("WFManagement.CleanupGVMappings() - failed to remove old mappings from gv attribute data sources", ex);
            }
        }
        /// <summary>
        /// Deletes the parameters.
        /// </summary>
        /// <param name="id_workflowTimestamp">The ID workflow timestamp.</param>
        /// <exception cref="Exception">DeleteParameters()</exception>
        private async Task DeleteParameters(int id_workflowTimestamp)
        {
            try
            {
                // Each parameter's WfParameterGroup is loaded with it so that the group can be
                // removed in the same save.
                var workflowParameter = _flowsterContext.WfParameter
                                                        .Include(x => x.WfParameterGroup)
                                                        .Where(t => t.IdWfTimestamp == id_workflowTimestamp);
                List<DAL.DtoLibrary.Database.WfParameter> lstToDelete = await workflowParameter.ToListAsync();
                foreach (var wfParameter in lstToDelete)
                {
                    // Parameters without a group are removed without touching WfParameterGroup.
                    if (wfParameter.WfParameterGroup != null)
                    {
                        _flowsterContext.WfParameterGroup.Remove(wfParameter.WfParameterGroup);
                    }

                    _flowsterContext.WfParameter.RemoveRange(lstToDelete);
                }

                // This save applies the parameter and group removals before the queries below run,
                // so those queries read the database as it is after the parameters are gone.
                await _flowsterContext.SaveChangesAsync();

                // These queries are not limited to this timestamp: every row in these tables whose
                // parameter reference is null is removed, whichever workflow it came from.
                var param_configs = await _flowsterContext.WfParameterConfig.Where(p => p.IdWfParameter == null).ToListAsync();
                _flowsterContext.WfParameterConfig.RemoveRange(param_configs);

                // None of the removals from here on are saved inside this method; they stay
                // pending on the context until the caller saves it.
                var param_sql_data_sources = await _flowsterContext.WfParameterSqlDataSource.Where(p => p.IdWorkflowParameter == null).ToListAsync();
                _flowsterContext.WfParameterSqlDataSource.RemoveRange(param_sql_data_sources);

                var param_ad_data_sources = await _flowsterContext.WfParameterAdDataSource.Where(p => p.IdWfParameter == null).ToListAsync();
                _flowsterContext.WfParameterAdDataSource.RemoveRange(param_ad_data_sources);

                var param_powershell_data_sources = await _flowsterContext.WfParameterPowershell.Where(p => p.IdWfParameter == null).ToListAsync();
                _flowsterContext.WfParameterPowershell.RemoveRange(param_powershell_data_sources);

                var param_wmi_data_sources = await _flowsterContext.WfParameterWmiDataSource.Where(p => p.IdWorkflowParameter == null).ToListAsync();
                _flowsterContext.WfParameterWmiDataSource.RemoveRange(param_wmi_data_sources);

                var param_values = await _flowsterContext.WfParameterValue.Where(p => p.IdWfParameter == null).ToListAsync();
                _flowsterContext.WfParameterValue.RemoveRange(param_values);

                var param_vm_picker_data_sources = await _flowsterContext.WfParameterVmpickerDataSource.Where(p => p.IdWfParameter == null).ToListAsync();
                _flowsterContext.WfParameterVmpickerDataSource.RemoveRange(param_vm_picker_data_sources);

                var param_vmware_host_picker_data_sources = await _flowsterContext.WfParameterVmwareHostPickerDataSource.Where(p => p.IdWfParameter == null).ToListAsync();
                _flowsterContext.WfParameterVmwareHostPickerDataSource.RemoveRange(param_vmware_host_picker_data_sources);
            }
            catch (Exception ex)
            {
                // The failure is logged and then rethrown, so the calling deletion does not carry
                // on past it.
                await _loggingService.LogException("DeleteParameters()", ex);
                throw ex;
            }
        }
        /// <summary>
        /// Deletes the parameter groups.
        /// </summary>
        /// <param name="id_workflowTimestamp">The ID workflow timestamp.</param>
        /// <exception cref="Exception">DeleteParameterGroups()</exception>
        private async Task DeleteParameterGroups(int id_workflowTimestamp)
        {
            try
            {
                // Groups are matched by timestamp id alone, loaded into a list, removed, and the
                // removal is saved immediately.
                var workflowParameterGroup = _flowsterContext.WfParameterGroup.Where(t => t.IdWfTimestamp == id_workflowTimestamp);
                _flowsterContext.WfParameterGroup.RemoveRange(await workflowParameterGroup.ToListAsync());

                await _flowsterContext.SaveChangesAsync();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("DeleteParameterGroups()", ex);
                throw ex;
            }
        }
        /// <summary>
        /// Cleanups the versions.
        /// </summary>
        /// <param name="version">The version.</param>
        /// <param name="username">The username.</param>
        /// <returns></returns>
        private async Task<bool> CleanupVersions(int version, string username)
        {
            try
            {
                // The version is loaded with its timestamps, so the checks below run in memory on
                // that collection; if no version has this id, the method returns false and changes
                // nothing.
                DAL.DtoLibrary.Database.WfVersion existing = await _flowsterContext.WfVersion.Include(wv => wv.WfTimestamp).FirstOrDefaultAsync(vrs => vrs.Id == version);
                if (existing == null)

                {
                    return false;
                }
                else
                {
                    // The display-name id is kept in a local before the version entity is flagged
                    // or removed below.
                    int display = existing.IdWfDisplayName;
                    IEnumerable<int> existingTsps = existing.WfTimestamp.Select(x => x.Id);
                    if (existingTsps.Any())
                    {
                        // The type check is an exact, case-sensitive string comparison. Example:
                        // one timestamp typed "deleted" plus one of any other type returns true
                        // with nothing changed; if every timestamp is "deleted", the version is
                        // only flagged IsDeleted (its row stays), the flag is saved, and the
                        // display-name cleanup decides the result.
                        if (existing.WfTimestamp.Any(x => x.Type != "deleted"))
                        {
                            return true;
                        }
                        else
                        {
                            existing.IsDeleted = true;
                            await _flowsterContext.SaveChangesAsync();
                            return await CleanupDisplayName(display, username);
                        }
                    }

                    foreach (int id in existingTsps)
                    {
                        var tspToDelete = _flowsterContext.WfCheckout.Where(a => a.IdWfTimestamp == id);
                        _flowsterContext.WfCheckout.RemoveRange(tspToDelete);
                    }

                    List<DAL.DtoLibrary.Database.WfTimestamp> timestampsToDelete = await _flowsterContext.WfTimestamp.Where(x => existingTsps.Contains(x.Id)).ToListAsync();
                    _flowsterContext.WfTimestamp.RemoveRange(timestampsToDelete);
                    // Reached only when the version has no timestamps at all; here the version row
                    // is removed outright rather than flagged, and the display name is then
                    // checked.
                    _flowsterContext.WfVersion.Remove(existing);
                    await _flowsterContext.SaveChangesAsync();
                    return await CleanupDisplayName(display, username);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the lookup or the saves is logged and the method falls
                // through to return false.
                await _loggingService.LogException("WFManagement.CleanupVersions()", ex);
            }
            return false;
        }
        /// <summary>
        /// Cleanups the display name.
        /// </summary>
        /// <param name="displayName">The display name.</param>
        /// <param name="username">The username.</param>
        /// <returns></returns>
        private async Task<bool> CleanupDisplayName(int displayName, string username)
        {
            try
            {
                // The display name is loaded with its versions so the checks below run on that
                // collection; an unknown id returns false.
                DAL.DtoLibrary.Database.WfDisplayName existing = await _flowsterContext.WfDisplayName.Include(wdn => wdn.WfVersion).FirstOrDefaultAsync(dsp => dsp.Id == displayName);
                if (existing == null)
                {
                    return false;
                }
                else if (existing.WfVersion.Any())
                {
                    // A version counts as deleted only when IsDeleted is exactly true. Example:
                    // two versions both flagged true get the display name flagged too; two flagged
                    // plus one unflagged leave it untouched. Either way the result is true.
                    if (!existing.WfVersion.Any(x => x.IsDeleted != true))
                    {
                        existing.IsDeleted = true;
                        await _flowsterContext.SaveChangesAsync();
                    }
                    return true;
                }
                else
                {
                    // With no versions left, a history entry quoting the display name's text is
                    // written first, then the display name row is removed and the removal saved.
                    await AddWFHistoryLog(existing.Id, null, DateTime.Now, username, "Cleanup for '" + existing.DisplayName + "'. All its versions were deleted.");
                    _flowsterContext.WfDisplayName.Remove(existing);
                    await _flowsterContext.SaveChangesAsync();
                    return true;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("WFManagement.CleanupDisplayName()", ex);
            }
            return false;
        }
        /// <summary>
        /// Removes the users and groups.
        /// </summary>
        /// <param name="id_workflowTimestamp">The ID workflow timestamp.</param>
        /// <exception cref="Exception">RemoveUsersAndGroups()</exception>
        private async Task RemoveUsersAndGroups(int id_workflowTimestamp)
        {
            try
            {
                // Users and groups are each saved with their own SaveChangesAsync, and only when
                // there is something to remove, so an empty set makes no save call.
                List<DAL.DtoLibrary.Database.WfUser> usersToDelete = await _flowsterContext.WfUser.Where(wf_usr => wf_usr.IdWfTimestamp == id_workflowTimestamp).ToListAsync();
                if (usersToDelete.Any())
                {
                    _flowsterContext.WfUser.RemoveRange(usersToDelete);
                    await _flowsterContext.SaveChangesAsync();
                }
                List<DAL.DtoLibrary.Database.WfGroup> groupsToDelete = await _flowsterContext.WfGroup.Where(wf_grp => wf_grp.IdWfTimestamp == id_workflowTimestamp).ToListAsync();
                if (groupsToDelete.Any())
                {
                    _flowsterContext.WfGroup.RemoveRange(groupsToDelete);
                    await _flowsterContext.SaveChangesAsync();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown; if the group step fails, user removals
                // that were already saved stay in the database.
                await _loggingService.LogException("RemoveUsersAndGroups()", ex);
                throw ex;
            }
        }
    }
}
