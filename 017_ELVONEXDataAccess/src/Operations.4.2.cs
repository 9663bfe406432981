/*
 * Resolves the account bound to the REST API service portal and returns it as "domain\identifier".
 * It chains three lookups in the tenant database: the first ServicePortal whose name or
 * description contains "restapi", the first ServicePortalUser linked to that portal, and that
 * user's GroupChild row. The result starts as "notRetrieved" and keeps that value only when an
 * exception is caught.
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
        /// Gets restapi user in domain\account format
        /// </summary>
        public static string GetRestApiUser_Tenant(
                                            string tenantServer, string tenantInstance, string tenantDatabaseName,
                                            string tenantAuthentication, string tenantUser, string tenantPassword)
        {
            // get method info for infoLog
            MethodBase methodInfo = MethodInfo.GetCurrentMethod();
            string infoLogString = String.Format("{0}.{1}", methodInfo.DeclaringType, methodInfo.Name);
            // Declared before the using block so the value survives the catch, which does not
            // return.
            string restApiUsername = "notRetrieved";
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
                    // When no portal matches, FirstOrDefault on the int Id gives 0, and the next
                    // query then looks for users of portal 0.
                    int restApiServicePortalClientId = db.ServicePortal.Where(x => x.Name.ToLower().Contains("restapi") || x.Description.ToLower().Contains("restapi")).Select(x=>x.Id).FirstOrDefault();
                    // IdGroupChild of the first linked row, or 0 when the portal has no user.
                    int restApiUserId = db.ServicePortalUser.Where(x => x.IdServicePortal == restApiServicePortalClientId).Select(x=>x.IdGroupChild).FirstOrDefault();
                    // Domain and Identifier come from two separate queries and are joined with a
                    // backslash, e.g. "CORP" and "svc_rest" give "CORP\svc_rest"; with no matching
                    // GroupChild both parts are null and concatenate as empty, giving just "\".
                    restApiUsername = db.GroupChild.Where(x => x.Id == restApiUserId).Select(x=>x.Domain.Trim()).FirstOrDefault() + "\\" + db.GroupChild.Where(x => x.Id == restApiUserId).Select(x=>x.Identifier.Trim()).FirstOrDefault();
                }
                catch (Exception ex)
                {
                    // log debug exception for debug
                    RenviRio.DebugFlowster.WriteException(ex, infoLogString, String.Format("failed to retrieve RestAPI User"));
                    // Logs the wrapped exception as a second entry when one exists.
                    if (ex.InnerException != null)
                        RenviRio.DebugFlowster.WriteException(ex.InnerException, infoLogString, String.Format("failed to retrieve RestAPI User --  inner"));                }
            }
            // Returned after the context has been disposed, on both the success and failure paths.
            return restApiUsername;
        }
    }
}
