/*
 * Finds the runtime group this machine belongs to in a tenant database and returns its GroupName.
 * After the usual connection-string setup it scans db.RuntimeBinding for the first row whose
 * endpoint host equals the local IP or hostname. It takes that row's IdRuntimeGroup and queries
 * RuntimeGroup for that Id. Any exception is logged and answered with "notRetrieved".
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
        /// retrieves the entry from dbo.RuntimeGroup searching by hostname and local ipaddress respectively. The function returns the group name
        /// </summary>
        public static string GetExecutionGroupName_Tenant(
                                            string tenantServer, string tenantInstance, string tenantDatabaseName,
                                            string tenantAuthentication, string tenantUser, string tenantPassword,
                                            string localIp, string localHostname)
        {
            // get method info for infoLog
            MethodBase methodInfo = MethodInfo.GetCurrentMethod();
            string infoLogString = String.Format("{0}.{1}", methodInfo.DeclaringType, methodInfo.Name);
            // Disposed on both return paths.
            using (var db = new InstallerFlowsterTenantContext())
            {
                string connectionString = string.Empty;
                // Only the exact value "windows" gives integrated security; an empty or "0"
                // instance targets the default instance.
                if (tenantAuthentication == "windows")
                {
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
                    string idEntryHostnameOrIP = string.Empty;
                    // Stays 0 if no binding matches this machine.
                    int idRuntimeGroupInBindingTable = 0;
                    // The first matching binding wins; the break ignores later ones.
                    foreach (RuntimeBinding node in db.RuntimeBinding)
                    {
                        idEntryHostnameOrIP = ParseEndpointToHostnameOrIP(node.Endpoint);
                        // The IP test compares trimmed strings exactly and the hostname test also
                        // ignores case; this method takes localIp before localHostname, the
                        // reverse of the component and portal lookups.
                        if (idEntryHostnameOrIP.Trim() == localIp.Trim() || idEntryHostnameOrIP.ToLower().Trim() == localHostname.ToLower().Trim())
                        {
                            idRuntimeGroupInBindingTable = node.IdRuntimeGroup;
                            break;
                        }
                    }
                    // With no binding match this searches for Id 0; when no RuntimeGroup has that
                    // Id, FirstOrDefault returns null, which is passed back as is rather than
                    // "notRetrieved".
                    return db.RuntimeGroup.Where(x => x.Id == idRuntimeGroupInBindingTable).Select(x => x.GroupName).FirstOrDefault();
                }
                catch (Exception ex)
                {
                    // Only one exception is logged: the inner one when present, otherwise the
                    // outer one; both branches return the same sentinel.
                    if (ex.InnerException != null)
                    {
                        RenviRio.DebugFlowster.WriteException(ex.InnerException, infoLogString, String.Format("failed to retrieve entry from Runtime_Group"));
                        return "notRetrieved";
                    }
                    else
                    {
                        RenviRio.DebugFlowster.WriteException(ex, infoLogString, String.Format("failed to retrieve entry from Runtime_Group"));
                        return "notRetrieved";
                    }
                    
                }
            }
        }
    }
}
