/*
 * Wraps the remote global-variable REST API for the web layer: each method builds a relative route
 * under api/GlobalVariables, in many cases passes group ids and the admin flag through the
 * inherited SetHeaders, then awaits a single GET, POST, PUT or DELETE helper from
 * HttpClientService and returns its typed result. The admin flag travels in two ways: read calls
 * mostly put isSuperAdminOrMaster into the query text, while delete, edit, attribute, timestamp
 * and import calls send it as a header. Most failures are absorbed and come back as an empty list,
 * false, an empty DTO or null. Four add and edit calls for folders and variables let exceptions
 * reach the caller, and CheckGVNameExists answers true. The only local processing is in
 * GetGVAttributes, which decrypts password-typed attribute values after they arrive.
 */
using System.Net.Http;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Web.Services.Services
{
    /// <summary>
    /// Holds no fields of its own, so all per-call context comes from the arguments, the headers
    /// set before each request and the settings handed to the base class at construction.
    /// </summary>
    public class GVService : HttpClientService, IGVService
    {
        /// <summary>
        /// The attribute tells ActivatorUtilities to pick this constructor when the service is
        /// built through dependency injection. Settings are read from the current HttpContext once,
        /// here, and not again per call.
        /// </summary>
        [Microsoft.Extensions.DependencyInjection.ActivatorUtilitiesConstructor]
        public GVService(HttpClient httpClient, Microsoft.AspNetCore.Http.IHttpContextAccessor contextAccessor)
            : base(httpClient, contextAccessor.HttpContext.GetAppSettings())
        {
        }

        /// <summary>
        /// A client for another instance: its own settings (the instance's address and hash) in
        /// place of the session's.
        /// </summary>
        public GVService(HttpClient httpClient, Microsoft.AspNetCore.Http.IHttpContextAccessor contextAccessor, RALVIDOR.Flowster.Web.Infrastructure.Models.AppSettings appSettings)
            : base(httpClient, appSettings ?? contextAccessor.HttpContext.GetAppSettings())
        {
        }

        /// <summary>
        /// string.Format writes a bool as "True" or "False", so isSuperAdminOrMaster = true gives
        /// api/GlobalVariables/GetGlobalVariableFolders?isSuperAdminOrMaster=True.
        /// </summary>
        public async Task<List<CFolderDto>> GetGVFolders(bool isSuperAdminOrMaster, string groupIds = "")
        {
            string route = string.Format("api/GlobalVariables/GetGlobalVariableFolders?isSuperAdminOrMaster={0}", isSuperAdminOrMaster);
            try
            {
                // Group ids go as a header rather than in the query. When the caller omits them,
                // the empty default is still passed to SetHeaders.
                SetHeaders("AdminGroupsForUser", groupIds);
                return await GetAsync<List<CFolderDto>>(route, null, false);

            }
            catch (Exception)
            {
                // Any failure, whether in transport, in the status or in deserialization, reaches
                // the caller as an empty list. An empty result therefore does not distinguish "no
                // folders" from "request failed".
                return new List<CFolderDto>();
            }
        }

        public async Task<List<CVariableDto>> GetGlobalVariablesByNames(List<string> gvNames)
        {
            string route = "api/GlobalVariables/GetGlobalVariablesByNames";
            try
            {
                // The whole name list is posted as the body, so a single round trip returns every
                // requested variable. An empty list comes back on failure.
                return await PostAsync<List<CVariableDto>>(route, gvNames, false);
            }
            catch (Exception)
            {
                return new List<CVariableDto>();
            }
        }

        public async Task<List<CVariableDto>> GetGlobalVariablesForFolderName(string name, bool isSuperAdminOrMaster, string groupIds = "")
        {
            string route = string.Format("api/GlobalVariables/GetGlobalVariablesForFolderName?isSuperAdminOrMaster={0}", isSuperAdminOrMaster);
            try
            {
                SetHeaders("AdminGroupsForUser", groupIds);
                // The folder name is sent as the POST body while the admin flag stays in the query
                // text.
                return await PostAsync<List<CVariableDto>>(route, name, false);
            }
            catch (Exception)
            {
                return new List<CVariableDto>();
            }
        }

        public async Task<List<GlobalVariableDto>> GetGlobalVariables(int folderId, bool isSuperAdminOrMaster, string groupIds = "")
        {
            // The id becomes a path segment and the flag a query value. For example, folderId 7
            // with false gives api/GlobalVariables/GlobalVariables/7?isSuperAdminOrMaster=False.
            string route = string.Format("api/GlobalVariables/GlobalVariables/{0}?isSuperAdminOrMaster={1}", folderId, isSuperAdminOrMaster);
            try
            {
                SetHeaders("AdminGroupsForUser", groupIds);
                return await GetAsync<List<GlobalVariableDto>>(route, null, false);
            }
            catch (Exception)
            {
                return new List<GlobalVariableDto>();
            }
        }

        public async Task<List<CFolderDto>> GetGVSubFolders(string parentName, bool isSuperAdminOrMaster, string groupIds = "")
        {
            // parentName is placed into the query text exactly as passed. For example, "Root" with
            // true gives GetGVSubFolders?parentName=Root&isSuperAdminOrMaster=True.
            string route = string.Format("api/GlobalVariables/GetGVSubFolders?parentName={0}&isSuperAdminOrMaster={1}", parentName, isSuperAdminOrMaster);
            try
            {
                SetHeaders("AdminGroupsForUser", groupIds);
                return await GetAsync<List<CFolderDto>>(route, null, false);
            }
            catch (Exception)
            {
                return new List<CFolderDto>();
            }
        }

        public async Task<List<CFolderDto>> GetGVRootFolders(bool isSuperAdminOrMaster, string groupIds = "")
        {
            // Same pattern as GetGVFolders, differing only in the route. The folders come back as
            // a list, empty on failure.
            string route = string.Format("api/GlobalVariables/GetGVRootFolders?isSuperAdminOrMaster={0}", isSuperAdminOrMaster);
            try
            {
                SetHeaders("AdminGroupsForUser", groupIds);
                return await GetAsync<List<CFolderDto>>(route, null, false);
            }
            catch (Exception)
            {
                return new List<CFolderDto>();
            }
        }

        public async Task<List<CFolderDto>> GetGVFoldersById(int id, bool isSuperAdminOrMaster, string groupIds = "")
        {
            // Unlike the delete routes, which put the id into the path, this route carries the id
            // as a query value next to the flag.
            string route = string.Format("api/GlobalVariables/GetGVFoldersById?id={0}&isSuperAdminOrMaster={1}", id, isSuperAdminOrMaster);
            try
            {
                SetHeaders("AdminGroupsForUser", groupIds);
                return await GetAsync<List<CFolderDto>>(route, null, false);
            }
            catch (Exception)
            {
                return new List<CFolderDto>();
            }
        }

        public async Task<bool> DeleteGVAttribute(int id, bool IsSuperAdminOrMaster = false, string groupIds = "")
        {
            string route = string.Format("api/GlobalVariables/Attribute/{0}", id);
            try
            {
                // Here the flag is a header, not query text. Both headers are set before
                // DeleteAsync is awaited so that they are in place for the request that follows.
                SetHeaders("IsSuperAdminOrMaster", IsSuperAdminOrMaster.ToString() ?? "");
                SetHeaders("AdminGroupsForUser", groupIds);
                return await DeleteAsync<bool>(route, null, false);
            }
            catch (Exception)
            {
                // A failed call and a delete the server refuses both come back as false, so the
                // caller cannot tell them apart from the result alone.
                return false;
            }
        }

        public async Task<bool> DeleteGlobalVariable(int gvId, bool IsSuperAdminOrMaster = false, string groupIds = "")
        {
            // The variable id is a path segment. Like the other deletes, the result is the
            // server's bool, or false on any exception.
            string route = string.Format("api/GlobalVariables/DeleteGlobalVariable/{0}", gvId);
            try
            {
                SetHeaders("IsSuperAdminOrMaster", IsSuperAdminOrMaster.ToString() ?? "");
                SetHeaders("AdminGroupsForUser", groupIds);
                return await DeleteAsync<bool>(route, null, false);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<bool> DeleteGVFolder(int folderId, bool IsSuperAdminOrMaster = false, string groupIds = "")
        {
            // Deletes a folder by id in the path. The same header pair and false-on-failure rule
            // apply as for variables and attributes.
            string route = string.Format("api/GlobalVariables/Folder/{0}", folderId);
            try
            {
                SetHeaders("IsSuperAdminOrMaster", IsSuperAdminOrMaster.ToString() ?? "");
                SetHeaders("AdminGroupsForUser", groupIds);
                return await DeleteAsync<bool>(route, null, false);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<bool> EditGlobalVariable(int gvId, GlobalVariableDto variable, bool IsSuperAdminOrMaster = false, string groupIds = "")
        {
            // The id goes into the path and the whole DTO into the PUT body, so the two can
            // disagree if the caller passes mismatched values.
            string route = string.Format("api/GlobalVariables/EditVariable/{0}", gvId);
            try
            {
                SetHeaders("IsSuperAdminOrMaster", IsSuperAdminOrMaster.ToString() ?? "");
                SetHeaders("AdminGroupsForUser", groupIds);
                return await PutAsync<bool>(route, variable, false);
            }
            catch (Exception ex)
            {
                // Unlike the delete methods, this edit lets the exception reach the caller, who
                // must handle it.
                throw ex;
            }
        }

        public async Task<VariableAttributeDto> GetGVAttribute(int gvId, bool IsSuperAdminOrMaster = false, string groupIds = "")
        {
            // Fetches a single attribute. Note that password values are not decrypted here, unlike
            // in GetGVAttributes.
            string route = string.Format("api/GlobalVariables/GetAttribute/{0}", gvId);
            try
            {
                SetHeaders("IsSuperAdminOrMaster", IsSuperAdminOrMaster.ToString() ?? "");
                SetHeaders("AdminGroupsForUser", groupIds);
                return await GetAsync<VariableAttributeDto>(route, null, false);
            }
            catch (Exception)
            {
                // On failure this returns a new VariableAttributeDto with default members instead
                // of null, so callers always receive an object.
                return new VariableAttributeDto();
            }
        }

        public async Task<List<VariableAttributeDto>> GetGVAttributes(int gvId, bool IsSuperAdminOrMaster = false, string groupIds = "")
        {
            string route = string.Format("api/GlobalVariables/Attributes/{0}", gvId);
            try
            {
                SetHeaders("IsSuperAdminOrMaster", IsSuperAdminOrMaster.ToString() ?? "");
                SetHeaders("AdminGroupsForUser", groupIds);
                var res = await GetAsync<List<VariableAttributeDto>>(route, null, false);
                // Password-typed values arrive encrypted. Each one is replaced in place in the
                // same list object that is returned, and values of every other type are left
                // untouched.
                res.ForEach(x =>
                {
                    if (x.Type == RestApi.Infrastructure.Enums.GlobalVariableType.Password)
                    {
                        try
                        {
                            // The key comes from Globals.GetString(Globals.lsb). If decryption
                            // throws, the empty catch leaves that value exactly as received and
                            // the loop moves on to the next attribute.
                            x.Value = Decrypt.WithAES(x.Value, Globals.GetString(Globals.lsb));
                        }
                        catch { }
                    }
                });
                return res;
            }
            catch (Exception)
            {
                // This is also reached if GetAsync returns null, because res.ForEach then throws
                // NullReferenceException, so the caller receives an empty list.
                return new List<VariableAttributeDto>();
            }
        }

        public async Task<bool> AddGVFolder(GVFolderVM folder, bool IsSuperAdminOrMaster = false, string groupIds = "")
        {
            string route = "api/GlobalVariables/AddFolder";
            try
            {
                SetHeaders("IsSuperAdminOrMaster", IsSuperAdminOrMaster.ToString() ?? "");
                SetHeaders("AdminGroupsForUser", groupIds);
                // The folder view model is posted as the body. Like EditGlobalVariable, any
                // exception is passed on to the caller.
                return await PostAsync<bool>(route, folder, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<int> AddGlobalVariable(GlobalVariableDto variable, bool IsSuperAdminOrMaster = false, string groupIds = "")
        {
            string route = "api/GlobalVariables/AddVariable";
            try
            {
                SetHeaders("IsSuperAdminOrMaster", IsSuperAdminOrMaster.ToString() ?? "");
                SetHeaders("AdminGroupsForUser", groupIds);
                // The response is read as an int, not a bool as in the other add calls. Exceptions
                // propagate to the caller.
                return await PostAsync<int>(route, variable, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Failures return false here, unlike AddGVFolder and AddGlobalVariable, which let
        /// exceptions reach the caller.
        /// </summary>
        public async Task<bool> AddGVAttribute(GVAttributeDto attribute, bool IsSuperAdminOrMaster = false, string groupIds = "")
        {
            string route = "api/GlobalVariables/AddAttribute";
            try
            {
                SetHeaders("IsSuperAdminOrMaster", IsSuperAdminOrMaster.ToString() ?? "");
                SetHeaders("AdminGroupsForUser", groupIds);
                return await PostAsync<bool>(route, attribute, false);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<bool> EditGVFolder(int gvId, GVFolderVM folder, bool IsSuperAdminOrMaster = false, string groupIds = "")
        {
            // The id goes into the path and the folder model into the PUT body. Exceptions
            // propagate to the caller, as in the other folder and variable edits.
            string route = string.Format("api/GlobalVariables/EditFolder/{0}", gvId);
            try
            {
                SetHeaders("IsSuperAdminOrMaster", IsSuperAdminOrMaster.ToString() ?? "");
                SetHeaders("AdminGroupsForUser", groupIds);
                return await PutAsync<bool>(route, folder, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<List<int>> GetGVRights(int id)
        {
            // Sends neither headers nor an admin flag, only the id in the path. The result is a
            // list of ints, empty on failure.
            string route = string.Format("api/GlobalVariables/GetGVRights/{0}", id);
            try
            {
                return await GetAsync<List<int>>(route, null, false);
            }
            catch (Exception)
            {
                return new List<int>();
            }
        }

        public async Task<List<int>> GetGVFolderRights(int id, bool isSuperAdminOrMaster)
        {
            // The flag is query text here, while no group-id header is set.
            string route = string.Format("api/GlobalVariables/GetGVFolderRights/{0}?isSuperAdminOrMaster={1}", id, isSuperAdminOrMaster);
            try
            {
                return await GetAsync<List<int>>(route, null, false);
            }
            catch (Exception)
            {
                return new List<int>();
            }
        }

        /// <summary>
        /// Failures come back as false, unlike the folder and variable edits, which rethrow.
        /// </summary>
        public async Task<bool> EditGVAttribute(int gvId, GVAttributeDto attribute, bool IsSuperAdminOrMaster = false, string groupIds = "")
        {
            string route = string.Format("api/GlobalVariables/EditAttribute/{0}", gvId);
            try
            {
                SetHeaders("IsSuperAdminOrMaster", IsSuperAdminOrMaster.ToString() ?? "");
                SetHeaders("AdminGroupsForUser", groupIds);
                return await PutAsync<bool>(route, attribute, false);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<List<CVariableDto>> GetAllVariablesForGVFolderName(string folderName)
        {
            // folderName is appended to the path unchanged. For example, "Servers" gives
            // api/GlobalVariables/GetAllVariablesForGVFolderName/Servers.
            string route = "api/GlobalVariables/GetAllVariablesForGVFolderName/" + folderName;
            try
            {
                return await GetAsync<List<CVariableDto>>(route, null, false);
            }
            catch (Exception)
            {
                return new List<CVariableDto>();
            }
        }

        public async Task<List<CVariableDto>> GetAllVariablesForUser(List<int> assignedUserGroupsIDs)
        {
            string route = "api/GlobalVariables/GetAllVariablesForUser";
            try
            {
                // The group id list is posted as the body. No headers are set, so the body alone
                // identifies whose variables are wanted.
                return await PostAsync<List<CVariableDto>>(route, assignedUserGroupsIDs, false);
            }
            catch (Exception)
            {
                return new List<CVariableDto>();
            }
        }

        public async Task<CFolderDto> GetGVFolderByName(string folderName)
        {
            string route = "api/GlobalVariables/GetGVFolderByName";
            try
            {
                // The folder name is posted as the body.
                return await PostAsync<CFolderDto>(route, folderName, false);
            }
            catch (Exception)
            {
                // Returns null on failure rather than an empty DTO, so callers must check for null
                // before use.
                return null;
            }
        }

        public async Task<GlobalVariableDto> DuplicateGlobalVariableAsync(int gvId)
        {
            string route = "api/GlobalVariables/DuplicateGlobalVariable";
            try
            {
                // Posts the bare id as the body. Any failure returns null, so a null result means
                // no duplicate was obtained.
                return await PostAsync<GlobalVariableDto>(route, gvId, false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task<bool> CheckGVNameExists(GlobalVariableDto variable)
        {
            string route = "api/GlobalVariables/CheckGVNameExists";
            try
            {
                return await PostAsync<bool>(route, variable, false);
            }
            catch (Exception)
            {
                // A failure answers true, so a check that could not run reports the name as
                // already existing.
                return true;
            }
        }

        public async Task<bool> HasAssignedTimestampsAsync(int globalVariableId)
        {
            string route = "api/GlobalVariables/HasAssignedTimestamps/" + globalVariableId.ToString();
            try
            {
                // The id is appended to the path. Any failure reads as false, the same answer as
                // "no timestamps assigned".
                return await GetAsync<bool>(route, null, false);
            }
            catch (Exception)
            {
                return false;
            }
        }
        
        public async Task<bool> HasFolderAssignedTimestampsAsync(int folderId, bool isSuperAdminOrMaster = false, string groupIds = "")
        {
            // Same route shape as HasAssignedTimestampsAsync but for a folder, with both headers
            // set before the request. False on failure.
            string route = "api/GlobalVariables/HasFolderAssignedTimestamps/" + folderId.ToString();
            try
            {
                SetHeaders("AdminGroupsForUser", groupIds);
                SetHeaders("IsSuperAdminOrMaster", isSuperAdminOrMaster.ToString() ?? "");
                return await GetAsync<bool>(route, null, false);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<List<CFolderDto>> GetAllAsync(bool isSuperAdminOrMaster)
        {
            // The flag is in the query text.
            string route = string.Format("api/GlobalVariables/all?isSuperAdminOrMaster={0}", isSuperAdminOrMaster);
            try
            {
                return await GetAsync<List<CFolderDto>>(route, null, false);
            }
            catch (Exception)
            {
                // Returns null on failure, not an empty list as GetGVFolders does, so callers must
                // null-check.
                return null;
            }
        }

        public async Task<CFolderDto> GetFolderStructureAsync(string folderName)
        {
            // folderName is appended to the path unchanged. Null on failure.
            string route = "api/GlobalVariables/GetFolderStructure/" + folderName;
            try
            {
                return await GetAsync<CFolderDto>(route, null, false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Tuple element names exist only at compile time, so the body carries the folder list and
        /// the path list by position alone.
        /// </summary>
        public async Task<bool> ImportStructureAsync((List<CFolderDto> structure, List<string> path) structure, bool isSuperAdminOrMaster = false, string groupIds = "")
        {
            string route = "api/GlobalVariables/ImportStructure";
            try
            {
                SetHeaders("AdminGroupsForUser", groupIds);
                SetHeaders("IsSuperAdminOrMaster", isSuperAdminOrMaster.ToString() ?? "");
                return await PostAsync<bool>(route, structure, false);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<bool> ImportAsync((CFolderDto structure, List<string> path) structure, int folder, bool isSuperAdminOrMaster = false, string groupIds = "")
        {
            // The target folder id becomes the last path segment, while the body is a tuple of one
            // folder tree and its path.
            string route = "api/GlobalVariables/Import/" + folder.ToString();
            try
            {
                SetHeaders("AdminGroupsForUser", groupIds);
                SetHeaders("IsSuperAdminOrMaster", isSuperAdminOrMaster.ToString() ?? "");
                return await PostAsync<bool>(route, structure, false);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<List<CFolderDto>> DeserializeOldGVS(byte[] gvContent)
        {
            string route = "api/GlobalVariables/DeserializeOldGVS";
            try
            {
                // The raw byte array is posted unchanged and the server returns the parsed
                // folders. An empty list comes back on failure.
                return await PostAsync<List<CFolderDto>>(route, gvContent, false);
            }
            catch (Exception)
            {
                return new List<CFolderDto>();
            }
        }

        public async Task<List<string>> GetTimestampsForGlobalVariable(int globalVariableId)
        {
            // The variable id becomes a path segment. An empty list comes back on failure.
            string route = string.Format("api/GlobalVariables/GetTimestampsForGlobalVariable/{0}", globalVariableId);
            try
            {
                return await GetAsync<List<string>>(route, null, false);
            }
            catch (Exception)
            {
                return new List<string>();
            }
        }

        public async Task<List<KeyValuePair<int, string>>> HasListAssignedTimestampsAsync(int globalVariableId, int attributeId = (-1), bool isSuperAdminOrMaster = false, string groupIds = "")
        {
            // Both ids are path segments. With the default attributeId of -1 and globalVariableId
            // 5, the route is api/GlobalVariables/HasListAssignedTimestamps/5/-1.
            string route = string.Format("api/GlobalVariables/HasListAssignedTimestamps/{0}/{1}", globalVariableId, attributeId);
            try
            {
                SetHeaders("AdminGroupsForUser", groupIds);
                SetHeaders("IsSuperAdminOrMaster", isSuperAdminOrMaster.ToString() ?? "");
                // Pairs of an int and a string come back from the server. An empty list on
                // failure.
                return await GetAsync<List<KeyValuePair<int, string>>>(route, null, false);
            }
            catch (Exception)
            {
                return new List<KeyValuePair<int, string>>();
            }
        }

        public async Task<bool> SaveGlobalVariableRights(int gvId, List<int> gvRights)
        {
            string route = "api/GlobalVariables/SaveGlobalVariableRights";
            try
            {
                // The tuple's names do not travel with it, so only position separates the id from
                // the rights list in the body.
                var result = await PostAsync<bool>(route, (gvId, gvRights), false);
                return result;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<bool> SaveFolderGlobalVariableRights(int gvId, List<int> gvRights)
        {
            string route = "api/GlobalVariables/SaveFolderGlobalVariableRights";
            try
            {
                // Same body shape and false-on-failure rule as SaveGlobalVariableRights; only the
                // route differs.
                var result = await PostAsync<bool>(route, (gvId, gvRights), false);
                return result;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<bool> ComputeGlobalVariable(string name, int gvId)
        {
            string route = "api/GlobalVariables/ComputeGlobalVariable";
            try
            {
                // The id becomes the pair's key and the name its value, the reverse of the
                // parameter order.
                var result = await PostAsync<bool>(route, new KeyValuePair<int, string>(gvId, name), false);
                return result;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// AD user GVs may be stored per domain, so username and domain are both passed
        /// </summary>
        public async Task<List<CVariableDto>> GetAllVariablesForUserAndDomain(string username, string domain)
        {
            string route = "api/GlobalVariables/GetAllVariablesForUserAndDomain";
            try
            {
                // username is the pair's key and domain its value. Null comes back on failure,
                // unlike GetAllVariablesForUser, which returns an empty list.
                var result = await PostAsync<List<CVariableDto>>(route, new KeyValuePair<string, string>(username, domain), false);
                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task<bool> CheckGVAttributeSameType(string gvName, string gvAttribute, string type)
        {
            string route = "api/GlobalVariables/CheckGVAttributeSameType";
            try
            {
                // The three strings go as one tuple in the order name, attribute, type. The bare
                // catch returns false, so a failure looks the same as "types differ".
                var gvAttributeInfo = (gvName, gvAttribute, type);
                var result = await PostAsync<bool>(route, gvAttributeInfo, false);
                return result;
            }
            catch
            {
                return false;
            }
        }

        public async Task<bool> CheckGVSameType(string gvName, string gvAttribute)
        {
            string route = "api/GlobalVariables/CheckGVSameType";
            try
            {
                // Same as CheckGVAttributeSameType without the type: a two-string tuple posted by
                // position, and false on any failure.
                var gvInfo = (gvName, gvAttribute);
                var result = await PostAsync<bool>(route, gvInfo, false);
                return result;
            }
            catch
            {
                return false;
            }
        }
    }
}
