using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Services
{
	/// <summary>
	/// Service class for manage permissions from web layer
	/// </summary>
	public class PermissionsManagementService : HttpClientService, IPermissionsService
	{
		/// <summary>
		/// Permissions management service for web layer
		/// </summary>
		/// <param name="httpClient"></param>
		/// <param name="contextAccessor"></param>
		public PermissionsManagementService(HttpClient httpClient, IHttpContextAccessor contextAccessor)
			: base(httpClient, contextAccessor.HttpContext.GetAppSettings())
		{
		}

		/// <summary>
		/// Permissions service route for working like REST API
		/// </summary>
		private readonly string permissionsServiceRoute = @"api/Permissions";

		/// <summary>
		/// Method for adding new permission
		/// </summary>
		/// <param name="permissionToAdd">Permission for adding</param>
		/// <returns>Id of added permission, else -1</returns>
		public async Task<int> AddNewPermission(PermissionDto permissionToAdd)
			=> await PostAsync<int>(permissionsServiceRoute + $"/AddNewPermission", permissionToAdd);

		/// <summary>
		/// Method for delete permission
		/// </summary>
		/// <param name="permissionId">Id of permission to delete</param>
		/// <returns>True, if permission was deleted sucessfully, otherwise false</returns>
		public async Task<bool> DeletePermission(int permissionId)
			=> await DeleteAsync<bool>(permissionsServiceRoute + $"/DeletePermission?permissionId={permissionId}");

		/// <summary>
		/// Method for getting all permissions
		/// </summary>
		/// <returns>List of permissions</returns>
		public async Task<List<PermissionDto>> GetPermissions()
			=> await PostAsync<List<PermissionDto>>(permissionsServiceRoute + $"/GetPermissions");

		/// <summary>
		/// Method for edit permission
		/// </summary>
		/// <param name="permissionToEdit">Permission with new fields</param>
		/// <returns>True, if permission was edited sucessfully, otherwise false</returns>
		public async Task<bool> UpdatePermission(PermissionDto permissionToEdit)
			=> await PostAsync<bool>(permissionsServiceRoute + $"/UpdatePermission", permissionToEdit);

		/// <summary>
		/// Method for getting permission by id
		/// </summary>
		/// <param name="permissionId">Id of permission to get</param>
		/// <returns>Permission with selected Id</returns>
		public async Task<PermissionDto> GetPermissionById(int permissionId)
			=> await PostAsync<PermissionDto>(permissionsServiceRoute + $"/GetPermissionById", permissionId);

		/// <summary>
		/// Method for clear category permission mapping by permission id
		/// </summary>
		/// <param name="permissionId">Id of permission to clear</param>
		/// <returns>True, if mapping was cleared succesfully, otherwise false</returns>
		public async Task<bool> ClearCategoryPermissionMapping(int permissionId)
			=> await PostAsync<bool>(permissionsServiceRoute + $"/ClearCategoryPermissionMapping", permissionId);

		/// <summary>
		/// Method for map permission by category
		/// </summary>
		/// <param name="mapping">Tuple with category id and permission id</param>
		/// <returns>True, if category was mapped sucessfully, otherwise false</returns>
		public async Task<bool> AddMappingCategoryPermission(Tuple<int, int> mapping)
			=> await PostAsync<bool>(permissionsServiceRoute + $"/AddMappingCategoryPermission", mapping);

		/// <summary>
		/// Method for map categories by permission
		/// </summary>
		/// <param name="result">Permission Id</param>
		/// <param name="categories">Categories Ids</param>
		/// <param name="displaynames">Display names Ids</param>
		/// <returns>True, if categories was mapped sucessfully, otherwise false</returns>
		public async Task<bool> AddMappingCategoriesPermission(int result, IEnumerable<int> categories, IEnumerable<int> displaynames)
		{
			// The keys "categories" and "displaynames" become the field names of the posted body,
			// so renaming either changes what the AddMappingCategoriesPermission endpoint
			// receives.
			var mapping = new Dictionary<string, IEnumerable<int>>();
			// Dictionary.Add rejects only null or repeated keys; a null or empty id list is stored
			// as given and posted unchanged.
			mapping.Add("categories", categories);
			// Both keys are fixed, distinct literals, so these two Add calls never collide and
			// throw.
			mapping.Add("displaynames", displaynames);
			// The permission id travels in the route path and the two id lists in the body.
			// Single-id methods such as GetMappedCategoriesForPermission post the bare id as the
			// body instead.
			return await PostAsync<bool>(permissionsServiceRoute + $"/AddMappingCategoriesPermission/{result}", mapping);
		}

		/// <summary>
		/// Method for getting mapped categories for permission
		/// </summary>
		/// <param name="permissionId">Id of permission</param>
		/// <returns>List of categories Ids</returns>
		public async Task<List<int>> GetMappedCategoriesForPermission(int permissionId)
		{
			// The id is posted as the whole request body, not as a query parameter as in
			// DeletePermission, so the endpoint must read it from the body.
			return await PostAsync<List<int>>(permissionsServiceRoute + $"/GetMappedCategoriesForPermission", permissionId);
		}

		/// <summary>
		/// Method for getting mapped display names for permission
		/// </summary>
		/// <param name="permissionId">Id of permission</param>
		/// <returns>List of mapped display names Ids and names</returns>
		public async Task<List<Tuple<int, string>>> GetMappedDisplayNamesForPermission(int permissionId)
		{
			// Each tuple pairs a display name id with its name, unlike the category lookup above,
			// which returns ids only.
			return await PostAsync<List<Tuple<int, string>>>(permissionsServiceRoute + $"/GetMappedDisplayNamesForPermission", permissionId);
		}

		/// <summary>
		/// Get history view permissions
		/// </summary>
		/// <returns></returns>
		public async Task<List<RestApi.Infrastructure.Models.Permissions.HistoryPermission>> GetHistoryPermissions()
			=> await PostAsync<List<HistoryPermission>>(permissionsServiceRoute + $"/GetHistoryViewPermissions");

		/// <summary>
		/// Add history permission
		/// </summary>
		/// <param name="permission"></param>
		/// <returns></returns>
		public async Task<int> AddHistoryPermission(HistoryPermission permission)
			=> await PostAsync<int>(permissionsServiceRoute + $"/AddHistoryPermission", permission);

		/// <summary>
		/// Edit history permission
		/// </summary>
		/// <param name="permission"></param>
		/// <returns></returns>
		public async Task<int> EditHistoryPermission(HistoryPermission permission)
			=> await PostAsync<int>(permissionsServiceRoute + $"/EditHistoryPermission", permission);

		/// <summary>
		/// Delete history permission
		/// </summary>
		/// <param name="permissionId"></param>
		/// <returns></returns>
		public async Task<bool> DeleteHistoryPermission(int permissionId)
			=> await PostAsync<bool>(permissionsServiceRoute + $"/DeleteHistoryPermission", permissionId);

		/// <summary>
		/// Method for getting display names from DB
		/// </summary>
		/// <returns>List of displayNames</returns>
		public async Task<List<WfDisplayName>> GetDisplayNames()
			=> await PostAsync<List<WfDisplayName>>(permissionsServiceRoute + $"/GetDisplayNames");
	}
}
