/*
 * Acts as the web tier's client for a remote REST API, covering users, groups, AD domains, access
 * rights, languages and custom users, with almost every route under api/user or api/User. Each
 * method builds a route, passes any query or path values through Encode, and calls the inherited
 * GetAsync, PostAsync or DeleteAsync. Failure handling differs from method to method. Some let
 * exceptions reach the caller, and others catch them and return a fallback such as -1, 0, false,
 * null, an empty list or a new DTO. A few lookups also write their result into the session through
 * ISessionService, so calling them changes per-user state.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.UserLanguageDtos;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Services
{
    /// <summary>
    /// Implements IUserService on top of HttpClientService, which supplies the HTTP verbs used
    /// below. No method here keeps state between calls except through the session service.
    /// </summary>
    public class UserService : HttpClientService, IUserService
    {
        /// <summary>
        /// Session store written by the group-child-id and admin lookups under the keys
        /// "GroupChildId" and "isAdmin".
        /// </summary>
        private readonly ISessionService _sessionService;

        /// <summary>
        /// The base class receives app settings read from the current HttpContext. An HTTP request
        /// must therefore be active when this service is constructed, because a null HttpContext is
        /// dereferenced here.
        /// </summary>
        public UserService(HttpClient httpClient, ISessionService sessionService, IHttpContextAccessor contextAccessor) : base(httpClient, contextAccessor.HttpContext.GetAppSettings())
        {
            _sessionService = sessionService;
        }

        /// <summary>
        /// Makes a value safe to put in a query string or path segment, and turns null into an
        /// empty string so interpolation never fails. For example, "a&amp;b c" becomes "a%26b%20c",
        /// so the ampersand cannot start a new query parameter.
        /// </summary>
        private static string Encode(string value)
        {
            return value == null ? string.Empty : Uri.EscapeDataString(value);
        }

        public async Task<List<GroupContainerDto>> GetAdminGroups()
        {
            string route = $"api/user/GetAdminGroups";
            // No try/catch here, so transport or deserialization errors reach the caller.
            var response = await GetAsync<List<GroupContainerDto>>(route);
            return response;
        }

        public async Task<List<GroupChildDto>> GetAllChildrenInGroup(int containerId)
        {
            string route = $"api/user/GetAllChildrenInGroup?groupContainerId={containerId}";
            try
            {
                // containerId is passed to GetAsync as an extra argument on top of the route that
                // already carries it; what the base class does with it is its own concern. Any
                // failure yields an empty list instead of an exception.
                var groupChilds = await GetAsync<List<GroupChildDto>>(route, containerId);
                return groupChilds;
            }
            catch
            {
                return new List<GroupChildDto>();
            }
        }

        public async Task<List<(string username, string name)>> GetMasterUsers()
        {
            string route = $"api/user/GetMasterUsers";
            try
            {
                // The response is read directly into a list of named tuples. An empty list is the
                // fallback on failure.
                var masters = await GetAsync<List<(string username, string name)>>(route);
                return masters;
            }
            catch
            {
                return new List<(string username, string name)>();
            }
        }

        public async Task<int> GetGroupChildIdAsync(string userName, string domain)
        {
            var bodyCredentials = new { userName, domain };
            // Both values are escaped, and a null domain becomes "domain=" with an empty value.
            string route = $"api/user/GetGroupChildId?userName={Encode(userName)}&domain={Encode(domain)}";
            try
            {
                var response = await GetAsync<int>(route);
                // The id is cached as a string only after a successful call. On failure -1 is
                // returned and any earlier "GroupChildId" in the session stays as it was.
                _sessionService.SetValueForKey<string>("GroupChildId", response.ToString());
                return response;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public async Task<List<GroupContainerDto>> GetAllGroups()
        {
            string route = $"api/user/GetAllGroups";
            var groupUserBase = await GetAsync<List<GroupContainerDto>>(route);
            return groupUserBase;
        }

        public async Task<List<GroupContainerDto>> GetAllFlatGroups()
        {
            string route = $"api/user/GetAllFlatGroups";
            var groupUserBase = await GetAsync<List<GroupContainerDto>>(route);
            return groupUserBase;
        }

        public async Task<bool> UserIsSuperAdmin(string samAccount, string domain)
        {
            // Parents are included so that groups the user belongs to indirectly also count. This
            // call has no catch, so its failures propagate out of this method.
            var userGroups = await GetGroupsForUser(samAccount, true, domain);
            var adminGroupsForUser = new List<GroupContainerDto>();
            // Keeps only groups whose GroupType is AdminGroup and discards the rest.
            foreach (GroupContainerDto a in userGroups)
            {
                if (a.GroupType == GroupTypeEnum.AdminGroup)
                {
                    adminGroupsForUser.Add(a);
                }
            }

            // True only when an admin-type group with Id exactly 1 is present. Groups {Id 1
            // AdminGroup, Id 5} give true, while Id 1 with a different GroupType was filtered out
            // above and gives false.
            return adminGroupsForUser.Any(x => x.Id == 1);
        }

        public async Task<bool> IsUserAdminInGroupAsync(string userName)
        {
            var bodyCredentials = new { userName };
            string route = $"api/user/IsUserAdminInGroup?userName={Encode(userName)}";
            try
            {
                var response = await GetAsync<bool>(route);
                // The session flag "isAdmin" is updated only on success. A failed call returns
                // false but leaves any previous flag in the session untouched.
                _sessionService.SetValueForKey<bool>("isAdmin", response);
                return response;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<bool> IsUserSuperAdmin(string samAccount, string domain)
        {
            string route =
                $"api/user/IsUserSuperAdmin?samAccount={Encode(samAccount)}&domain={Encode(domain)}";
            try
            {
                // This decides super-admin status on the server, unlike UserIsSuperAdmin, which
                // works it out locally from the group list. Any failure is reported as false.
                var response = await GetAsync<bool>(route);
                return response;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<int> CreateGroup(GroupContainerDto root)
        {
            string route = "api/user/CreateGroup";
            // Returns the server's int. Errors are not caught.
            var response = await PostAsync<int>(route, root);
            return response;
        }

        public async Task<List<GroupContainerDto>> GetGroupsForUser(string samAccount, bool includeParents, string domain)
        {
            // The bool is interpolated as "True" or "False". No catch, so failures reach callers
            // such as UserIsSuperAdmin.
            string route = $"api/user/GetGroupsForUser?samAccount={Encode(samAccount)}&includeParents={includeParents}&domain={Encode(domain)}";
            var response = await GetAsync<List<GroupContainerDto>>(route);
            return response;
        }

        public async Task<bool> CheckIfLastSuperAdmin()
        {
            string route = $"api/user/CheckIfLastSuperAdmin";
            // This method, and the next three, have no exception handling, so failures propagate.
            var response = await GetAsync<bool>(route);
            return response;
        }

        public async Task<bool> DeleteUserGroupMapping(int groupId, int childId)
        {
            string route = $"api/user/DeleteUserGroupMapping?groupId={groupId}&childId={childId}";
            var response = await DeleteAsync<bool>(route);
            return response;
        }

        public async Task<GroupChildDto> GetUserForSamAccount(string account, string domain)
        {
            string route = $"api/user/GetUserForSamAccountAsync?account={Encode(account)}&domain={Encode(domain)}";
            var response = await GetAsync<GroupChildDto>(route);
            return response;
        }

        public async Task<Dictionary<string, int>> GetAgentsForGroup(int groupId)
        {
            string route = $"api/user/GetAgentsForGroup?groupId={groupId}";
            var response = await GetAsync<Dictionary<string, int>>(route);
            return response;
        }

        public async Task<bool> EditExecutionGroupsForSecurityGroup(ExecutionGroupSecurityVM executionGroupSecurity)
        {
            string route = $"api/user/EditExecutionGroupsForSecurityGroup";
            // Same view model and verb as EditExecutionGroupForSecurityGroup below; only the
            // plural route differs.
            var response = await PostAsync<bool>(route, executionGroupSecurity);
            return response;
        }

        public async Task<bool> EditExecutionGroupForSecurityGroup(ExecutionGroupSecurityVM executionGroupSecurity)
        {
            string route = $"api/user/EditExecutionGroupForSecurityGroup";
            var response = await PostAsync<bool>(route, executionGroupSecurity);
            return response;
        }

        public async Task<List<KeyValuePair<int, string>>> GetRuntimeGroupsAssignedToGroup(int securityGroupId)
        {
            string route = $"api/user/GetRuntimeGroupsAssignedToGroup?securityGroupId={securityGroupId}";
            // Starts as an empty list so a failed call still returns a usable value. A successful
            // call that yields null replaces it with null.
            List<KeyValuePair<int, string>> response = new List<KeyValuePair<int, string>>();
            try
            {
                response = await GetAsync<List<KeyValuePair<int, string>>>(route);
            }
            catch (Exception e)
            {
                // Failures are written to the console and swallowed, so callers see only the empty
                // fallback.
                Console.WriteLine(e.Message);
            }

            return response;
        }

        public async Task<List<CustomDirectoryEntryDto>> GetDirectoryEntries(DirectoryEntryVM entry)
        {
            string route = $"api/user/GetDirectoryEntries";
            List<CustomDirectoryEntryDto> response = new List<CustomDirectoryEntryDto>();
            try
            {
                // Search criteria go in the POST body. Errors leave the empty list in place.
                response = await PostAsync<List<CustomDirectoryEntryDto>>(route, entry);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return response;
        }

        public async Task<List<AdDomainDto>> GetADDomains(bool showLocal = false)
        {
            // showLocal becomes a path segment ("False" by default, "True" when set), not a query
            // parameter.
            string route = $"api/user/GetADDomains/{showLocal}";
            List<AdDomainDto> response = new List<AdDomainDto>();
            try
            {
                response = await GetAsync<List<AdDomainDto>>(route);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return response;
        }

        public async Task<AdDomainDto> GetLDAPValue(string domain)
        {
            string route = $"api/user/GetLDAPValue?domain={Encode(domain)}";
            // A new, empty AdDomainDto is the fallback when the lookup throws.
            AdDomainDto response = new AdDomainDto();
            try
            {
                response = await GetAsync<AdDomainDto>(route);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return response;
        }

        public async Task<bool> CreateUsersToGroup(UserToGroupVM userToGroup)
        {
            string route = $"api/user/CreateUsersToGroup";
            try
            {
                // A false result means either that the server answered false or that the call
                // failed; callers cannot tell which.
                var response = await PostAsync<bool>(route, userToGroup);
                return response;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return false;
        }

        public async Task<bool> IsUserInGroup(UserInGroupVM userInGroup)
        {
            string route = $"api/user/IsUserInGroup";
            try
            {
                var response = await PostAsync<bool>(route, userInGroup);
                return response;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return false;
        }

        public async Task<bool> IsExternalUserInGroup(string externalId)
        {
            string route = $"api/user/IsExternalUserInGroup";
            try
            {
                // The raw externalId string is the POST body. The two-argument overload further
                // down also puts an identifier in the route.
                var response = await PostAsync<bool>(route, externalId);
                return response;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return false;
        }

        public async Task<List<string>> GetADSites(string name, string username, string password)
        {
            // All three values, including the password, are escaped into the query string one by
            // one. An empty list is the fallback.
            string route = $"api/user/GetADSites?name={Encode(name)}&username={Encode(username)}&password={Encode(password)}";
            List<string> response = new List<string>();
            try
            {
                response = await GetAsync<List<string>>(route);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return response;
        }

        public async Task<bool> AdDomain(AdDomainDto domain)
        {
            string route = $"api/user/AdDomain";
            try
            {
                // Returns false when the call throws, and the server's own bool otherwise.
                var response = await PostAsync<bool>(route, domain);
                return response;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return false;
        }

        public async Task<int> AdDomainNew(AdDomainDto domain)
        {
            string route = $"api/user/AdDomainNew";
            try
            {
                // The fallback here is 0, not the -1 used by the group-child and edit methods, so
                // callers must check for 0.
                var response = await PostAsync<int>(route, domain);
                return response;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return 0;
        }

        public async Task<bool> DeleteDomain(int id)
        {
            // The id is sent as a path segment of a DELETE request. Failures give false.
            string route = $"api/user/DeleteDomain/{id}";
            try
            {
                var response = await DeleteAsync<bool>(route);
                return response;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return false;
        }

        public async Task<bool> EditDomain(AdDomainDto domain)
        {
            string route = $"api/user/EditDomain";
            try
            {
                // Same body type as AdDomain and AdDomainNew, but sent to the edit route.
                var response = await PostAsync<bool>(route, domain);
                return response;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return false;
        }

        public async Task<bool> TestLDAPConnection(LdapConnectionVM connection)
        {
            string route = $"api/user/TestLDAPConnection";
            try
            {
                // A false result means either the server reported the connection failing or the
                // request itself failed.
                var response = await PostAsync<bool>(route, connection);
                return response;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return false;
        }

        public async Task<(List<GroupChildDto> userAndGroupsSelected, List<GroupContainerDto> groups)> GetRightsForTimestamp(int timestampId)
        {
            (List<GroupChildDto> userAndGroupsSelected, List<GroupContainerDto> groups) userGroups = (new List<GroupChildDto>(),
                new List<GroupContainerDto>());
            // The tuple above starts as two empty lists so that callers always get non-null lists
            // when the request fails.
            string route = $"api/User/GetRightsForTimestamp/{timestampId}";
            try
            {
                // The response is read into an unnamed tuple. Its items line up with the named
                // return elements by position: users-and-groups first, groups second.
                userGroups = await GetAsync<(List<GroupChildDto>, List<GroupContainerDto>)>(route);
            }
            catch
            {
                // ignored
            }

            return userGroups;
        }

        public async Task<(List<GroupChildDto> userAndGroupsSelected, List<GroupContainerDto> groups)> GetRightsForInfoElement(int infoId)
        {
            (List<GroupChildDto> userAndGroupsSelected, List<GroupContainerDto> groups) userGroups = (new List<GroupChildDto>(),
                new List<GroupContainerDto>());
            string route = $"api/User/GetRightsForInfoElement/{infoId}";
            try
            {
                // Same pattern as GetRightsForTimestamp, keyed by info element id in the path.
                userGroups = await GetAsync<(List<GroupChildDto>, List<GroupContainerDto>)>(route);
            }
            catch
            {
                // ignored
            }

            return userGroups;
        }

        public async Task<bool> SaveWorkflowUserRights(int timestampId, List<(int id, bool isUser)> userAndGroupIds)
        {
            // The id list is sent as the POST body as given, with the timestamp id in the route.
            // Failures give false.
            string route = $"api/User/SaveWorkflowUserRights/{timestampId}";
            try
            {
                var response = await PostAsync<bool>(route, userAndGroupIds);
                return response;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<bool> SaveInfoElementUserRights(int infoId, List<(int id, bool isUser)> userAndGroupIds)
        {
            // Mirrors SaveWorkflowUserRights but targets info elements.
            string route = $"api/User/SaveInfoElementUserRights/{infoId}";
            try
            {
                var response = await PostAsync<bool>(route, userAndGroupIds);
                return response;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<int> EditGroup(GroupContainerEditVM groupVM)
        {
            try
            {
                var route = $"api/user/EditGroup";
                // Returns the server's int, or -1 when anything in the try, route building
                // included, throws.
                var response = await PostAsync<int>(route, groupVM);
                return response;
            }
            catch
            {
                return -1;
            }
        }

        public async Task<GroupContainerDto> GetGroupById(int id)
        {
            string route = $"api/User/GetGroupById/{id}";
            try
            {
                // Passes null and true as extra arguments to the base GetAsync, unlike most calls
                // here. On failure a new GroupContainerDto with default values is returned instead
                // of null.
                var response = await GetAsync<GroupContainerDto>(route, null, true);
                return response;
            }
            catch (Exception)
            {
                return new GroupContainerDto();
            }
        }

        public async Task<bool> DeleteGroupById(int id)
        {
            string route = $"api/User/DeleteGroupById/{id}";
            try
            {
                // DELETE with the id in the path. Any exception becomes false.
                var response = await DeleteAsync<bool>(route);
                return response;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<CustomDirectoryEntryDto> LoadDirectoryEntryProperties(CustomDirectoryEntryDto entry)
        {
            string route = $"api/User/LoadDirectoryEntryProperties";
            try
            {
                // The entry is posted and the server's version returned. On failure a fresh, empty
                // CustomDirectoryEntryDto is returned rather than the input.
                var response = await PostAsync<CustomDirectoryEntryDto>(route, entry);
                return response;
            }
            catch (Exception)
            {
                return new CustomDirectoryEntryDto();
            }
        }

        public async Task<List<CustomDirectoryEntryDto>> GetDirectoryEntriesByEntry(ADEntrySearchVM search)
        {
            string route = $"api/User/GetDirectoryEntriesByEntry";
            try
            {
                // An empty list is the fallback for any failure.
                var response = await PostAsync<List<CustomDirectoryEntryDto>>(route, search);
                return response;
            }
            catch (Exception)
            {
                return new List<CustomDirectoryEntryDto>();
            }
        }

        public async Task<List<GroupChildDto>> GetAllChildrenAsync()
        {
            string route = $"api/User/GetAllChildren";
            try
            {
                // An empty list is returned on failure, so callers cannot tell "no children" apart
                // from an error.
                var response = await GetAsync<List<GroupChildDto>>(route);
                return response;
            }
            catch (Exception)
            {
                return new List<GroupChildDto>();
            }
        }

        public async Task<bool?> CheckGroupNameExists(string groupName, int? groupId)
        {
            try
            {
                // A null groupId interpolates as nothing, giving "groupId=" with an empty value; a
                // value of 7 gives "groupId=7".
                var route = $"api/user/CheckGroupNameExists?groupname={Encode(groupName)}&groupId={groupId}";
                var response = await GetAsync<bool>(route);
                // Three outcomes: true or false from the server, and null (from the catch) when
                // the call fails.
                return response;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task<bool?> CheckIfHasChildren(string groupName)
        {
            try
            {
                // The group name is escaped into the path, so "A/B" becomes "A%2FB" and cannot add
                // an extra path segment. Null means the call failed.
                var route = $"api/user/CheckIfHasChildrenAsync/{Encode(groupName)}";
                var response = await GetAsync<bool>(route);
                return response;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task<int> GetExternalGroupChildIdAsync(string id)
        {
            string route = $"api/user/GetExternalGroupChildId?id={Encode(id)}";
            try
            {
                var response = await GetAsync<int>(route);
                // Writes the same "GroupChildId" key as GetGroupChildIdAsync, so whichever lookup
                // succeeds last decides the session value.
                _sessionService.SetValueForKey<string>("GroupChildId", response.ToString());
                return response;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public async Task<bool> IsExternalUserAdminInGroupAsync(string id, string accessToken)
        {
            string route = $"api/user/IsExternalUserAdminInGroup?id={Encode(id)}&accessToken={Encode(accessToken)}";
            try
            {
                var response = await GetAsync<bool>(route);
                // Shares the "isAdmin" session key with IsUserAdminInGroupAsync. A failure returns
                // false without changing it.
                _sessionService.SetValueForKey<bool>("isAdmin", response);
                return response;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<List<GroupContainerDto>> GetGroupsForExternalUser(string id, string accesstoken)
        {
            string route = $"api/user/GetGroupsForExternalUser?id={Encode(id)}&accessToken={Encode(accesstoken)}";
            try
            {
                var response = await GetAsync<List<GroupContainerDto>>(route);
                return response;
            }
            catch (Exception)
            {
                // Unlike most list methods here, failure returns null instead of an empty list, so
                // callers must check for null.
                return null;
            }
        }

        public async Task<AdDomainDto> GetDomainAsync(int domainId)
        {
            string route = $"api/user/GetDomain/{domainId}";
            // A new AdDomainDto is the fallback. A null response from a successful call is still
            // returned as null.
            AdDomainDto response = new AdDomainDto();
            try
            {
                response = await GetAsync<AdDomainDto>(route);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return response;
        }

        public async Task<bool> IsExternalUserInGroup(string externalId, string identifier)
        {
            // identifier is escaped into the path and externalId sent as the body. This is an
            // overload of the single-argument version above.
            string route = $"api/user/IsExternalUserInGroup/{Encode(identifier)}";
            try
            {
                var response = await PostAsync<bool>(route, externalId);
                return response;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return false;
        }

        public async Task<LanguageDto> GetUserLanguage(UserLanguageDto model)
        {
            string route = $"api/user/GetUserLanguage";
            try
            {
                // Null on failure.
                var response = await PostAsync<LanguageDto>(route, model);
                return response;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task<bool> SetUserLanguage(UserLanguageDto model)
        {
            var route = "api/user/SetUserLanguage";
            try
            {
                // Posts the language model. false covers both a refusal and a failed call.
                var response = await PostAsync<bool>(route, model);
                return response;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<List<LanguageDto>> GetAllLanguages()
        {
            string route = $"api/user/GetAllLanguages";
            try
            {
                // An empty list when the call fails.
                var response = await GetAsync<List<LanguageDto>>(route);
                return response;
            }
            catch (Exception)
            {
                return new List<LanguageDto>();
            }
        }

        public async Task<bool> SetDefaultTenantLanguage(UserLanguageDto model)
        {
            var route = "api/user/SetDefaultTenantLanguage";
            try
            {
                // Same body type as SetUserLanguage, different route.
                var response = await PostAsync<bool>(route, model);
                return response;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<int> AddCustomUser((int, GroupChildDto, CustomUser) data)
        {
            var route = "api/user/AddCustomUser";
            try
            {
                // The whole three-part tuple is posted as the body. -1 signals failure.
                var response = await PostAsync<int>(route, data);
                return response;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public async Task<CustomUser> GetCustomUserById(int idCustomUser)
        {
            string route = $"api/user/GetCustomUserById";
            try
            {
                // The bare int id is the POST body, not part of the route. A new CustomUser is the
                // fallback.
                var response = await PostAsync<CustomUser>(route, idCustomUser);
                return response;
            }
            catch (Exception)
            {
                return new CustomUser();
            }
        }

        public async Task<bool> RemoveCustomUser(int idCustomUser)
        {
            string route = $"api/user/RemoveCustomUser";
            try
            {
                // The id is again sent as the POST body. Failures give false.
                var response = await PostAsync<bool>(route, idCustomUser);
                return response;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<bool> EditCustomUser(CustomUser userToEdit, GroupChildDto child)
        {
            string route = $"api/user/EditCustomUser";
            try
            {
                // The two arguments are combined into one tuple and posted as a single body.
                var response = await PostAsync<bool>(route, (userToEdit, child));
                return response;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<bool> ToggleUser((bool, int) data)
        {
            string route = $"api/user/ToggleUser";
            try
            {
                // The (bool, int) tuple is posted unchanged. Failure gives false.
                var response = await PostAsync<bool>(route, data);
                return response;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<CustomUser> GetCustomUserForGChildId(int idGChild)
        {
            string route = $"api/user/GetCustomUserForGChildId";
            try
            {
                // Same fallback as GetCustomUserById: a new, empty CustomUser.
                var response = await PostAsync<CustomUser>(route, idGChild);
                return response;
            }
            catch (Exception)
            {
                return new CustomUser();
            }
        }
        public async Task<bool> ChangePassword((string newPassword, string activationGuid) data)
        {
            string route = $"api/user/ChangePassword";
            try
            {
                // The two-string tuple is the body. Any exception yields false.
                var response = await PostAsync<bool>(route, data);
                return response;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<Tuple<GroupChild, CustomUser>> FindCustomUser(string logonName)
        {
            string route = $"api/user/FindCustomUser";
            try
            {
                // Returns the server's pair, or null when the call throws.
                var response = await PostAsync<Tuple<GroupChild, CustomUser>>(route, logonName);
                return response;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task<List<string>> GetADGroupsByUsername(string userName, string domain)
        {
            var bodyCredentials = new { userName, domain };
            // Both values are escaped into the query. Failure returns null, not an empty list.
            string route = $"api/user/GetADGroupsByUsername?userName={Encode(userName)}&domain={Encode(domain)}";
            try
            {
                var response = await GetAsync<List<string>>(route);
                return response;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
