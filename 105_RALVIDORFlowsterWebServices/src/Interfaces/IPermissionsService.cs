using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Interfaces
{
    /// <summary>
    /// Contract for workflow permissions and history portal permissions. Adds return an int and
    /// deletes return a bool.
    /// </summary>
    public interface IPermissionsService
    {
        Task<List<PermissionDto>> GetPermissions();
        /// <summary>
        /// Creates a new permission.
        /// </summary>
        Task<int> AddNewPermission(PermissionDto permissionToAdd);
        /// <summary>
        /// Deletes a permission.
        /// </summary>
        Task<bool> DeletePermission(int permissionId);
        /// <summary>
        /// Updates a permission.
        /// </summary>
        Task<bool> UpdatePermission(PermissionDto permissionToEdit);
        /// <summary>
        /// Gets a single permission by their id.
        /// </summary>
        Task<PermissionDto> GetPermissionById(int permissionId);
        /// <summary>
        /// Clears all the connections between permissions and categories.
        /// </summary>
        Task<bool> ClearCategoryPermissionMapping(int permissionId);
        /// <summary>
        /// Adds a new mapping for category to permission.
        /// </summary>
        Task<bool> AddMappingCategoryPermission(Tuple<int, int> mapping);
        /// <summary>
        /// Gets all categories which have the following permission.
        /// </summary>
        Task<List<int>> GetMappedCategoriesForPermission(int permissionId);
        /// <summary>
        /// Gets all display names (names and workflow display names) which hold the following permission.
        /// </summary>
        Task<List<Tuple<int, string>>> GetMappedDisplayNamesForPermission(int permissionId);
        /// <summary>
        /// Gets all history portal permission names.
        /// </summary>
        Task<List<HistoryPermission>> GetHistoryPermissions();
        /// <summary>
        /// Adds a history portal permission.
        /// </summary>
        Task<int> AddHistoryPermission(HistoryPermission permission);
        /// <summary>
        /// Edits a history portal permission.
        /// </summary>
        Task<int> EditHistoryPermission(HistoryPermission permission);
        /// <summary>
        /// Deletes a history portal permission name.
        /// </summary>
        Task<bool> DeleteHistoryPermission(int permissionId);

        /// <summary>
        /// Maps categories and display names in one call, unlike AddMappingCategoryPermission,
        /// which takes a single Tuple&lt;int, int&gt;.
        /// </summary>
        Task<bool> AddMappingCategoriesPermission(int result, IEnumerable<int> categories, IEnumerable<int>displaynames);
        /// <summary>
        /// Has no permission parameter, so the result is not filtered by permission.
        /// </summary>
        Task<List<WfDisplayName>> GetDisplayNames();
    }
}
