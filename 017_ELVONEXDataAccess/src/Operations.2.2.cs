/*
 * Reads a service portal's row from the tenant database and packs its name, description, hash,
 * port and, for the "portal" type, its network share setting into a WebPortalInstallerVM. After
 * building the connection string like the other tenant lookups, it walks db.ServicePortal once. A
 * "restapi" request matches on name or description alone; any other type also needs the portal
 * URL's host to be this machine. Settings are loaded only for a host-matched portal, and errors
 * come back as a view model filled with "notRetrieved".
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;

using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RenviRio;
using ELVONEX.DataAccess.ViewModels;



namespace ELVONEX.DataAccess
{
    public partial class Operations
    {
        /// <summary>
        /// retrieves the webportal information entry from dbo.ServicePortals for a specified service searching by hostname and local ipaddress respectively. The function returns the entries in a View model.
        /// </summary>
        public static WebPortalInstallerVM GetServicePortalInfo_Tenant(
                                            string tenantServer, string tenantInstance, string tenantDatabaseName,
                                            string tenantAuthentication, string tenantUser, string tenantPassword,
                                            string servicePortalType, string localHostname, string localIp)
        {
            // get method info for infoLog
            MethodBase methodInfo = MethodInfo.GetCurrentMethod();
            string infoLogString = String.Format("{0}.{1}", methodInfo.DeclaringType, methodInfo.Name);
            // Disposed on both return paths.
            using (var db = new InstallerFlowsterTenantContext())
            {
                string connectionString = string.Empty;
                // Only the exact value "windows" gives integrated security; an empty or "0"
                // instance targets the default instance, any other is appended after a backslash.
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
                db.connectionString = connectionString;
                try
                {
                    string idEntryHostnameOrIP = string.Empty;
                    // Starts as an empty ServicePortal so the mapping below still runs when no row
                    // matches; if its Url is then null, the Split below throws and the catch
                    // returns the notRetrieved model.
                    ServicePortal selectedPortalEntry = new ServicePortal();
                    List<ServicePortalSetting> settingsList = new List<ServicePortalSetting>();
                    foreach (ServicePortal portal in db.ServicePortal)
                    {
                        // The type test ignores case. The REST API portal is picked whatever host
                        // it runs on, and its settingsList stays empty.
                        if (servicePortalType.ToLower() == "restapi")
                        {
                            // A Name or Description containing the type string is enough; when
                            // Name does not already match, a null Description throws into the
                            // catch.
                            if(portal.Name.ToLower().Contains(servicePortalType.ToLower()) || portal.Description.ToLower().Contains(servicePortalType.ToLower()))
                            {
                                selectedPortalEntry = portal;
                                break;
                            }
                        }
                        else
                        {
                            idEntryHostnameOrIP = ParseEndpointToHostnameOrIP(portal.Url);
                            // Both the name/description test and the host test must pass; the host
                            // test compares the trimmed IP exactly, or the hostname
                            // case-insensitively, against what ParseEndpointToHostnameOrIP
                            // extracted from Url.
                            if ((portal.Name.ToLower().Contains(servicePortalType.ToLower()) || portal.Description.ToLower().Contains(servicePortalType.ToLower()))
                                && (idEntryHostnameOrIP.Trim() == localIp.Trim() || idEntryHostnameOrIP.ToLower().Trim() == localHostname.ToLower().Trim()))
                            {
                                selectedPortalEntry = portal;
                                // Runs while the ServicePortal enumeration is still open, which
                                // MultipleActiveResultSets=true in the connection string allows;
                                // only settings whose IdServicePortal equals the chosen portal's
                                // Id are loaded.
                                settingsList = db.ServicePortalSetting.Where(x => x.IdServicePortal == selectedPortalEntry.Id).ToList();
                                break;
                            }
                        }
                    }
                    WebPortalInstallerVM vm = new WebPortalInstallerVM();
                    vm.PortalName = selectedPortalEntry.Name;
                    vm.PortalDescription = selectedPortalEntry.Description;
                    vm.PortalHash = selectedPortalEntry.Hash;
                    vm.PortalPort = selectedPortalEntry.Url.Split(':').LastOrDefault().TrimEnd('/');
                    // NetworkShare stays null for every type except "portal".
                    vm.PortalNetworkShare = null;
                    // Setting names match case-insensitively because string.Compare is called with
                    // ignoreCase true; with no such setting FirstOrDefault gives null.
                    if (servicePortalType.ToLower() == "portal")
                        vm.PortalNetworkShare = settingsList.Where(x => string.Compare(x.Name, "NetworkShare", true) == 0).Select(x => x.Value).FirstOrDefault();

                    return vm;
                }
                catch (Exception ex)
                {
                    // log debug exception for debug
                    RenviRio.DebugFlowster.WriteException(ex, infoLogString, String.Format("failed to retrieve entry from Service_Portal"));
                    // The "--  inner" suffix tells this entry apart from the outer one above.
                    if (ex.InnerException != null)
                        RenviRio.DebugFlowster.WriteException(ex.InnerException, infoLogString, String.Format("failed to retrieve entry from Service_Portal --  inner"));
                    // PortalNetworkShare is not set in this sentinel model, so it keeps its
                    // default.
                    return new WebPortalInstallerVM { PortalName = "notRetrieved", PortalDescription="notRetrieved", PortalHash="notRetrieved", PortalPort ="notRetrieved"  } ;
                }
            }
        }
    }
}
