/*
 * Reads global variables from the database context and returns them as CVariableDto lists. It can
 * return the variables of one folder plus those of all folders below it, found by following
 * ParentName links, or every variable in the project. Both methods log any exception through the
 * logging service and then throw it again to the caller.
 */
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.LoggingService.Interfaces;

namespace RALVIDOR.Flowster.AssetsManagementService
{
    public partial class GlobalVariablesService : IGlobalVariablesService
    {
        /// <summary>
        /// Liefert alle Variablen die Ihm Aktuellen Verzeichnis liegen
        /// </summary>
        /// <param name="folderName">der Name des aktuellen Verzeichnisses</param>
        public async Task<List<CVariableDto>> GetAllVariablesForGVFolderName(string folderName)
        {
            try
            {
                List<CVariableDto> retList = new List<CVariableDto>();

                //Get Variables in current folder
                var query = _flowsterContext.GvVariable
                        .Where(x => x.FolderName == folderName)
                        .Select(a => new CVariableDto(a));

                //add to return list
                retList.AddRange(await query.ToListAsync());

                //get the child folders
                var queryFolderCh = _flowsterContext.GvFolder
                        .Where(x => x.ParentName == folderName);

                // The child folders are fully loaded before recursing, so the nested queries on
                // the same context never start while this one is still being read.
                List<GvFolder> subFolderList = await queryFolderCh.ToListAsync();

                foreach (GvFolder subFolder in subFolderList)
                {
                    // Depth-first walk: a folder's own variables come first, then each child's
                    // whole subtree in the order the query returned the children. A folder with no
                    // variables and no children adds nothing, so an unknown name yields an empty
                    // list.
                    List<CVariableDto> var = await this.GetAllVariablesForGVFolderName(subFolder.Name);
                    retList.AddRange(var);
                }

                return retList;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetAllVariablesForGVFolderName()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Liefert alle Variablen des gesammten Projektes zurück!
        /// </summary>
        public async Task<List<CVariableDto>> GetAllVariables()
        {
            try
            {
                List<CVariableDto> retList;

                //Get all variables
                var query = _flowsterContext.GvVariable
                        .Include(g => g.GvGroupMapping)
                        .Include(g => g.GvAttribute)
                        .Select(p => new CVariableDto(p));

                // Runs one query with no folder filter, asking EF Core to load each variable's
                // group mappings and attributes along with it.
                retList = await query.ToListAsync();

                return retList;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetAllVariables()", ex);
                throw ex;
            }
        }
    }
}
