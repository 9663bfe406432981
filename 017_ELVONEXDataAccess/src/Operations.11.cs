/*
 * Looks up the Components row for a named service bound to this machine in a tenant database and
 * returns the port part of its endpoint. It builds a SQL Server connection string from the tenant
 * parameters and sets it on a fresh InstallerFlowsterTenantContext. It then walks db.Components,
 * keeping the first row whose endpoint host matches the local IP or hostname and whose Name
 * contains the service name. Any exception is logged and turned into the string "notRetrieved".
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
        /// retrieves the entry from dbo.components for a specified service searching by hostname and local ipaddress respectively. The function returns the Endpoint
        /// </summary>
        public static string GetServicePortFromComponents_Tenant(
                                            string tenantServer, string tenantInstance, string tenantDatabaseName,
                                            string tenantAuthentication, string tenantUser, string tenantPassword,
                                            string serviceName, string localHostname, string localIp)
        {
            // get method info for infoLog
            MethodBase methodInfo = MethodInfo.GetCurrentMethod();
            // Log tag reads "ELVONEX.DataAccess.Operations.GetServicePortFromComponents_Tenant",
            // because a Type formats as its full name.
            string infoLogString = String.Format("{0}.{1}", methodInfo.DeclaringType, methodInfo.Name);
            // The context is disposed when this block ends, on the success return and on the catch
            // return alike.
            using (var db = new InstallerFlowsterTenantContext())
            {
                string connectionString = string.Empty;
                // Only the exact, case-sensitive value "windows" selects integrated security; any
                // other value, null included, falls through to the SQL login branch that embeds
                // tenantUser and tenantPassword.
                if (tenantAuthentication == "windows")
                {
                    // An empty instance or "0" means the default instance, so Data Source is the
                    // bare server; otherwise server and instance are joined with a backslash, e.g.
                    // "sql01" and "INST" give "Data Source=sql01\INST".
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
                // Must be set before the first query on db below.
                db.connectionString = connectionString;
                try
                {
                    string idEntryHostnameOrIP = string.Empty;
                    Components selectedComponentEntry = new Components();
                    string entryEndpoint = string.Empty;

                    // The first row passing both tests wins and the break skips any later matches.
                    foreach (Components component in db.Components)
                    {
                        idEntryHostnameOrIP = ParseEndpointToHostnameOrIP(component.Endpoint);
                        // The IP test compares trimmed strings exactly, while the hostname test
                        // also ignores case; a null localIp or localHostname throws here and ends
                        // in the catch.
                        if (idEntryHostnameOrIP.Trim() == localIp.Trim() || idEntryHostnameOrIP.ToLower().Trim() == localHostname.ToLower().Trim())
                        {
                            // Containment rather than equality, case-insensitive: a serviceName of
                            // "Agent" also matches a component named "MyAgentHost".
                            if (component.Name.ToLower().Contains(serviceName.ToLower()))
                            {
                                entryEndpoint = component.Endpoint;
                                break;
                            }
                        }
                    }

                    string selectedComponentEndpoint = entryEndpoint.Split(':').LastOrDefault().TrimEnd('/');

                    return selectedComponentEndpoint;
                }
                catch (Exception ex)
                {
                    // log debug exception for debug
                    RenviRio.DebugFlowster.WriteException(ex, infoLogString, String.Format("failed to retrieve entry from dbo.Components for filter {0}", serviceName));
                    // Logs the wrapped exception as a second entry, with the same message, when
                    // one exists.
                    if (ex.InnerException != null)
                        RenviRio.DebugFlowster.WriteException(ex.InnerException, infoLogString, String.Format("failed to retrieve entry from dbo.Components for filter {0}", serviceName));
                    // Callers get this sentinel instead of an exception, so they must compare
                    // against "notRetrieved" to detect failure.
                    return "notRetrieved";
                }
            }

        }
    }
}
