/*
 * Reads script data and adds script-to-timestamp mappings through HttpClientService. The bare
 * catch blocks turn any thrown error into an empty list or false, while an unhandled status still
 * comes back as null or false.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Designer.Services
{
    public class ScriptsService
    {
        internal async Task<List<CScriptVersionDto>> GetAllScriptsForTimestamp(int workflowTimestampID)
        {
            // The id is appended to the path; for example, 42 gives
            // api/Scripts/GetAllScriptsForTimestamp/42.
            string route = "api/Scripts/GetAllScriptsForTimestamp/" + workflowTimestampID;
            try
            {
                return await HttpClientService.GetAsync<List<CScriptVersionDto>>(route);
            }
            catch
            {
                return new List<CScriptVersionDto>();
            }
        }

        internal async Task<bool> AddScriptTimestampMapping(int scriptId, int timestampId)
        {
            string route = "api/Scripts/AddScriptTimestampMapping";
            try
            {
                // Both ids travel in the body as a ScriptTimestampMappingVM.
                return await HttpClientService.PostAsync<bool>(route, new ScriptTimestampMappingVM { ScriptId = scriptId, TimestampId = timestampId });
            }
            catch
            {
                return false;
            }
        }

        internal async Task<List<CScriptFolderDto>> GetFileRepositoryTreeForUser(int userId)
        {
            // The fixed flag is interpolated as True; for example, user 7 gives
            // api/Scripts/GetFileRepositoryTreeForUser/7/True.
            string route = $"api/Scripts/GetFileRepositoryTreeForUser/{userId}/{true}";
            try
            {
                return await HttpClientService.GetAsync<List<CScriptFolderDto>>(route);
            }
            catch
            {
                return new List<CScriptFolderDto>();
            }
        }
    }
}
