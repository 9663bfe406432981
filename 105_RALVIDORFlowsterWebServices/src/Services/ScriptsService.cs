using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;

namespace RALVIDOR.Flowster.Web.Services.Services
{
    /// <summary>
    /// Client for the api/Scripts routes. No method here lets an exception escape. Each one turns a
    /// failure into a fallback value: -1 for new ids, false for flags, an empty list for
    /// collections, null for single objects and empty text for script content. Callers must test
    /// for these values.
    /// </summary>
    public class ScriptsService : HttpClientService, IScriptsService
    {
        [Microsoft.Extensions.DependencyInjection.ActivatorUtilitiesConstructor]
        public ScriptsService(HttpClient httpClient, Microsoft.AspNetCore.Http.IHttpContextAccessor contextAccessor)
            : base(httpClient, contextAccessor.HttpContext.GetAppSettings())
        {
        }

        /// <summary>
        /// A client for another instance: its own settings (the instance's address and hash) in
        /// place of the session's.
        /// </summary>
        public ScriptsService(HttpClient httpClient, Microsoft.AspNetCore.Http.IHttpContextAccessor contextAccessor, RALVIDOR.Flowster.Web.Infrastructure.Models.AppSettings appSettings)
            : base(httpClient, appSettings ?? contextAccessor.HttpContext.GetAppSettings())
        {
        }

        /// <summary>
        /// Used to create a new script
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public async Task<int> AddScript(CScriptDto version)
        {
            var route = $"api/Scripts/AddScript";

            try
            {
                var response = await PostAsync<int>(route, version);
                return response;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        /// <summary>
        /// Method used to add a script folder
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        public async Task<int> AddScriptFolder(CScriptFolderDto folder)
        {
            var route = $"api/Scripts/AddScriptFolder";

            try
            {
                var response = await PostAsync<int>(route, folder);
                return response;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        /// <summary>
        /// Method used to get a list of timestamps linked to a script
        /// </summary>
        /// <param name="timestampId"></param>
        /// <returns></returns>
        public async Task<List<ScriptsTimestampsMapping>> GetScriptTimestampMappings(int timestampId)
        {
            var route = $"api/Scripts/GetScriptTimestampMappings/{timestampId}";

            try
            {
                var response = await GetAsync<List<ScriptsTimestampsMapping>>(route);
                return response;
            }
            catch (Exception ex)
            {
                return new List<ScriptsTimestampsMapping>();
            }
        }

        /// <summary>
        /// Method used to add a script to a timestamp
        /// </summary>
        /// <param name="timestampId"></param>
        /// <param name="scriptId"></param>
        /// <returns></returns>
        public async Task<bool> AddScriptTimestampMapping(int timestampId, int scriptId)
        {
            var route = $"api/Scripts/AddScriptTimestampMapping";

            // Both ids travel in the body rather than in the route.
            var body = new ScriptTimestampMappingVM
            { ScriptId = scriptId, TimestampId = timestampId };

            try
            {
                // A false result covers both a false answer from the API and any exception,
                // including a transport error.
                var response = await PostAsync<bool>(route, body);
                return response;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Method used to remove a script from a timestamp
        /// </summary>
        /// <param name="timestampId"></param>
        /// <param name="scriptId"></param>
        /// <returns></returns>
        public async Task<bool> DeleteScriptTimestampMapping(int timestampId, int scriptId)
        {
            var route = $"api/Scripts/DeleteScriptTimestampMapping";

            var body = new ScriptTimestampMappingVM
            { ScriptId = scriptId, TimestampId = timestampId };

            try
            {
                // Removal goes through POST with the same body shape as AddScriptTimestampMapping,
                // not through DELETE.
                var response = await PostAsync<bool>(route, body);
                return response;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Used to create and add a new version to parent
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public async Task<int> AddScriptVersion(CScriptVersionDto version)
        {
            var route = $"api/Scripts/AddScriptVersion";

            try
            {
                // Value is encrypted with AES before posting, using the key text from
                // Globals.GetString(Globals.lsb). The result is written back onto the caller's
                // object, so after the call version.Value holds ciphertext, not the plain script.
                // If encryption throws, nothing is posted and -1 comes back. GetScriptVersion
                // decrypts with the same key, so both must keep using it.
                version.Value = RALVIDOR.Helpers.Cryptography.Encrypt.WithAES(version.Value, Globals.GetString(Globals.lsb));
                var response = await PostAsync<int>(route, version);
                return response;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        /// <summary>
        /// Update a script version
        /// </summary>
        /// <param name="scriptVersion"></param>
        /// <returns></returns>
        public async Task<bool> EditScriptVersion(CScriptVersionDto scriptVersion)
        {
            var route = $"api/Scripts/EditScriptVersion";

            try
            {
                // Same in-place encryption as AddScriptVersion. If it throws, no request is made
                // and false is returned.
                scriptVersion.Value = RALVIDOR.Helpers.Cryptography.Encrypt.WithAES(scriptVersion.Value, Globals.GetString(Globals.lsb));
                var response = await PostAsync<bool>(route, scriptVersion);
                return response;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Update a script version
        /// </summary>
        /// <param name="scriptVersion"></param>
        /// <returns></returns>
        public async Task<bool> EditScriptActiveToggle(CScriptVersionDto scriptVersion)
        {
            var route = $"api/Scripts/EditScriptActiveToggle";

            try
            {
                // Value is encrypted in place here too. ToggleScriptVersionActive below sends it
                // unchanged.
                scriptVersion.Value = RALVIDOR.Helpers.Cryptography.Encrypt.WithAES(scriptVersion.Value, Globals.GetString(Globals.lsb));
                var response = await PostAsync<bool>(route, scriptVersion);
                return response;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Edit script details
        /// </summary>
        /// <param name="script"></param>
        /// <returns></returns>
        public async Task<bool> EditScript(CScriptDto script)
        {
            var route = $"api/Scripts/EditScript";

            try
            {
                var response = await PostAsync<bool>(route, script);
                return response;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Update the version rights to user groups
        /// </summary>
        /// <param name="scriptDestails"></param>
        /// <returns></returns>
        public async Task<bool> EditScriptVersionRights((int scriptId, List<int> groupRightsIds) scriptDestails)
        {
            var route = $"api/Scripts/EditScriptVersionRights";

            try
            {
                // Tuple element names exist only at compile time, so renaming scriptId or
                // groupRightsIds does not change what is sent. Only the order and types of the two
                // elements matter.
                var response = await PostAsync<bool>(route, scriptDestails);
                return response;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Update the Script/Folder rights to user groups
        /// </summary>
        /// <param name="folderDestails"></param>
        /// <returns></returns>
        public async Task<bool> EditScriptFolderRights((int folderId, List<int> groupRightsIds) folderDestails)
        {
            var route = $"api/Scripts/EditScriptFolderRights";

            try
            {
                // Same tuple shape as EditScriptVersionRights: the folder id first, the group ids
                // second.
                var response = await PostAsync<bool>(route, folderDestails);
                return response;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Edit the details of a script folder
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<bool> EditScriptFolder(int id, ScriptFolderInfoVM folder)
        {
            var route = $"api/Scripts/EditScriptFolder/{id}";

            try
            {
                // This is the only edit here sent with PUT. The folder id goes in the route and
                // the details go in the body.
                var response = await PutAsync<bool>(route, folder);
                return response;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Get a list of groups the current user is assigned to
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<List<int>> GetAssignedGroups(int id)
        {
            var route = $"api/Scripts/GetAssignedGroups/{id}";

            try
            {
                var response = await GetAsync<List<int>>(route);

                return response;
            }
            catch (Exception ex)
            {
                return new List<int>();
            }
        }

        /// <summary>
        /// Get the details of a script version
        /// </summary>
        /// <param name="id">Script id</param>
        /// <returns></returns>
        public async Task<CScriptVersionDto> GetScriptVersion(int id)
        {
            var route = $"api/Scripts/GetScriptVersion/{id}";

            try
            {
                var response = await GetAsync<CScriptVersionDto>(route);
                try
                {
                    // Uses the same key as the encryption in AddScriptVersion. Any failure here,
                    // including a null response, is caught on its own so the call still returns.
                    // The version then carries Value exactly as received, and a null response is
                    // returned as null.
                    response.Value = RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(response.Value, Globals.GetString(Globals.lsb));
                }
                catch
                {
                }
                return response;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Get the details of a script
        /// </summary>
        /// <param name="id">Script id</param>
        /// <returns></returns>
        public async Task<CScriptDto> GetScript(int id)
        {
            var route = $"api/Scripts/GetScript/{id}";

            try
            {
                var response = await GetAsync<CScriptDto>(route);
                return response;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Method used to get a list of Script folders
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<List<ScriptFolderTreeVM>> GetScriptFolders(int id)
        {
            var route = $"api/Scripts/GetScriptFoldersTree/{id}";

            try
            {
                var response = await GetAsync<List<ScriptFolderTreeVM>>(route);
                return response;
            }
            catch (Exception ex)
            {
                return new List<ScriptFolderTreeVM>();
            }
        }

        /// <summary>
        /// Return a recursive(hierarchical) structure based on the provided script folder id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<List<CScriptFolderDto>> GetScriptFoldersRecursiveById(int id)
        {
            var route = $"api/Scripts/GetScriptFoldersRecursiveById/{id}";

            try
            {
                var response = await GetAsync<List<CScriptFolderDto>>(route);
                return response;
            }
            catch (Exception ex)
            {
                return new List<CScriptFolderDto>();
            }
        }

        /// <summary>
        /// Method used to get a list of Script folders for a user
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<List<ScriptFolderTreeVM>> GetScriptFoldersForUser(int userId, int id, string groupIds = "")
        {
            var route = $"api/Scripts/GetScriptFoldersTreeForUser/{userId}/{id}";

            try
            {
                // The group ids travel in the AdminGroupsForUser header, not in the route. It is
                // set ahead of GetAsync. When the caller passes nothing, the header value is empty
                // text.
                SetHeaders("AdminGroupsForUser", groupIds);
                var response = await GetAsync<List<ScriptFolderTreeVM>>(route);
                return response;
            }
            catch (Exception ex)
            {
                return new List<ScriptFolderTreeVM>();
            }
        }

        /// <summary>
        /// Method used to get a list of versions
        /// </summary>
        /// <param name="folderId"></param>
        /// <param name="scriptId"></param>
        /// <returns></returns>
        public async Task<List<VersionJSTreeItemVM>> GetVersionsTree(int folderId, int scriptId)
        {
            var route = $"api/Scripts/GetVersionsTree/{folderId}/{scriptId}";

            try
            {
                var response = await GetAsync<List<VersionJSTreeItemVM>>(route);
                return response;
            }
            catch (Exception ex)
            {
                return new List<VersionJSTreeItemVM>();
            }
        }

        /// <summary>
        /// Method used to get a list of scripts
        /// </summary>
        /// <param name="folderId"></param>
        /// <param name="showOnlyActive"></param>
        /// <returns></returns>
        public async Task<List<ScriptJSTreeItemVM>> GetScriptsTree(int folderId,
            bool showOnlyActive)
        {
            // A bool formats as "True" or "False", so folder 7 with only active scripts gives
            // api/Scripts/GetScriptsTree/7/True.
            var route = $"api/Scripts/GetScriptsTree/{folderId}/{showOnlyActive}";

            try
            {
                var response = await GetAsync<List<ScriptJSTreeItemVM>>(route);

                return response;
            }
            catch (Exception ex)
            {
                return new List<ScriptJSTreeItemVM>();
            }
        }
        /// <summary>
        /// Method used to get a list of scripts based on folder user has access to
        /// </summary>
        /// <param name="folderId"></param>
        /// <param name="showOnlyActive"></param>
        /// <returns></returns>
        public async Task<List<ScriptJSTreeItemVM>> GetScriptsTreeForUser(int userId, int folderId, 
            bool  showOnlyActive)
        {
            // Same True/False formatting: user 3, folder 7, only active gives
            // api/Scripts/GetScriptsTreeForUser/3/7/True.
            var route = $"api/Scripts/GetScriptsTreeForUser/{userId}/{folderId}/{showOnlyActive}";

            try
            {
                var response = await GetAsync<List<ScriptJSTreeItemVM>>(route);
                return response;
            }
            catch (Exception ex)
            {
                return new List<ScriptJSTreeItemVM>();
            }
        }

        /// <summary>
        /// Get a list of scripts based on user groups
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public async Task<List<CScriptDto>> GetScriptsForUser(int userId)
        {
            var route = $"api/Scripts/GetScriptsForUser/{userId}";

            try
            {
                var response = await GetAsync<List<CScriptDto>>(route);
                return response;
            }
            catch (Exception ex)
            {
                return new List<CScriptDto>();
            }
        }

        /// <summary>
        /// Method used to toggle a script version active
        /// </summary>
        /// <param name="scriptVersion"></param>
        /// <returns></returns>
        public async Task<bool> ToggleScriptVersionActive(CScriptVersionDto scriptVersion)
        {
            var route = $"api/Scripts/ToggleScriptVersionActive";
            try
            {
                // Value is posted as the caller holds it, with no encryption step, unlike
                // EditScriptActiveToggle.
                var response = await PostAsync<bool>(route, scriptVersion);
                return response;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Method used to get a list os scriptr folders to the group has access to
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<List<int>> GetScriptAssignedGroups(int id)
        {
            var route = $"api/Scripts/GetScriptAssignedGroups/{id}";
            try
            {
                var response = await GetAsync<List<int>>(route);
                return response;
            }
            catch (Exception ex)
            {
                return new List<int>();
            }
        }

        /// <summary>
        /// Method used to get the content for a script
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<string> GetScriptContent(int id)
        {
            var route = $"api/Scripts/GetScriptContent/{id}";
            try
            {
                // On failure empty text is returned, so an empty script and a failed call look the
                // same to the caller.
                var response = await GetAsync<string>(route);
                return response;
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Method used to delete a script folder
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<bool> DeleteScriptFolder(int id)
        {
            var route = $"api/Scripts/DeleteScriptFolder/{id}";
            try
            {
                // Deletes go through HTTP DELETE with only the id in the route. False covers both
                // a refusal from the API and an exception.
                var response = await DeleteAsync<bool>(route);
                return response;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Method used to delete a script
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<bool> DeleteScript(int id)
        {
            var route = $"api/Scripts/DeleteScript/{id}";
            try
            {
                var response = await DeleteAsync<bool>(route);
                return response;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Method used to delete a script version
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<bool> DeleteScriptVersion(int id)
        {
            var route = $"api/Scripts/DeleteScriptVersion/{id}";
            try
            {
                var response = await DeleteAsync<bool>(route);
                return response;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Method used to get a list of script versions to which the timestamp has access
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<List<CScriptVersionDto>> GetAllScriptsForTimestamp(int id)
        {
            var route = $"api/Scripts/GetAllScriptsForTimestamp/{id}";
            try
            {
                // The versions are returned as received. Unlike GetScriptVersion, no Value is
                // decrypted here.
                var response = await GetAsync<List<CScriptVersionDto>>(route);

                return response;
            }
            catch (Exception ex)
            {
                return new List<CScriptVersionDto>();
            }
        }

        /// <summary>
        /// Gets one folder. With includeAllChildren the route ends in /True, e.g.
        /// api/Scripts/GetFolderById/12/True, otherwise in /False. Null comes back on any failure.
        /// </summary>
        public async Task<CScriptFolderDto> GetFolderById(int id, bool includeAllChildren = false)
        {
            var route = $"api/Scripts/GetFolderById/{id}/{includeAllChildren}";
            try
            {
                var response = await GetAsync<CScriptFolderDto>(route);
                return response;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Method used to check if a script is assigned to a timestamp
        /// </summary>
        /// <param name="id"></param>
        /// <param name="timestampId"></param>
        /// <returns></returns>
        public async Task<bool> IsScriptUsedByTimestamp(int id, int? timestampId = null)
        {
            var route = $"api/Scripts/IsScriptUsedByTimestamp";

            // timestampId may be null. The pair is sent as a tuple whose names exist only at
            // compile time, so only element order carries meaning.
            var body = (id, timestampId);
            try
            {
                // False also comes back when the call fails, so it does not by itself show the
                // script is unused.
                var response = await PostAsync<bool>(route, body);
                return response;
            }
            catch (Exception ex)
            {
                return false;
            }
        }


        /// <summary>
        /// Get all versions with tree structure that the timestamps user has access to
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="folderId"></param>
        /// <param name="scriptId"></param>
        /// <returns></returns>
        public async Task<List<VersionJSTreeItemVM>> GetVersionsTreeForUser(int userId, int folderId, int scriptId)
        {
            var route = $"api/Scripts/GetVersionsTreeForUser/{userId}/{folderId}/{scriptId}";

            try
            {
                var response = await GetAsync<List<VersionJSTreeItemVM>>(route);
                return response;
            }
            catch (Exception ex)
            {
                return new List<VersionJSTreeItemVM>();
            }
        }
    }
}
