using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.AssetsManagementService
{
    public partial class GlobalVariablesService : IGlobalVariablesService
    {
        /// <summary>
        /// Returns only variables whose name is in gvNames and that are mapped to at least one of
        /// the given groups. An empty list in either gives an empty result, and a variable with no
        /// group mapping is never returned.
        /// </summary>
        public async Task<List<CVariableDto>> GetGlobalVariablesByNamesForUser(List<string> gvNames, List<int> assignedUserGroupsIDs)
        {
            try
            {
                // A null gvNames throws here, inside the try, so it is logged and rethrown like a
                // query failure.
                var names = gvNames.ToArray();
                return await _flowsterContext.GvVariable
                    .Include(g => g.GvGroupMapping)
                    .Include(g => g.GvAttribute)
                    .Where(p => names.Contains(p.Name))
                    .Where(p => p.GvGroupMapping.Any(map => assignedUserGroupsIDs.Contains(map.IdGrp)))
                    .Select(p => new CVariableDto(p))
                    .ToListAsync();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetGlobalVariablesByNamesForUser()", ex);
                // A bare throw passes the original exception on with its stack trace after
                // logging.
                throw;
            }
        }

        /// <summary>
        /// Unlike the per-user lookups there is no group filter, so variables with no group mapping
        /// are included.
        /// </summary>
        public async Task<List<CVariableDto>> GetVariablesForFolder(string folderName)
        {
            try
            {
                return await _flowsterContext.GvVariable
                    .Include(g => g.GvGroupMapping)
                    .Include(g => g.GvAttribute)
                    .Where(p => p.FolderName == folderName)
                    .Select(p => new CVariableDto(p))
                    .ToListAsync();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetVariablesForFolder()", ex);
                throw;
            }
        }

        /// <summary>
        /// The same group rule as GetGlobalVariablesByNamesForUser applies.
        /// </summary>
        public async Task<List<CVariableDto>> GetVariablesForFolderAndUser(string folderName, List<int> assignedGroupsIDs)
        {
            try
            {
                return await _flowsterContext.GvVariable
                    .Include(g => g.GvGroupMapping)
                    .Include(g => g.GvAttribute)
                    .Where(p => p.FolderName == folderName)
                    .Where(p => p.GvGroupMapping.Any(map => assignedGroupsIDs.Contains(map.IdGrp)))
                    .Select(p => new CVariableDto(p))
                    .ToListAsync();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetVariablesForFolderAndUser()", ex);
                throw;
            }
        }

        // Left out: called by nothing, and it reads a GvSampleString set that exists nowhere in
        // the data model.
#if LEFT_OUT
        /// <summary>
        /// Keys are IdString values and values are the sample texts. No matching rows gives an
        /// empty list.
        /// </summary>
        public async Task<List<KeyValuePair<int, string>>> GetSampleStringListValues(int globalVariableId, int attributeId)
        {
            try
            {
                return _flowsterContext.GvSampleString
                    .Where(p => p.IdGv == globalVariableId)
                    .Where(p => p.IdAttr == attributeId)
                    .Select(p => new KeyValuePair<int, string>(p.IdString, p.SampleString))
                    .ToList();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetSampleStringListValues()", ex);
                throw;
            }
        }
#endif
    }
}
