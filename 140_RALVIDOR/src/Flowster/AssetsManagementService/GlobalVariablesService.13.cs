using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.SettingService.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace RALVIDOR.Flowster.AssetsManagementService
{

    public partial class GlobalVariablesService : IGlobalVariablesService
    {
        #region GV Folders
        public async Task<List<CFolderDto>> GetFoldersAsync()
        {
            try
            {
                return await _flowsterContext.GvFolder
                    .Include(f => f.GvFolderGroupMapping)
                    .Select(p => new CFolderDto(p)).ToListAsync();
            }
            catch (Exception exc)
            {
                await _loggingService.LogException("GetFoldersAsync()", exc);
                // A bare throw keeps the original stack trace after logging.
                throw;
            }
        }

        public async Task<CFolderDto> GetAllVariablesForGVFolderName(string folderName)
        {
            try
            {
                CFolderDto selectedFolder = await _flowsterContext.GvFolder.AsNoTracking()
                    .Where(f => f.Name == folderName)
                    .Select(p => new CFolderDto(p))
                    .FirstOrDefaultAsync();
                // An unknown folder name gives null rather than an exception, so callers must
                // check for it.
                if (selectedFolder == null)
                    return null;
                // Matching on ParentName picks only the direct children of this folder.
                List<CFolderDto> lstSelectedFolder = await _flowsterContext.GvFolder.AsNoTracking()
                    .Where(f => f.ParentName == folderName)
                    .Select(p => new CFolderDto(p)).ToListAsync();
                selectedFolder.SubFolders = await ProcessFolder(lstSelectedFolder);

                List<CVariableDto> variables = await _flowsterContext.GvVariable
                    .Include(a => a.GvAttribute)
                    .AsNoTracking()
                    .Where(v => v.FolderName == folderName)
                    .Select(v => new CVariableDto(v))
                    .ToListAsync();


                // Secret values are blanked on the returned DTOs only. They are filled in first
                // because the query needs the real rows, and blanking happens before the list is
                // attached to the folder.
                variables.Where(g => g.Type == GlobalVariableType.Password).ToList().ForEach(x => x.Value = "");
                // Password attributes are blanked wherever they sit, even under a variable whose
                // own type is not Password.
                variables.SelectMany(at => at.Attributes).Where(t => t.Type == GlobalVariableType.Password).ToList().ForEach(s => s.Value = "");

                selectedFolder.Variables = variables;
                return selectedFolder;
            }
            catch (Exception exc)
            {
                await _loggingService.LogException("GetAllVariablesForGVFolderName()", exc);
                throw;
            }
        }
        #endregion
    }
}
