/*
 * Returns the Guid column of the first Components row in a tenant database. The connection string
 * is built from the tenant parameters and set on a new InstallerFlowsterTenantContext, and a
 * single query reads the value. Failures are logged and reported as "notRetrieved".
 */
using System;
using System.Linq;
using System.Reflection;

using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RenviRio;



namespace ELVONEX.DataAccess
{
    public partial class Operations
    {
        /// <summary>
        /// retrieves the platform guid for first component in dbo.components, proper for on-premise deployments
        /// </summary>
        public static string GetPlatformGuid_Tenant(
                                            string tenantServer, string tenantInstance, string tenantDatabaseName,
                                            string tenantAuthentication, string tenantUser, string tenantPassword)
        {
            // get method info for infoLog
            MethodBase methodInfo = MethodInfo.GetCurrentMethod();
            // Log tag reads "ELVONEX.DataAccess.Operations.GetPlatformGuid_Tenant".
            string infoLogString = String.Format("{0}.{1}", methodInfo.DeclaringType, methodInfo.Name);
            // Disposed on both return paths.
            using (var db = new InstallerFlowsterTenantContext())
            {
                string connectionString = string.Empty;
                // Only the exact, case-sensitive value "windows" gives integrated security; any
                // other value uses tenantUser and tenantPassword.
                if (tenantAuthentication == "windows")
                {
                    // An empty or "0" instance means the default instance; otherwise Data Source
                    // becomes server\instance, e.g. "sql01\INST".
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
                // Must be set before the query below.
                db.connectionString = connectionString;
                try
                {
                    // No ordering is applied, so "first" is whichever row the database returns
                    // first; an empty table gives null, not the sentinel.
                    return db.Components.Select(x => x.Guid).FirstOrDefault();
                }
                catch (Exception ex)
                {
                    // log debug exception for debug
                    RenviRio.DebugFlowster.WriteException(ex, infoLogString, String.Format("failed to retrieve entry from Components -- inner"));
                    // Unlike the sibling lookups, no separate entry is written for an inner
                    // exception.
                    return "notRetrieved";
                }
            }
        }
    }
}
