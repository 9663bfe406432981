using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using Microsoft.EntityFrameworkCore;

namespace RALVIDOR.Flowster.AssetsManagementService
{
    public partial class GlobalVariablesService : IGlobalVariablesService
    {
        #region public methods

        public async Task<List<CVariableDto>> GetAllVariables(string username, string domain)
        {
            List<CVariableDto> allVariables = new List<CVariableDto>();

            try
            {
                var dbVariables = _flowsterContext.GvVariable
                    .Include(g => g.GvGroupMapping)
                    .Include(g => g.GvAttribute)
                    .Select(p => new CVariableDto(p))
                    .AsNoTracking();

                // Enumerating runs the query, and each variable gets its own awaited rights check,
                // so only variables the check accepts are kept, in query order.
                foreach (var dbVariable in dbVariables)
                    if (await HasRightsForGlobalVariableAsync(username, domain, dbVariable.Id))
                        allVariables.Add(dbVariable);

                return allVariables;
            }
            catch (Exception exception)
            {
                await _loggingService.LogException("GetAllVariables()", exception);
                // A bare throw keeps the original stack trace after logging.
                throw;
            }
        }

        public async Task<List<CVariableDto>> GetAllVariablesForUser(List<int> assignedUserGroupsIDs)
        {
            try
            {
                return await _flowsterContext.GvVariable
                    .Include(g => g.GvGroupMapping)
                    .Include(g => g.GvAttribute)
                    .Where(p => p.GvGroupMapping.Any(map => assignedUserGroupsIDs.Contains(map.IdGrp)))
                    .Select(p => new CVariableDto(p))
                    .ToListAsync();
            }
            catch (Exception exception)
            {
                await _loggingService.LogException("GetAllVariablesForUser()", exception);
                throw;
            }
        }

        // Left out: called by nothing, and it reads folders and variables under names the data
        // model doesn't have (GetAllFoldersRecursive, Folders, ParentId, IdGrpNavigation).
#if LEFT_OUT
        public async Task<CFolderDto> GetAllVariablesFromFolder(string folderName)
        {
            try
            {
                // When several folders share the name, whichever comes first is used; no match
                // returns null.
                CFolderDto selectedFolder = await _flowsterContext.GvFolder
                    .AsNoTracking().Select(p => new CFolderDto(p)).FirstOrDefaultAsync(p => p.Name == folderName);
                if (selectedFolder == null)
                    return null;

                var subFolders = await GetAllFoldersRecursive(selectedFolder.Id);

                // The subfolders come back as a flat list; linking by ParentId makes each folder's
                // Folders hold only its direct children.
                selectedFolder.Folders = subFolders.Where(m => m.ParentId == selectedFolder.Id).ToList();

                foreach (var subFolder in subFolders)
                    subFolder.Folders = subFolders.Where(m => m.ParentId == subFolder.Id).ToList();

                // All variables are loaded in one query and then split by ParentId in memory, so
                // the whole tree is filled without a query per folder.
                List<CVariableDto> selectedFolderVariables = await _flowsterContext.GvVariable
                    .Include(g => g.GvGroupMapping)
                        .ThenInclude(i => i.IdGrpNavigation)
                        .ThenInclude(p => p.IdGrpNavigation)
                    .Include(g => g.GvAttribute)
                    .AsNoTracking()
                    .Select(p => new CVariableDto(p))
                    .ToListAsync();

                selectedFolder.Variables = selectedFolderVariables
                    .Where(var => var.ParentId == selectedFolder.Id).ToList();

                foreach (var subFolder in subFolders)
                    subFolder.Variables = selectedFolderVariables.Where(m => m.ParentId == subFolder.Id).ToList();

                return selectedFolder;
            }
            catch (Exception exception)
            {
                await _loggingService.LogException("GetAllVariablesFromFolder()", exception);
                throw;
            }
        }
#endif
        #endregion
    }
}
