using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data.Sql;
using System.Reflection;
using System.Data.SqlClient;
using System.IO;
using System;
using System.Text.RegularExpressions;
using System.Text;
using System.Security.Principal;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using Group = RALVIDOR.Flowster.DAL.DtoLibrary.Database.Group;
using RALVIDOR.Helpers.Cryptography;
using ELVONEX;
using ELVONEX.Logging;
using RenviRio;

namespace ELVONEX.DataAccess
{
	/// <summary>
	/// Datalayer connection with the main pass being flowster. Settings are available in the referenced database (wider lookup using querystring when needed)
	/// </summary>
	internal partial class FlowsterDataConnection
	{
		/// <summary>
		/// Insert predefined data associated with GroupChildType table
		/// </summary>
		/// <param name="tenantDatabaseName">Tenant database name</param>
		internal async Task Tenant_Data_GroupChildType(string tenantDatabaseName)
		{
			var method = MethodBase.GetCurrentMethod();
			var fullMethodName = $"{method.DeclaringType}.{method.Name}";
			var logger = new Logger(fullMethodName);

			var tenantContext = new InstallerFlowsterTenantContext();
			// The Ids are set explicitly and are the key used to match existing rows. The
			// standalone branch inserts all four without checking, so it expects an empty table.
			List<GroupChildType> newGroupChildTypeEntries = new List<GroupChildType>()
			{
				new GroupChildType{Id=1, Type="User"},
				new GroupChildType{Id=2, Type="Group"},
				new GroupChildType{Id=3, Type="LocalUser"},
				new GroupChildType{Id=4, Type = "LocalGroup"}
			};

			using (_mainContext)
			{
				// An empty MappingTenantDatabase table selects the single-database path built from
				// tenantDatabaseName. Otherwise every mapped tenant is seeded and
				// tenantDatabaseName is not used.
				if (_mainContext.MappingTenantDatabase.Count() == 0)
				{
					//Assuming that if no tenant databases are found in MappingTenantDatabase table is a standalone installation with none of the other user records

					//Compose tenant connectionstring to be used with tenantcontext
					string tenantConnectionString = DataAccessUtils.SetTenantConnectionStringBasedOnMainConnectionString(_mainConnectionString, tenantDatabaseName);
					tenantContext.connectionString = tenantConnectionString;

					using (tenantContext)
					{
						// Every entry is inserted as new, keeping its explicit Id.
						await tenantContext.GroupChildType.AddRangeAsync(newGroupChildTypeEntries);
						await tenantContext.SaveChangesAsync();
					}
				}
				else
				{
					// This starting instance is never written. The variable is read only after a
					// matching row has replaced it.
					GroupChildType updatedGroupChildTypeEntries = new GroupChildType();
					foreach (MappingTenantDatabase databaseEntry in _mainContext.MappingTenantDatabase.Include(x => x.Database))
					{
						//Compose tenant connectionstring to be used with tenantcontext
						string tenantConnectionString = DataAccessUtils.ComposeConnectionString(databaseEntry.Database.ServerName,
							databaseEntry.Database.SqlInstance, databaseEntry.Database.DbName, databaseEntry.Database.SQLAuthUser,
							databaseEntry.Database.SqlAuthPassword);
						tenantContext.connectionString = tenantConnectionString;

						using (tenantContext)
						{
							foreach (GroupChildType newGroupChildTypeEntry in newGroupChildTypeEntries)
							{
								bool groupChildTypeEntryExists = false;
								// The tenant table is queried again for each new entry. Rows added
								// in this loop are not saved yet, so they never show up in this
								// scan; the distinct Ids keep that harmless.
								foreach (GroupChildType groupChildTypeEntry in tenantContext.GroupChildType)
								{
									if (groupChildTypeEntry.Id == newGroupChildTypeEntry.Id)
									{
										groupChildTypeEntryExists = true;
										updatedGroupChildTypeEntries = groupChildTypeEntry;
										break;
									}
								}

								if (!groupChildTypeEntryExists)
								{
									await tenantContext.GroupChildType.AddAsync(newGroupChildTypeEntry);
								}
								else
								{
									// The matched row was loaded through the tracked context, so
									// changing Type here is written by the SaveChangesAsync after
									// the loop.
									updatedGroupChildTypeEntries.Type = newGroupChildTypeEntry.Type;
								}
							}
							await tenantContext.SaveChangesAsync();
						}
					}
				}
			}
		}

		/// <summary>
		/// Insert preconfigured date for Groups table
		/// </summary>
		/// <param name="tenantDatabaseName">Tenant database name</param>
		/// <param name="groupName">Group name</param>
		/// <param name="groupParentId">Group parent id</param>
		/// <param name="groupDescription">Group description</param>
		/// <param name="groupType">Group type</param>
		/// <returns></returns>
		internal async Task<int> Tenant_Data_Group(string tenantDatabaseName, string groupName, int groupParentId, string groupDescription, string groupType)
		{
			var method = MethodBase.GetCurrentMethod();
			var fullMethodName = $"{method.DeclaringType}.{method.Name}";
			var logger = new Logger(fullMethodName);

			int groupId = -1;
			var tenantContext = new InstallerFlowsterTenantContext();
			Group newGroupEntry = new Group()
			{
				Name = groupName,
				ParentId = groupParentId,
				Description = groupDescription,
				Type = groupType
			};

			using (_mainContext)
			{
				//Compose tenant connectionstring to be used with tenantcontext
				string tenantConnectionString = DataAccessUtils.SetTenantConnectionStringBasedOnMainConnectionString(_mainConnectionString, tenantDatabaseName);
				tenantContext.connectionString = tenantConnectionString;

				using (tenantContext)
				{
					// An existing group with the same name in any case is kept as it is. Its
					// parent, description and type are not updated.
					Group existingGroup = await tenantContext.Group.FirstOrDefaultAsync(x => x.Name.ToLower() == groupName.ToLower());
					if (existingGroup == null)
					{
						await tenantContext.Group.AddAsync(newGroupEntry);
					}
					await tenantContext.SaveChangesAsync();
					// The Id is read back after saving because the database assigns it. It is 0 if
					// no row with that name exists.
					groupId = await tenantContext.Group.Where(x => x.Name.ToLower() == groupName.ToLower()).Select(x => x.Id).FirstOrDefaultAsync();
				}
			}
			return groupId;
		}

		/// <summary>
		/// Insert preconfigured data for CustomUser table
		/// </summary>
		/// <param name="tenantDatabaseName">Tenant database name</param>
		/// <param name="username">GroupChild username</param>
		/// <param name="userDisplayName">GroupChild display name </param>
		/// <param name="userEmail">GroupChild email address</param>
		/// <param name="userPasswordEncr">GroupChild password</param>
		/// <returns></returns>
		internal async Task<int> Tenant_Data_CustomUser(string tenantDatabaseName, string username, string userDisplayName, string userEmail, string userPasswordEncr)
		{
			var method = MethodBase.GetCurrentMethod();
			var fullMethodName = $"{method.DeclaringType}.{method.Name}";
			var logger = new Logger(fullMethodName);

			var tenantContext = new InstallerFlowsterTenantContext();
			int customUserId = -1;
			CustomUser newCustomUserEntry = new CustomUser()
			{
				LogonName = username,
				Email = userEmail,
				Password = userPasswordEncr,
				ChangeAtNextLogon = false,
				IsActive = true,
				DisplayName = userDisplayName
			};

			using (_mainContext)
			{
				//Compose tenant connectionstring to be used with tenantcontext
				string tenantConnectionString = DataAccessUtils.SetTenantConnectionStringBasedOnMainConnectionString(_mainConnectionString, tenantDatabaseName);
				tenantContext.connectionString = tenantConnectionString;

				using (tenantContext)
				{
					// An existing logon name in any case is updated in place. DisplayName, Email
					// and Password are overwritten, while IsActive and ChangeAtNextLogon keep
					// their stored values.
					CustomUser updatedCustomUserEntry = await tenantContext.CustomUser.FirstOrDefaultAsync(x => x.LogonName.ToLower() == username.ToLower());
					if (updatedCustomUserEntry == null)
					{
						await tenantContext.CustomUser.AddAsync(newCustomUserEntry);
					}
					else
					{
						updatedCustomUserEntry.DisplayName = newCustomUserEntry.DisplayName;
						updatedCustomUserEntry.Email = newCustomUserEntry.Email;
						updatedCustomUserEntry.Password = newCustomUserEntry.Password;
					}
					await tenantContext.SaveChangesAsync();

					//Determine CustomUser ID to be associated with GroupChildEntry when used with SSO
					customUserId = await tenantContext.CustomUser.Where(x => x.LogonName.ToLower() == newCustomUserEntry.LogonName.ToLower()).Select(x => x.Id).FirstOrDefaultAsync();
				}
			}
			return customUserId;
		}

		/// <summary>
		/// Insert preconfigured data for GroupChild table
		/// </summary>
		/// <param name="tenantDatabaseName">Tenant database name</param>
		/// <param name="userIdentifier">GroupChild identifier: username for custom user, LogonName for Active Directory user</param>
		/// <param name="userDisplayName">GroupChild display name </param>
		/// <param name="domainName">Domain which needs to be created</param>
		/// <param name="idGroupChildType">Identifier for GroupChildType</param>
		/// <param name="customUserId">Foreign key to CustomUser table. Only available when creating Custom domain database entries</param>
		/// <returns></returns>
		internal async Task<int> Tenant_Data_GroupChild(string tenantDatabaseName, string userIdentifier, string userDisplayName,
			string domainName, int idGroupChildType = 1, Nullable<int> customUserId = null)
		{
			var method = MethodBase.GetCurrentMethod();
			var fullMethodName = $"{method.DeclaringType}.{method.Name}";
			var logger = new Logger(fullMethodName);

			int groupChildId = -1;
			var tenantContext = new InstallerFlowsterTenantContext();
			GroupChild newGroupChildEntry = new GroupChild()
			{
				Identifier = userIdentifier,
				DisplayName = userDisplayName,
				IdGroupChildType = idGroupChildType,
				Domain = domainName
			};
			//In case of Custom user only data 
			if (domainName.ToLower() == "custom")
			{
				newGroupChildEntry.IsCustomUser = true;
				newGroupChildEntry.IdCustomUser = customUserId;
			}

			using (_mainContext)
			{
				//Compose tenant connectionstring to be used with tenantcontext
				string tenantConnectionString = DataAccessUtils.SetTenantConnectionStringBasedOnMainConnectionString(_mainConnectionString, tenantDatabaseName);
				tenantContext.connectionString = tenantConnectionString;

				using (tenantContext)
				{
					// A row matches on the exact Identifier plus a domain that contains the other
					// either way, so "sales" and "eu.sales" match in both directions. The matched
					// row then takes the new Domain value.
					GroupChild updatedGroupChildEntry = await tenantContext.GroupChild.FirstOrDefaultAsync(x => x.Identifier.Equals(newGroupChildEntry.Identifier) && (x.Domain.ToLower().Contains(newGroupChildEntry.Domain.ToLower()) || newGroupChildEntry.Domain.ToLower().Contains(x.Domain.ToLower())));
					if (updatedGroupChildEntry == null)
					{
						await tenantContext.GroupChild.AddAsync(newGroupChildEntry);
					}
					else
					{
						updatedGroupChildEntry.DisplayName = newGroupChildEntry.DisplayName;
						updatedGroupChildEntry.Domain = newGroupChildEntry.Domain;
					}
					await tenantContext.SaveChangesAsync();

					// This uses the same identifier and two-way domain test as the lookup above.
					// If several rows qualify, the first one returned wins.
					groupChildId = await tenantContext.GroupChild.Where(x => x.Identifier.Equals(newGroupChildEntry.Identifier) && (x.Domain.ToLower().Contains(newGroupChildEntry.Domain.ToLower()) || newGroupChildEntry.Domain.ToLower().Contains(x.Domain.ToLower()))).Select(x => x.Id).FirstOrDefaultAsync();

				}
				return groupChildId;
			}
		}
		
		/// <summary>
		/// Insert mapping data between GroupChild and Groups table
		/// </summary>
		/// <param name="tenantDatabaseName">Tenant database name</param>
		/// <param name="groupId">Group id</param>
		/// <param name="groupChildId">GroupChild id</param>
		/// <returns></returns>
		internal async Task Tenant_Data_GroupChildMapping(string tenantDatabaseName, int groupId, int groupChildId)
		{
			var method = MethodBase.GetCurrentMethod();
			var fullMethodName = $"{method.DeclaringType}.{method.Name}";
			var logger = new Logger(fullMethodName);

			var tenantContext = new InstallerFlowsterTenantContext();
			GroupChildMapping newGroupChildMappingEntry = new GroupChildMapping()
			{
				IdGroup = groupId,
				IdGroupChild = groupChildId
			};

			using (_mainContext)
			{
				//Compose tenant connectionstring to be used with tenantcontext
				string tenantConnectionString = DataAccessUtils.SetTenantConnectionStringBasedOnMainConnectionString(_mainConnectionString, tenantDatabaseName);
				tenantContext.connectionString = tenantConnectionString;

				using (tenantContext)
				{
					// Both ids must match for the mapping to count as existing, so the same child
					// can be mapped to several groups.
					GroupChildMapping updatedGroupChildEntry = await tenantContext.GroupChildMapping.FirstOrDefaultAsync(x => x.IdGroup == newGroupChildMappingEntry.IdGroup && x.IdGroupChild == newGroupChildMappingEntry.IdGroupChild);
					if (updatedGroupChildEntry == null)
					{
						//This mapping table has no name column, so duplicates are avoided by comparing the new data with the existing one
						await tenantContext.GroupChildMapping.AddAsync(newGroupChildMappingEntry);
					}
					
					await tenantContext.SaveChangesAsync();
				}
			}
		}

		/// <summary>
		/// Insert preconfigured date for Permissions table
		/// </summary>
		/// <param name="tenantDatabaseName">Tenant database name</param>
		/// <returns></returns>
		internal async Task Tenant_Data_PermissionDefault(string tenantDatabaseName)
		{
			var method = MethodBase.GetCurrentMethod();
			var fullMethodName = $"{method.DeclaringType}.{method.Name}";
			var logger = new Logger(fullMethodName);

			var tenantContext = new InstallerFlowsterTenantContext();
			// IdGroup is a string on this entity. The serialized permission body comes from the
			// embedded defaultPermissionXml resource.
			Permission newPermissionEntry = new Permission()
			{
				IdGroup = "1",
				Name = "DefaultPermission",
				Description = "This is the default permission",
				SerializedPermission = Properties.Resources.defaultPermissionXml
			};

			using (_mainContext)
			{
				if (_mainContext.MappingTenantDatabase.Count() == 0)
				{
					//Assuming that if no tenant databases are found in MappingTenantDatabase table is a standalone installation with none of the other user records

					//Compose tenant connectionstring to be used with tenantcontext
					string tenantConnectionString = DataAccessUtils.SetTenantConnectionStringBasedOnMainConnectionString(_mainConnectionString, tenantDatabaseName);
					tenantContext.connectionString = tenantConnectionString;

					using(tenantContext)
					{
						// The default is added only when the table holds no permission at all. Any
						// existing permission, whatever its name, blocks it.
						if (tenantContext.Permission.Count() == 0)
						{
							await tenantContext.Permission.AddAsync(newPermissionEntry);
						}
						await tenantContext.SaveChangesAsync();
					}
				}
				else
				{
					foreach (MappingTenantDatabase databaseEntry in _mainContext.MappingTenantDatabase.Include(x => x.Database))
					{
						//Compose tenant connectionstring to be used with tenantcontext
						string tenantConnectionString = DataAccessUtils.ComposeConnectionString(databaseEntry.Database.ServerName,
							databaseEntry.Database.SqlInstance, databaseEntry.Database.DbName, databaseEntry.Database.SQLAuthUser, 
							databaseEntry.Database.SqlAuthPassword);
						tenantContext.connectionString = tenantConnectionString;

						using (tenantContext)
						{
							if (tenantContext.Permission.Count() == 0)
							{
								await tenantContext.Permission.AddAsync(newPermissionEntry);
							}
							await tenantContext.SaveChangesAsync();
						}
					}
				}
			}
		}

		/// <summary>
		/// Insert preconfigured data into Components table
		/// </summary>
		/// <param name="tenantDatabaseName">Tenant database name</param>
		/// <param name="componentName">Component name</param>
		/// <param name="guid">Guid</param>
		/// <param name="serverName">Machine name</param>
		/// <param name="localProtocol">Component endpoint protocol</param>
		/// <param name="localAddress">Component endpoint address (IP)</param>
		/// <param name="port">Component endpoint port</param>
		/// <param name="localHostname">Component host name</param>
		/// <param name="localIp">Component IP address</param>
		/// <param name="componentType">Type of component (Publisher, Validator, Sink or SinkManager)</param>
		/// <returns></returns>
		internal async Task Tenant_Data_Components(string tenantDatabaseName, string componentName, string guid, string serverName,
			string localProtocol, string localAddress, string port, string localHostname, string localIp, string componentType)
		{
			var method = MethodBase.GetCurrentMethod();
			var fullMethodName = $"{method.DeclaringType}.{method.Name}";
			var logger = new Logger(fullMethodName);

			var tenantContext = new InstallerFlowsterTenantContext();
			Components newComponentsEntry = new Components()
			{
				Name = componentName,
				Guid = guid,
				ServerName = serverName,
				Endpoint = localProtocol + "://" + localAddress + ":" + port
			};

			using (_mainContext)
			{
				if (_mainContext.MappingTenantDatabase.Count() == 0)
				{
					//Assuming that if no tenant databases are found in MappingTenantDatabase table is a standalone installation with none of the other user records

					//Compose tenant connectionstring to be used with tenantcontext
					string tenantConnectionString = DataAccessUtils.SetTenantConnectionStringBasedOnMainConnectionString(_mainConnectionString, tenantDatabaseName);
					tenantContext.connectionString = tenantConnectionString;

					using (tenantContext)
					{
						// The standalone branch always adds a new row, so running it twice for the
						// same component gives two rows.
						await tenantContext.Components.AddAsync(newComponentsEntry);
						await tenantContext.SaveChangesAsync();
					}
				}
				else
				{
					foreach (MappingTenantDatabase databaseEntry in _mainContext.MappingTenantDatabase.Include(x => x.Database))
					{
						//Compose tenant connectionstring to be used with tenantcontext
						string tenantConnectionString = DataAccessUtils.ComposeConnectionString(databaseEntry.Database.ServerName,
							databaseEntry.Database.SqlInstance, databaseEntry.Database.DbName, databaseEntry.Database.SQLAuthUser,
							databaseEntry.Database.SqlAuthPassword);
						tenantContext.connectionString = tenantConnectionString;

						using (tenantContext)
						{
							// A component matches only on the same server name (any case), an
							// endpoint host equal to localHostname (any case) or exactly equal to
							// localIp, and a Name containing componentType. When one matches, its
							// Guid, ServerName and Endpoint are overwritten and its Name is kept.
							Components updatedComponentsEntry = await tenantContext.Components.FirstOrDefaultAsync(x =>
							x.ServerName.Equals(newComponentsEntry.ServerName, StringComparison.InvariantCultureIgnoreCase) && 
							(DataAccessUtils.ParseEndpointToHostnameOrIP(x.Endpoint).Equals(localHostname, StringComparison.InvariantCultureIgnoreCase) ||
							DataAccessUtils.ParseEndpointToHostnameOrIP(x.Endpoint).Equals(localIp)) && x.Name.ToLower().Contains(componentType.ToLower()));
							if (updatedComponentsEntry == null)
							{
								await tenantContext.Components.AddAsync(newComponentsEntry);
							}
							else
							{
								updatedComponentsEntry.Guid = newComponentsEntry.Guid;
								updatedComponentsEntry.ServerName = newComponentsEntry.ServerName;
								updatedComponentsEntry.Endpoint = newComponentsEntry.Endpoint;
							}
							await tenantContext.SaveChangesAsync();
						}
					}
				}
			}
		}

		/// <summary>
		/// Insert preconfigured data associated with RunTimeType table
		/// </summary>
		/// <param name="tenantDatabaseName">Tenant database name</param>
		internal async Task Tenant_Data_RuntimeType(string tenantDatabaseName)
		{
			var method = MethodBase.GetCurrentMethod();
			var fullMethodName = $"{method.DeclaringType}.{method.Name}";
			var logger = new Logger(fullMethodName);

			var tenantContext = new InstallerFlowsterTenantContext();
			// No Ids are set here, so the database assigns them. Rows are matched by name only.
			List<RuntimeType> newRuntimeTypeEntries = new List<RuntimeType>()
			{
				new RuntimeType{Name="Windows (Default)"},
				new RuntimeType{Name="Datacore DCenter"},
				new RuntimeType{Name="Linux"}
			};

			using (_mainContext)
			{
				if (_mainContext.MappingTenantDatabase.Count() == 0)
				{
					//Assuming that if no tenant databases are found in MappingTenantDatabase table is a standalone installation with none of the other user records

					//Compose tenant connectionstring to be used with tenantcontext
					string tenantConnectionString = DataAccessUtils.SetTenantConnectionStringBasedOnMainConnectionString(_mainConnectionString, tenantDatabaseName);
					tenantContext.connectionString = tenantConnectionString;

					using (tenantContext)
					{
						// The standalone branch adds all three names without checking for rows
						// that already exist.
						await tenantContext.RuntimeType.AddRangeAsync(newRuntimeTypeEntries);
						await tenantContext.SaveChangesAsync();
					}
				}
				else
				{
					foreach (MappingTenantDatabase databaseEntry in _mainContext.MappingTenantDatabase.Include(x => x.Database))
					{
						//Compose tenant connectionstring to be used with tenantcontext
						string tenantConnectionString = DataAccessUtils.ComposeConnectionString(databaseEntry.Database.ServerName,
							databaseEntry.Database.SqlInstance, databaseEntry.Database.DbName, databaseEntry.Database.SQLAuthUser,
							databaseEntry.Database.SqlAuthPassword);
						tenantContext.connectionString = tenantConnectionString;

						using (tenantContext)
						{
							foreach (RuntimeType newRuntimetypeEntry in newRuntimeTypeEntries)
							{
								// Name matching ignores case, so "linux" already stored counts as
								// present and is not added again.
								bool runtimeTypeEntryExists = await tenantContext.RuntimeType.AnyAsync(x => x.Name.Equals(newRuntimetypeEntry.Name, StringComparison.InvariantCultureIgnoreCase));
								if (!runtimeTypeEntryExists)
								{
									await tenantContext.RuntimeType.AddAsync(newRuntimetypeEntry);
								}
							}
						}
					}
				}
			}
		}
	}
}
