/*
 * Stores and reads permissions through one shared FlowsterContext, logging any exception through
 * the logging service under the method's label and then rethrowing it. Ordinary permissions are
 * kept as rows whose SerializedPermission column holds an XML copy of the whole PermissionDto;
 * reads rebuild the DTOs from that XML alone, and writes regenerate it. History view permissions
 * are a parent HistoryViewPermission row plus four child tables keyed by IdPermission. For these,
 * adding saves the parent first to obtain its Id, editing deletes and reinserts every child row,
 * and deleting removes the children before the parent.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace RALVIDOR.Flowster.PermissionsManagementService
{
	/// <summary>
	/// Service that provides functionality to manage Permission Management features
	/// </summary>
	public class PermissionsManagementService : IPermissionsManagementService
	{
		/// <summary>
		/// Represents the dbContext interface to the database context for the entity-model
		/// </summary>
		private readonly FlowsterContext _flowsterContext;
		/// <summary>
		/// Interface for Logging service for logging 
		/// </summary>
		private readonly ILoggingService _loggingService;


		/// <summary>
		/// Both dependencies are injected; the class keeps no other state, so every call works only
		/// through this context and logger.
		/// </summary>
		public PermissionsManagementService(FlowsterContext flowsterContext, ILoggingService loggingService)
		{
			_flowsterContext = flowsterContext;
			_loggingService = loggingService;
		}

		/// <summary>
		/// Gets all the permissions 
		/// </summary>
		public async Task<List<PermissionDto>> GetPermissionsAsync()
		{
			try
			{
				List<PermissionDto> roles = new List<PermissionDto>();
				// AsNoTracking is used because the rows are only read and then turned into new DTO
				// objects.
				List<Permission> cl = await _flowsterContext.Permission.AsNoTracking().ToListAsync();

				// With no rows, the loop is skipped and an empty list comes back rather than null.
				if (cl.Count() != 0)
				{
					foreach (Permission perm in cl)
					{
						var serializer = new XmlSerializer(typeof(PermissionDto));
						using (StringReader reader = new StringReader(perm.SerializedPermission))
						{
							// The result comes from the stored XML, not from the Name, IdGroup or
							// Description columns, so it shows whatever was last written by the
							// add or update methods.
							var dto = (PermissionDto)serializer.Deserialize(reader);
							roles.Add(dto);
						}
					}
				}
				return roles;
			}
			catch (Exception ex)
			{
				// The label is recorded with the exception, which is then thrown again so the
				// caller still sees the failure.
				await _loggingService.LogException("Administration.GetPermissionsAsync()", ex);
				throw ex;
			}
		}

		/// <summary>
		/// Reads one permission by Id and rebuilds it from its stored XML, the same way the list
		/// method does.
		/// </summary>
		public async Task<PermissionDto> GetPermissionById(int id)
		{
			try
			{
				Permission cm = await _flowsterContext.Permission.FirstOrDefaultAsync(a => a.Id == id);

				if (cm != null)
				{
					var serializer = new XmlSerializer(typeof(PermissionDto));
					using (StringReader reader = new StringReader(cm.SerializedPermission))
					{
						return (PermissionDto)serializer.Deserialize(reader);
					}
				}

				// An unknown Id yields a default PermissionDto instead of null, so callers must
				// check its contents to detect a miss.
				return new PermissionDto();
			}
			catch (Exception ex)
			{
				await _loggingService.LogException("Administration.GetPermissionById()", ex);
				throw ex;
			}
		}

		/// <summary>
		/// Add a new permission to permission_table
		/// </summary>
		public async Task<int> AddNewPermissionAsync(PermissionDto permissionToAdd)
		{
			try
			{
				// IdGroup must not be null; its values are joined with commas, so [3, 7] becomes
				// the column text "3,7".
				var role = new Permission()
				{
					Name = permissionToAdd.Name,
					IdGroup = string.Join(",", permissionToAdd.IdGroup.Select(y => y.ToString()).ToArray()),
					Description = permissionToAdd.Description,
					SerializedPermission = permissionToAdd.SerializedPermission
				};

				await _flowsterContext.Permission.AddAsync(role);
				// This first save makes the database assign role.Id, which is needed before the
				// XML copy can include it.
				await _flowsterContext.SaveChangesAsync();

				// The caller's DTO is changed here, so after the call it carries the new Id.
				permissionToAdd.Id = role.Id;

				// The serializer is built from the runtime type of the DTO, so the XML holds all
				// of its fields, including the Id just assigned.
				var dtoSerializerr = new XmlSerializer(permissionToAdd.GetType());

				using (StringWriter writer = new StringWriter())
				{
					dtoSerializerr.Serialize(writer, permissionToAdd);
					// This replaces the SerializedPermission copied from the caller above with XML
					// that includes the Id.
					role.SerializedPermission = writer.ToString();
				}

				// The role entity is still tracked from the insert, so this second save writes the
				// new XML to the same row.
				await _flowsterContext.SaveChangesAsync();

				return role.Id;
			}
			catch (Exception ex)
			{
				await _loggingService.LogException("Administration.AddNewPermissionAsync()", ex);
				throw ex;
			}
		}

		/// <summary>
		/// Delete a permission from Permission_table 
		/// </summary>
		public async Task<bool> DeletePermissionAsync(int permissionId)
		{
			try
			{
				Permission deleted = await _flowsterContext.Permission.FirstOrDefaultAsync(p => p.Id == permissionId);

				if (deleted != null)
				{
					_flowsterContext.Permission.Remove(deleted);
					await _flowsterContext.SaveChangesAsync();
				}

				// True is returned whether or not a row with that Id existed.
				return true;
			}
			catch (Exception ex)
			{
				await _loggingService.LogException("Administration.DeletePermissionAsync()", ex);
				throw ex;
			}
		}

		/// <summary>
		/// Update a Permission in Permission_table
		/// </summary>
		public async Task<bool> UpdatePermissionAsync(PermissionDto permissionToEdit)
		{
			try
			{
				// The row is looked up by the Id carried in the DTO; the other DTO fields then
				// overwrite its columns.
				Permission edited = await _flowsterContext.Permission.FirstOrDefaultAsync(p => p.Id == permissionToEdit.Id);

				edited.Name = permissionToEdit.Name;
				edited.IdGroup = string.Join(",", permissionToEdit.IdGroup.Select(y => y.ToString()).ToArray());
				edited.Description = permissionToEdit.Description;

				var dtoSerializerr = new XmlSerializer(permissionToEdit.GetType());

				using (StringWriter writer = new StringWriter())
				{
					// The whole DTO is serialized again, so the XML copy always matches the column
					// values set just above.
					dtoSerializerr.Serialize(writer, permissionToEdit);
					edited.SerializedPermission = writer.ToString();
				}

				await _flowsterContext.SaveChangesAsync();

				return true;
			}
			catch (Exception ex)
			{
				await _loggingService.LogException("Administration.UpdatePermissionAsync()", ex);
				throw ex;
			}
		}

		public async Task<List<HistoryViewPermission>> GetHistoryPermissions()
		{
			try
			{
				// The four child collections are eager-loaded in one query so callers get each
				// permission with its owners, assigned users, workflows and categories filled in.
				return await _flowsterContext.HistoryViewPermission.AsNoTracking()
					.Include(x => x.HistoryViewPermissionMapping)
					.Include(x => x.HistoryViewPermissionOwnership)
					.Include(x => x.HistoryViewPermissionWorkflow)
					.Include(x => x.HistoryViewPermissionCategory)
					.ToListAsync();
			}
			catch (Exception ex)
			{
				await _loggingService.LogException("GetHistoryPermissions()", ex);
				throw ex;
			}
		}

		public async Task<int> AddHistoryPermission(HistoryPermission permToAdd)
		{
			try
			{
				HistoryViewPermission perm = new HistoryViewPermission();

				perm.Name = permToAdd.Name;
				perm.Description = permToAdd.Description;

				_flowsterContext.HistoryViewPermission.Add(perm);
				// The parent is saved on its own first because the database-generated perm.Id is
				// needed as IdPermission for every child row added below.
				await _flowsterContext.SaveChangesAsync();

				foreach (var ownership in permToAdd.Owners)
				{
					HistoryViewPermissionOwnership own = new HistoryViewPermissionOwnership();
					own.IdPermission = perm.Id;
					// Owners and AssignedUsers items supply their Id, while Workflows and
					// Categories hold the Id values themselves.
					own.IdGroupChildOwner = ownership.Id;

					_flowsterContext.HistoryViewPermissionOwnership.Add(own);
				}
				// Each child table is saved in its own batch, so an exception in a later batch
				// leaves the earlier batches stored.
				await _flowsterContext.SaveChangesAsync();

				foreach (var workflow in permToAdd.Workflows)
				{
					HistoryViewPermissionWorkflow workf = new HistoryViewPermissionWorkflow();
					workf.IdPermission = perm.Id;
					workf.IdWorkflowTimestamp = workflow;

					_flowsterContext.HistoryViewPermissionWorkflow.Add(workf);
				}
				await _flowsterContext.SaveChangesAsync();

				foreach (var child in permToAdd.AssignedUsers)
				{
					HistoryViewPermissionMapping own = new HistoryViewPermissionMapping();
					own.IdPermission = perm.Id;
					own.IdGroupChildAssigned = child.Id;

					_flowsterContext.HistoryViewPermissionMapping.Add(own);
				}
				await _flowsterContext.SaveChangesAsync();

				foreach (var category in permToAdd.Categories)
				{
					HistoryViewPermissionCategory cat = new HistoryViewPermissionCategory();
					cat.IdPermission = perm.Id;
					cat.IdCategory = category;

					_flowsterContext.HistoryViewPermissionCategory.Add(cat);
				}
				await _flowsterContext.SaveChangesAsync();

				// Returns the new parent Id; an empty collection simply adds no rows to that
				// table.
				return perm.Id;
			}
			catch (Exception ex)
			{
				await _loggingService.LogException("AddHistoryPermission()", ex);
				throw ex;
			}
		}

		public async Task<int> EditHistoryPermission(HistoryPermission permToEdit)
		{
			try
			{
				// Only Name and Description live on the parent row; all links are rebuilt in the
				// steps below.
				HistoryViewPermission perm = await _flowsterContext.HistoryViewPermission.FirstOrDefaultAsync(x => x.Id == permToEdit.Id);

				if (perm != null)
				{
					perm.Name = permToEdit.Name;
					perm.Description = permToEdit.Description;
					await _flowsterContext.SaveChangesAsync();

				}

				// Links are replaced rather than compared: RemoveRange loads every existing row
				// for this Id and marks it deleted, then the request's lists are inserted. An edit
				// with, say, two owners ends with exactly those two owner rows.
				var earlierMapping = _flowsterContext.HistoryViewPermissionMapping.Where(x => x.IdPermission == permToEdit.Id);
				_flowsterContext.HistoryViewPermissionMapping.RemoveRange(earlierMapping);
				await _flowsterContext.SaveChangesAsync();

				var earlierOwnerships = _flowsterContext.HistoryViewPermissionOwnership.Where(x => x.IdPermission == permToEdit.Id);
				_flowsterContext.HistoryViewPermissionOwnership.RemoveRange(earlierOwnerships);
				await _flowsterContext.SaveChangesAsync();

				var earlierWorkflows = _flowsterContext.HistoryViewPermissionWorkflow.Where(x => x.IdPermission == permToEdit.Id);
				_flowsterContext.HistoryViewPermissionWorkflow.RemoveRange(earlierWorkflows);
				await _flowsterContext.SaveChangesAsync();

				var earlierCategories = _flowsterContext.HistoryViewPermissionCategory.Where(x => x.IdPermission == permToEdit.Id);
				_flowsterContext.HistoryViewPermissionCategory.RemoveRange(earlierCategories);
				await _flowsterContext.SaveChangesAsync();

				foreach (var child in permToEdit.AssignedUsers)
				{
					HistoryViewPermissionMapping own = new HistoryViewPermissionMapping();
					own.IdPermission = permToEdit.Id;
					own.IdGroupChildAssigned = child.Id;

					_flowsterContext.HistoryViewPermissionMapping.Add(own);
				}
				await _flowsterContext.SaveChangesAsync();


				foreach (var child in permToEdit.Owners)
				{
					HistoryViewPermissionOwnership own = new HistoryViewPermissionOwnership();
					own.IdPermission = permToEdit.Id;
					own.IdGroupChildOwner = child.Id;

					_flowsterContext.HistoryViewPermissionOwnership.Add(own);
				}
				await _flowsterContext.SaveChangesAsync();

				foreach (var workflowId in permToEdit.Workflows)
				{
					HistoryViewPermissionWorkflow workf = new HistoryViewPermissionWorkflow();
					workf.IdPermission = permToEdit.Id;
					workf.IdWorkflowTimestamp = workflowId;

					_flowsterContext.HistoryViewPermissionWorkflow.Add(workf);
				}
				await _flowsterContext.SaveChangesAsync();

				foreach (var categoryId in permToEdit.Categories)
				{
					HistoryViewPermissionCategory cat = new HistoryViewPermissionCategory();
					cat.IdPermission = permToEdit.Id;
					cat.IdCategory = categoryId;

					_flowsterContext.HistoryViewPermissionCategory.Add(cat);
				}
				await _flowsterContext.SaveChangesAsync();

				// Returns the Id taken from the request, not one read back from the database.
				return permToEdit.Id;
			}
			catch (Exception ex)
			{
				await _loggingService.LogException("EditHistoryPermission()", ex);
				throw ex;
			}
		}

		public async Task<bool> DeleteHistoryPermission(int id)
		{
			try
			{
				HistoryViewPermission found = await _flowsterContext.HistoryViewPermission.FirstOrDefaultAsync(x => x.Id == id);

				if (found != null)
				{
					// Child rows of all four tables are removed and saved before the parent, so no
					// link row still points at the parent when it is removed.
					var earlierMapping = _flowsterContext.HistoryViewPermissionMapping.Where(x => x.IdPermission == id);
					_flowsterContext.HistoryViewPermissionMapping.RemoveRange(earlierMapping);
					await _flowsterContext.SaveChangesAsync();

					var earlierOwnerships = _flowsterContext.HistoryViewPermissionOwnership.Where(x => x.IdPermission == id);
					_flowsterContext.HistoryViewPermissionOwnership.RemoveRange(earlierOwnerships);
					await _flowsterContext.SaveChangesAsync();

					var earlierWorkflows = _flowsterContext.HistoryViewPermissionWorkflow.Where(x => x.IdPermission == id);
					_flowsterContext.HistoryViewPermissionWorkflow.RemoveRange(earlierWorkflows);
					await _flowsterContext.SaveChangesAsync();

					var earlierCategories = _flowsterContext.HistoryViewPermissionCategory.Where(x => x.IdPermission == id);
					_flowsterContext.HistoryViewPermissionCategory.RemoveRange(earlierCategories);
					await _flowsterContext.SaveChangesAsync();

					_flowsterContext.HistoryViewPermission.Remove(found);
					await _flowsterContext.SaveChangesAsync();
				}
				// True is returned even when no permission had that Id, in which case nothing is
				// deleted.
				return true;
			}
			catch (Exception ex)
			{
				await _loggingService.LogException("DeleteHistoryPermission()", ex);
				throw ex;
			}
		}
	}
}
