/*
 * Loads all global-variable folders with their group mappings and returns them as CFolderDto
 * objects, logging and rethrowing any failure.
 */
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
                // Include asks EF Core to load each folder's GvFolderGroupMapping; the query runs
                // only when ToListAsync is awaited, so database errors surface inside this try.
                return await _flowsterContext.GvFolder
                    .Include(f => f.GvFolderGroupMapping)
                    .Select(p => new CFolderDto(p)).ToListAsync();
            }
            catch (Exception exc)
            {
                await _loggingService.LogException("GetFoldersAsync()", exc);
                // The bare throw keeps the original stack trace after logging, so callers still
                // see the failure.
                throw;
            }
        }

        #endregion
    }
}
