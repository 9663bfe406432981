/*
 * Calls the permission and license endpoints. Each method sends one request through
 * HttpClientService and turns any thrown error into a fallback value. The fallbacks are empty
 * lists, an empty LicenseInfo or false, except for the display-name lookup, which returns null, so
 * its callers must check for null. An unhandled status from HttpClientService can also yield null
 * for the list methods.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Licenses;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Designer.Services
{
    public class PermissionsService
    {
        private readonly UsersService _usersService;
        public PermissionsService(UsersService usersService)
        {
            this._usersService = usersService;
        }

        internal async Task<List<PermissionDto>> GetPermisssions()
        {
            string route = "api/Permissions/GetPermissions";
            try
            {
                // POST with no body; the reply is the complete permission list.
                return await HttpClientService.PostAsync<List<PermissionDto>>(route);
            }
            catch (Exception ex)
            {
                return new List<PermissionDto>();
            }
        }

        internal async Task<List<int>> GetMappedCategoriesForPermission(int id)
        {
            string route = "api/Permissions/GetMappedCategoriesForPermission";
            try
            {
                // The bare id is the entire JSON body.
                return await HttpClientService.PostAsync<List<int>>(route, id);
            }
            catch (Exception ex)
            {
                return new List<int>();
            }
        }

        internal async Task<List<Tuple<int, string>>> GetMappedDisplayNamesForPermission(int permissionId)
        {
            string route = "api/Permissions/GetMappedDisplayNamesForPermission";
            try
            {
                return await HttpClientService.PostAsync<List<Tuple<int, string>>>(route, permissionId);
            }
            catch (Exception ex)
            {
                // Unlike the other methods here, a failure returns null rather than an empty list.
                return null;
            }
        }

        internal async Task<LicenseInfo> GetLicense()
        {
            string route = "api/Settings/GetLicenseInfo";
            try
            {
                // License data is read from the Settings controller with a GET.
                return await HttpClientService.GetAsync<LicenseInfo>(route);
            }
            catch (Exception ex)
            {
                return new LicenseInfo();
            }
        }

        internal async Task<bool> AddMappingCatPermission(int permissionId, int categoryId)
        {
            string route = "api/Permissions/AddMappingCategoryPermission";
            try
            {
                // Sent as a Tuple, so the JSON has Item1 = permissionId and Item2 = categoryId.
                // The argument order decides which id is which.
                return await HttpClientService.PostAsync<bool>(route, new Tuple<int, int>(permissionId, categoryId));
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
}
