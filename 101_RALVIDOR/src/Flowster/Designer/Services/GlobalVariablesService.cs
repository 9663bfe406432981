/*
 * Calls the REST API's global-variable endpoints for the designer. Each method builds a route,
 * sends it through HttpClientService as a GET or POST, and returns the deserialized reply. Any
 * exception from the call is caught and becomes an empty list or false. That includes the errors
 * HttpClientService throws for 400 and 404 replies and for transport failures. A reply with
 * another non-success status, such as 500, comes back as the type's default, so the list methods
 * can return null rather than an empty list.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Designer.Services
{
    public class  GlobalVariablesService
    {
        internal async Task<List<CFolderDto>> GetGVFolders(bool isSuperAdminOrMaster)
        {
            // The flag is interpolated as True or False, giving for example
            // ...GetGlobalVariableFolders?isSuperAdminOrMaster=True.
            string route = $"api/GlobalVariables/GetGlobalVariableFolders?isSuperAdminOrMaster={isSuperAdminOrMaster}";
            try
            {
                return await HttpClientService.GetAsync<List<CFolderDto>>(route);
            }
            catch (Exception ex)
            {
                return new List<CFolderDto>();
            }
        }

        internal async Task<List<CVariableDto>> GetGlobalVariablesByNames(List<string> gvNames)
        {
            string route = $"api/GlobalVariables/GetGlobalVariablesByNames";
            try
            {
                // The names go in the POST body as a JSON array, not in the URL.
                return await HttpClientService.PostAsync<List<CVariableDto>>(route, gvNames);
            }
            catch (Exception ex)
            {
                return new List<CVariableDto>();
            }
        }

        internal async Task<List<(string, string, string)>> GetGVAttributeValues(List<string> names)
        {
            string route = $"api/GlobalVariables/GetGVAttributeValues";
            try
            {
                return await HttpClientService.PostAsync<List<(string, string, string)>>(route, names);
            }
            catch (Exception ex)
            {
                return new List<(string, string, string)>();
            }
        }

        internal async Task<List<CVariableDto>> GetGlobalVariablesForFolderName(string name, bool isSuperAdminOrMaster)
        {
            string route = $"api/GlobalVariables/GetGlobalVariablesForFolderName?isSuperAdminOrMaster={isSuperAdminOrMaster}";
            try
            {
                // The folder name is the whole JSON body, a single quoted string, while the flag
                // travels in the query string.
                return await HttpClientService.PostAsync<List<CVariableDto>>(route, name);
            }
            catch (Exception ex)
            {
                return new List<CVariableDto>();
            }
        }

        internal async Task<bool> CloneGVDataSourceByTimestampId(int newTimestampId, int sourceTimestampId)
        {
            string route = $"api/GlobalVariables/CloneGVDataSourceByTimestampId";
            try
            {
                // Both ids are sent as one value tuple, so the server receives them as Item1
                // (newTimestampId) and Item2 (sourceTimestampId). The order of the arguments is
                // all that tells the two ids apart.
                return await HttpClientService.PostAsync<bool>(route, (newTimestampId, sourceTimestampId));
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        internal async Task<bool> AssignTimestampSourceVariables(int timestampId)
        {
            string route = $"api/GlobalVariables/AssignTimestampSourceVariables/{timestampId}";
            try
            {
                // No body is passed, so a serialized null is posted and the id travels only in the
                // path.
                return await HttpClientService.PostAsync<bool>(route);
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
}
