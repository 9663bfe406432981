/*
 * Declares list, add, update and delete calls for two kinds of permission: XML-serialized
 * permissions passed as PermissionDto, and history view permissions with linked owners, assigned
 * users, workflows and categories.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.PermissionsManagementService.Interfaces
{
	public interface IPermissionsManagementService
	{
		Task<List<PermissionDto>> GetPermissionsAsync();
		/// <summary>
		/// Returns the Id generated for the new row.
		/// </summary>
		Task<int> AddNewPermissionAsync(PermissionDto PermissionToAdd);
		Task<bool> DeletePermissionAsync(int permissionId);
		Task<bool> UpdatePermissionAsync(PermissionDto permissionToEdit);
		Task<PermissionDto> GetPermissionById(int id);
		Task<List<HistoryViewPermission>> GetHistoryPermissions();
		Task<int> AddHistoryPermission(HistoryPermission permToAdd);
		Task<int> EditHistoryPermission(HistoryPermission permToEdit);
		Task<bool> DeleteHistoryPermission(int id);
    }
}
