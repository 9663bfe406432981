/*
 * Queries users, groups and rights through HttpClientService, one request per method. Every thrown
 * error is replaced by a neutral value: false, an empty list, an empty DTO or -1. Only
 * UserIsSuperAdminOrMaster combines calls, running the master-tenant check first and the
 * super-admin check only when that check is false. Account, domain and id values are concatenated
 * into routes as given, either as path segments or as query parameters. Identity values that need
 * structure are sent in the body instead.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Designer.Classes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System;
using System.Collections.Generic;
using System.Security;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Designer.Services
{
    public class UsersService
    {
        internal async Task<GroupContainerDto> GetGroupById(int id)
        {
            // On failure a new empty GroupContainerDto is returned, so callers do not get null
            // from a thrown error.
            string route = "api/User/GetGroupById/" + id;
            try
            {
                return await HttpClientService.GetAsync<GroupContainerDto>(route);
            }
            catch
            {
                return new GroupContainerDto();
            }
        }

        /// <summary>
        /// FolderManager method
        /// </summary>
        internal async Task<bool> IsUserInGroup(string userName, string groupName, string domain, bool firstCall, string grpDomain)
        {
            string route = "api/User/IsUserInGroup";
            try
            {
                // The UserInGroupVM constructor takes its arguments in a different order from this
                // method: user, domain, group, group domain, then the flag.
                return await HttpClientService.PostAsync<bool>(route, new UserInGroupVM(userName, domain, groupName, grpDomain, firstCall));
            }
            catch
            {
                return false;
            }
        }

        public async Task<bool> IsUserSuperAdmin(string samAccount, string domain)
        {
            // Query values are inserted as given; for example, samAccount a and domain CORP give
            // ?samAccount=a&domain=CORP.
            string route = $"api/user/IsUserSuperAdmin?samAccount={samAccount}&domain={domain}";
            try
            {
                return await HttpClientService.GetAsync<bool>(route);
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        internal async Task<IEnumerable<GroupContainerDto>> GetGroupsForUser(string samAccount, string domain, bool showParents)
        {
            var route = "api/Tasks/GetGroupsForUser";
            try
            {
                // The tuple fields are Item1 = samAccount, Item2 = showParents and Item3 = domain.
                // The route belongs to the Tasks controller, not User.
                return await HttpClientService.PostAsync<List<GroupContainerDto>>(route, new Tuple<string, bool, string>(samAccount, showParents, domain));
            }
            catch (Exception)
            {
                return new List<GroupContainerDto>();
            }

        }

        internal async Task<AdDomainDto> GetLDAPValue(string domain)
        {
            string route = "api/User/GetLDAPValue/" + domain;
            try
            {
                return await HttpClientService.GetAsync<AdDomainDto>(route);
            }
            catch
            {
                return new AdDomainDto();
            }
        }

        internal async Task<int> GetGroupChildId(string userName, string domain)
        {
            // A failed call returns -1. A reply with an unhandled status gives 0, the default that
            // HttpClientService returns.
            string route = "api/User/GetGroupChildId?userName=" + userName + "&domain=" + domain;
            try
            {
                return await HttpClientService.GetAsync<int>(route);
            }
            catch
            {
                return -1;
            }
        }

        internal async Task<bool> UserIsSuperAdminOrMaster(string samAccount, string domain)
        {
            // Any false from the master check, including one caused by a failed call, leads to the
            // super-admin query. A true skips that query.
            bool isMasterTenant = await this.IsUserMasterTenant(samAccount, domain);
            if (isMasterTenant)
            {
                return true;
            }
            else
            {
                return await this.IsUserSuperAdmin(samAccount, domain);
            }
        }


        internal async Task<bool> IsUserMasterTenant(string samAccount, string domain)
        {
            // Both values become path segments, e.g. api/User/IsUserMasterTenant/a/CORP.
            string route = "api/User/IsUserMasterTenant/" + samAccount + "/" + domain;
            try
            {
                return await HttpClientService.GetAsync<bool>(route);
            }
            catch
            {
                return false;
            }
        }

        internal async Task<List<GroupContainerDto>> GetAllGroupsWithoutLocal()
        {
            string route = "api/User/GetAllGroupsWithoutLocal";
            try
            {
                return await HttpClientService.GetAsync<List<GroupContainerDto>>(route);
            }
            catch
            {
                return new List<GroupContainerDto>();
            }
        }

        /// <summary>
        /// Get all groups that are NOT TYPE "Member", i.e. Array contains Administrator, MasterAdministrator and SuperAdministrator groups
        /// </summary>
        internal async Task<List<GroupContainerDto>> GetAdminTypeGroups()
        {
            string route = "api/User/GetAdminGroups";
            try
            {
                return await HttpClientService.GetAsync<List<GroupContainerDto>>(route);
            }
            catch
            {
                return new List<GroupContainerDto>();
            }
        }

        internal async Task<List<GroupContainerDto>> GetAllGroups()
        {
            string route = "api/User/GetAllGroups";
            try
            {
                return await HttpClientService.GetAsync<List<GroupContainerDto>>(route);
            }
            catch
            {
                return new List<GroupContainerDto>();
            }
        }
        internal async Task<List<GroupChildDto>> GetAllChildrenInGroup(int containerId)
        {
            // The container id goes in the groupContainerId query parameter.
            string route = "api/User/GetAllChildrenInGroup?groupContainerId=" + containerId;
            try
            {
                return await HttpClientService.GetAsync<List<GroupChildDto>>(route);
            }
            catch
            {
                return new List<GroupChildDto>();
            }
        }

        internal async Task<bool> UserHasRightsOnTenants(string username, string domain)
        {
            string route = "api/User/UserHasRightsOnTenants";
            try
            {
                // The credentials go in the body as a UserVM, not in the URL.
                return await HttpClientService.PostAsync<bool>(route, new UserVM { Username = username, Domain = domain });
            }
            catch
            {
                return false;
            }
        }

        internal async Task<bool> IsUserAdminInGroup(string userName)
        {
            // Only the user name is sent; no domain goes with it.
            string route = "api/User/IsUserAdminInGroup?userName=" + userName;
            try
            {
                return await HttpClientService.GetAsync<bool>(route);
            }
            catch
            {
                return false;
            }
        }
    }
}
