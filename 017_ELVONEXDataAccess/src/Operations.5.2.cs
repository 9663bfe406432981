/*
 * Returns the GroupName of every RuntimeGroup row in a tenant database as a list of strings and
 * logs that list on success. The connection string is built from the tenant parameters as in the
 * other tenant lookups and set on a new InstallerFlowsterTenantContext before the query. When the
 * query fails the list holds the single entry "notRetrieved", so callers get a one-element list
 * rather than an exception.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;

using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RenviRio;



namespace ELVONEX.DataAccess
{
    public partial class Operations
    {
        /// <summary>
        /// retrieves all entries from dbo.RuntimeGroup. The function returns the list of group names
        /// </summary>
        public static List<string> GetExecutionGroupsList_Tenant(
                                            string tenantServer, string tenantInstance, string tenantDatabaseName,
                                            string tenantAuthentication, string tenantUser, string tenantPassword)
        {
            // get method info for infoLog
            MethodBase methodInfo = MethodInfo.GetCurrentMethod();
            string infoLogString = String.Format("{0}.{1}", methodInfo.DeclaringType, methodInfo.Name);
            // Disposed after the return below.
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
                db.connectionString = connectionString;
                // Created before the try so the catch can add to it; if the query itself throws,
                // the assignment below never happens and the sentinel goes into this empty list.
                List<string> executionGroupsStringArray = new List<string>();
                try
                {
                    // Reads the whole table; an empty table yields an empty list, not the
                    // sentinel.
                    executionGroupsStringArray = db.RuntimeGroup.Select(x => x.GroupName).ToList();
                    // Groups "Default" and "Batch", for example, are logged as "retrieved
                    // execution groups list: Default, Batch".
                    RenviRio.DebugFlowster.WriteInfo(infoLogString, "retrieved execution groups list: " + string.Join(", ", executionGroupsStringArray.ToArray()));
                }
                catch (Exception ex)
                {
                    // Only one exception is logged: the inner one when present, otherwise the
                    // outer one.
                    if (ex.InnerException != null)
                    {
                        RenviRio.DebugFlowster.WriteException(ex.InnerException, infoLogString, String.Format("failed to retrieve execution groups list -- inner"));
                        executionGroupsStringArray.Add("notRetrieved");
                    }
                    else
                    {
                        RenviRio.DebugFlowster.WriteException(ex, infoLogString, String.Format("failed to retrieve execution groups list"));
                        executionGroupsStringArray.Add("notRetrieved");
                    }
                    
                }
                // Returned from inside the using block; the context is disposed as the method
                // exits.
                return executionGroupsStringArray;
            }

        }
    }
}
