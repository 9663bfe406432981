/*
 * Builds a FlowsterInstanceVM from the first row of FlowsterInstance and the first row of
 * InstanceFolder in a tenant database. The connection string is built from the tenant parameters
 * as in the other tenant lookups and set on a new InstallerFlowsterTenantContext before either
 * query. The two rows are read separately, with no link between them. Any failure is logged and
 * reported as a view model whose four fields all read "notRetrieved".
 */
using System;
using System.Linq;
using System.Reflection;

using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RenviRio;
using ELVONEX.DataAccess.ViewModels;



namespace ELVONEX.DataAccess
{
    public partial class Operations
    {
        /// <summary>
        /// retrieves the first entries from dbo.FlowsterInstance and dbo.InstanceFolder. The function returns the entries in a View model.
        /// </summary>
        public static FlowsterInstanceVM GetFirstFlowsterInstanceInfo_Tenant(
                                            string tenantServer, string tenantInstance, string tenantDatabaseName,
                                            string tenantAuthentication, string tenantUser, string tenantPassword)
        {
            // get method info for infoLog
            MethodBase methodInfo = MethodInfo.GetCurrentMethod();
            string infoLogString = String.Format("{0}.{1}", methodInfo.DeclaringType, methodInfo.Name);
            // Disposed on both return paths.
            using (var db = new InstallerFlowsterTenantContext())
            {
                string connectionString = string.Empty;
                // Only the exact value "windows" gives integrated security; any other value uses
                // tenantUser and tenantPassword.
                if (tenantAuthentication == "windows")
                {
                    // An empty or "0" instance means the default instance; otherwise Data Source
                    // becomes server\instance.
                    if (string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                    {
                        connectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true", tenantServer, tenantDatabaseName);
                    }
                    else
                    {
                        connectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};Integrated Security=true;MultipleActiveResultSets=true", tenantServer, tenantInstance, tenantDatabaseName);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                    {
                        connectionString = string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true", tenantServer, tenantDatabaseName, tenantUser, tenantPassword);
                    }
                    else
                    {
                        connectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};User Id={3};Password={4};MultipleActiveResultSets=true", tenantServer, tenantInstance, tenantDatabaseName, tenantUser, tenantPassword);
                    }
                }
                // Must be set before the queries below.
                db.connectionString = connectionString;
                try
                {
                    // No ordering is applied, so this is whichever row the database returns first;
                    // on an empty table FirstOrDefault yields null.
                    FlowsterInstance instanceSettings = db.FlowsterInstance.FirstOrDefault();
                    InstanceFolder instanceFolder = db.InstanceFolder.FirstOrDefault();
                    // If either table is empty, the null row makes this initializer throw, and the
                    // catch turns that into the notRetrieved model.
                    FlowsterInstanceVM vm = new FlowsterInstanceVM
                    {
                       InstanceName = instanceSettings.Name,
                       InstanceDescription = instanceSettings.Description,
                       InstanceFolderName = instanceFolder.Folder,
                       InstanceFolderDescription = instanceFolder.Description
                    };

                    return vm;
                }
                catch (Exception ex)
                {
                    // log debug exception for debug
                    RenviRio.DebugFlowster.WriteException(ex, infoLogString, String.Format("failed to retrieve entry from FlowsterInstance"));
                    // Writes a second entry for the wrapped exception, marked with "--  inner".
                    if (ex.InnerException != null)
                        RenviRio.DebugFlowster.WriteException(ex.InnerException, infoLogString, String.Format("failed to retrieve entry from FlowsterInstance --  inner"));
                    // Every field carries the sentinel, so callers can test any one of them.
                    return new FlowsterInstanceVM { InstanceName = "notRetrieved", InstanceDescription = "notRetrieved", InstanceFolderName = "notRetrieved", InstanceFolderDescription = "notRetrieved" };
                }
            }
        }
    }
}
