/*
 * Reads, edits and deletes global-variable folders and variables through the shared
 * _flowsterContext, and on any exception logs it under a label via _loggingService and then
 * rethrows it. Lookups load a folder or variable together with its group mappings and wrap it in a
 * DTO, returning null when no row matches. Deletions remove dependent rows (attributes and group,
 * datasource and timestamp mappings) before or alongside the row that owns them. Folder deletion
 * also recurses into subfolders matched by ParentName before it removes the folder itself.
 */
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using System.Linq;
using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.AssetsManagementService
{
    public partial class GlobalVariablesService : IGlobalVariablesService
    {
        public async System.Threading.Tasks.Task<CFolderDto> GetGVFolder(int id)
        {
            try
            {
                // The Include loads the folder's group mappings in the same query, so the
                // CFolderDto built from it can read them.
                GvFolder folder = await _flowsterContext.GvFolder.Include(gf => gf.GvFolderGroupMapping).FirstOrDefaultAsync(p => p.Id == id);
                if (folder != null)
                    return new CFolderDto(folder);
                else
                    return null;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetGVFolder", ex);
                // The exception is logged first and then rethrown, so callers still see the
                // failure rather than a null result.
                throw ex;
            }
        }

        public async System.Threading.Tasks.Task<CFolderDto> GetGVFolderByName(string name)
        {
            try
            {
                // Matching is by Name, so if several folders share a name, the first row the query
                // returns is the one used.
                GvFolder folder = await _flowsterContext.GvFolder.Include(gf => gf.GvFolderGroupMapping).FirstOrDefaultAsync(p => p.Name == name);
                if (folder != null)
                    return new CFolderDto(folder);
                else
                    return null;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetGVFolder", ex);
                throw ex;
            }
        }

        public async System.Threading.Tasks.Task<CVariableDto> EditClonedVariable(CVariableDto variable)
        {
            try
            {
                GvVariable dbVariable = await _flowsterContext.GvVariable.Include(gv => gv.GvGroupMapping).FirstOrDefaultAsync(p => p.Id == variable.Id);

                // This builds a DTO from the stored row and lays the incoming name, description,
                // type, value and groups over it. That DTO is what the method returns.
                CVariableDto variableToEdit = new CVariableDto(dbVariable)
                {
                    Name = variable.Name,
                    Description = variable.Description,
                    Type = variable.Type,
                    Value = variable.Value,
                    AssignedAdminGroupsObj = variable.AssignedAdminGroupsObj,
                    AssignedAdminGroups = variable.AssignedAdminGroups
                };
                await _flowsterContext.SaveChangesAsync();

                // Every existing group mapping for the variable is removed and saved before the
                // loop re-adds the requested set. For example, groups {1,2} replaced by {2,3} ends
                // with mappings for exactly 2 and 3.
                IQueryable<GvGroupMapping> grpMappings = _flowsterContext.GvGroupMapping.Where(x => x.IdGv == variable.Id);
                _flowsterContext.GvGroupMapping.RemoveRange(grpMappings);
                await _flowsterContext.SaveChangesAsync();

                // Each mapping is saved as soon as it is added, so a failure partway through
                // leaves the earlier mappings committed.
                foreach (int gId in variable.AssignedAdminGroups)
                {
                    GvGroupMapping item = new GvGroupMapping()
                    {
                        IdGrp = gId,
                        IdGv = variable.Id
                    };
                    _flowsterContext.GvGroupMapping.Add(item);
                    await _flowsterContext.SaveChangesAsync();
                }

                return variableToEdit;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("EditVariable", ex);
                throw ex;
            }
        }

        public async System.Threading.Tasks.Task<bool> DeleteVariable(CVariableDto variable)
        {
            try
            {
                // Removals here are only queued. The single SaveChangesAsync at the end commits
                // the attributes, group, datasource and timestamp mappings and the variable
                // together.
                var attributes = await _flowsterContext.GvAttribute.Where(x => x.IdGvVariable == variable.Id).ToListAsync();
                if (attributes.Count > 0)
                {
                    _flowsterContext.GvAttribute.RemoveRange(attributes);
                }
                var gvGroupMappings = await _flowsterContext.GvGroupMapping.Where(p => p.IdGv == variable.Id).ToListAsync();
                _flowsterContext.GvGroupMapping.RemoveRange(gvGroupMappings);
                var gv = await _flowsterContext.GvVariable.FirstOrDefaultAsync(p => p.Id == variable.Id);
                _flowsterContext.GvVariable.Remove(gv);
                var dMappings = await _flowsterContext.GvDatasourceMapping.Where(d=> d.GlobalVariableId == variable.Id).ToListAsync();
                _flowsterContext.GvDatasourceMapping.RemoveRange(dMappings);
                var tsMapping = await _flowsterContext.GvTimestampMapping.Where(t => t.IdGlobalVariable == variable.Id).ToListAsync();
                _flowsterContext.GvTimestampMapping.RemoveRange(tsMapping);
                await _flowsterContext.SaveChangesAsync();
                // Success returns true, while failures surface as rethrown exceptions rather than
                // false.
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("DeleteVariable", ex);
                throw ex;
            }
        }

        public async System.Threading.Tasks.Task<bool> DeleteFolder(CFolderDto folder)
        {
            try
            {
                // Group mappings and attributes of every variable in this folder, matched by
                // FolderName, are removed and saved before the variables themselves. That way no
                // rows still point at a variable when it is deleted.
                var gvGroupMappings = await _flowsterContext.GvGroupMapping.Include(gvgm => gvgm.GvVariable)
                    .Where(x => x.GvVariable.FolderName == folder.Name).ToListAsync();
                _flowsterContext.GvGroupMapping.RemoveRange(gvGroupMappings);

                var attributes = await _flowsterContext.GvAttribute.Include(gva => gva.GvVariable)
                    .Where(x => x.GvVariable.FolderName == folder.Name).ToListAsync();
                _flowsterContext.GvAttribute.RemoveRange(attributes);
                await _flowsterContext.SaveChangesAsync();
                var variables = await _flowsterContext.GvVariable.Where(gvv => gvv.FolderName == folder.Name).ToListAsync();
                _flowsterContext.GvVariable.RemoveRange(variables);

                // Datasource and timestamp mappings for each variable being removed are queued
                // here and committed with the variables by the next save.
                foreach (var variable in variables)
                {
                    var dMappings = await _flowsterContext.GvDatasourceMapping
                        .Where(d => d.GlobalVariableId == variable.Id).ToListAsync();
                    _flowsterContext.GvDatasourceMapping.RemoveRange(dMappings);

                    var tsMapping = await _flowsterContext.GvTimestampMapping
                        .Where(t => t.IdGlobalVariable == variable.Id).ToListAsync();
                    _flowsterContext.GvTimestampMapping.RemoveRange(tsMapping);
                }
                await _flowsterContext.SaveChangesAsync();


                // Each subfolder is deleted by a recursive call that clears its own variables,
                // subfolders and permissions before removing it. For a chain A→B→C, C is removed
                // before B and B before A.
                var subFolders = await _flowsterContext.GvFolder.Where(f => f.ParentName == folder.Name).ToListAsync();
                if (subFolders.Count() > 0)
                {
                    foreach (var sf in subFolders)
                    {
                        var subFolder = new CFolderDto(sf);
                        await DeleteFolder(subFolder);
                    }
                }

                // Folder permissions are matched by the folder's ID, unlike the variables and
                // subfolders above, which are matched by name.
                var folderPermissions = _flowsterContext.GvFolderGroupMapping.Where(mp => mp.IdFolder == folder.ID);
                foreach (var item in await folderPermissions.ToListAsync())
                {
                    _flowsterContext.GvFolderGroupMapping.Remove(item);
                }
                await _flowsterContext.SaveChangesAsync();
                // The folder row itself goes last, after its variables, subfolders and permissions
                // are already gone.
                var deleteFolder = await _flowsterContext.GvFolder.Where(p => p.Id == folder.ID).FirstOrDefaultAsync();
                _flowsterContext.GvFolder.Remove(deleteFolder);
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("DeleteFolder", ex);
                throw ex;
            }
        }
        public async System.Threading.Tasks.Task<List<string>> GetTimestampsForGlobalVariable(int gvID)
        {
            try
            {
                // The chained ThenInclude calls load mapping, timestamp, version and display name
                // in one query, so the Select below can walk that whole path.
                var timestamps = await _flowsterContext.GvVariable.Include(gv => gv.GvTimestampMapping).ThenInclude(gtm => gtm.WfTimestamp).ThenInclude(wt => wt.WfVersion).ThenInclude(wv => wv.WfDisplayName).FirstOrDefaultAsync(x => x.Id == gvID);
                if (timestamps != null)
                {
                    // Each entry is formatted as DisplayName(Timestamp). For example, display name
                    // "Invoice" with timestamp T gives "Invoice(T)".
                    return timestamps.GvTimestampMapping.Select(x => string.Format("{0}({1})", x.WfTimestamp.WfVersion.WfDisplayName.DisplayName, x.WfTimestamp.Timestamp)).ToList();
                }
                // An unknown variable id yields an empty list rather than null.
                return new List<string>();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetTimestampsForGlobalVariable", ex);
                throw ex;
            }
        }
    }
}
