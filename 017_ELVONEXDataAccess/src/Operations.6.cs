/*
 * Registers a web portal installation in a tenant database, then records it as a component in one
 * or more tenant databases that a main database lists. The single method first opens a tenant
 * context built from the given server, instance and credentials. It upserts app settings, a
 * service portal row, that portal's feature row and its portal settings, each in its own try so
 * that a failure is logged and the next step still runs. Later steps find the service portal again
 * by matching the host in its URL against the local hostname or IP and requiring "portal" in its
 * name or description. It then opens the main context and upserts a WebPortal component row either
 * into the same tenant database, when the main database lists none, or into each listed database.
 */
using ELVONEX.Logging;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Helpers.Cryptography;
using RenviRio;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace ELVONEX.DataAccess
{
    public partial class Operations
    {
        #region databaseinsert
        /// <summary>
        /// Returns nothing and reports failures only through DebugFlowster, so callers cannot tell
        /// from the result whether any row was written. The tenant section and each per-database
        /// component step catch their own exceptions. Opening the main context, counting its
        /// Databases and enumerating them are not inside any try, so failures there reach the
        /// caller. The tenant parameters are used twice: once for the settings work and again for
        /// the component row when the main database lists no tenants.
        /// </summary>
        public static void DatabaseInsert_Tenant_InitialMigration_WebPortal(
            string tenantServer,
            string tenantInstance,
            string tenantDatabaseName,
            string tenantAuthentication,
            string tenantUser,
            string tenantPassword,
            string portalName,
            string portalDescription,
            string portalHash,
            string localAddress,
            string portalPort,
            string portalNetworkShare,
            string localIp,
            string platformGuid,
            string localHostname,
            string domainFull,
            string localProtocol,
            string authentication,
            string mainServer,
            string mainInstance,
            string mainDatabaseName,
            string mainAuthentication,
            string mainUser,
            string mainPassword,
            string webPortalAddressForCallback)
        {
            // Builds a "DeclaringType.MethodName" string once. Every WriteInfo and WriteException
            // call below passes it, so all log lines from this method carry the same context.
            MethodBase method = System.Reflection.MethodInfo.GetCurrentMethod();
            var currentMethodInfo = $"{method.DeclaringType}.{method.Name}";


            //Db Operations
            using(InstallerFlowsterTenantContext _tenantDbContext = new InstallerFlowsterTenantContext())
            {
                string conString = string.Empty;
                // Only the exact lowercase string "windows" selects integrated security. Any other
                // value, including "Windows", falls through to SQL login with tenantUser and
                // tenantPassword.
                if(tenantAuthentication == "windows")
                {
                    // An empty instance or the literal "0" means the default instance, so only the
                    // server goes into Data Source. For example, server "sql01" with instance "0"
                    // gives "Data Source=sql01". With instance "INST" it gives "Data
                    // Source=sql01\INST" through the escaped backslash below.
                    if(string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                    {
                        conString = $"Data Source={tenantServer};Initial Catalog={tenantDatabaseName};Integrated Security=true;MultipleActiveResultSets=true";
                    }
                    else
                    {
                        conString = $"Data Source={tenantServer}\\{tenantInstance};Initial Catalog={tenantDatabaseName};Integrated Security=true;MultipleActiveResultSets=true";
                    }
                }
                else
                {
                    if(string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                    {
                        conString = $"Data Source={tenantServer};Initial Catalog={tenantDatabaseName};User Id={tenantUser};Password={tenantPassword};MultipleActiveResultSets=true";
                    }
                    else
                    {
                        conString = $"Data Source={tenantServer}\\{tenantInstance};Initial Catalog={tenantDatabaseName};User Id={tenantUser};Password={tenantPassword};MultipleActiveResultSets=true";
                    }
                }
                // The context reads its connection from this field, so it must be set before the
                // first query or SaveChanges below.
                _tenantDbContext.connectionString = conString;
                
                // Outer guard for the whole tenant section. It mainly catches what escapes the
                // inner tries, such as the servicePortalId query further down. When that happens
                // the remaining steps of this section are skipped.
                try
                {
                    //Appsetting

                    try
                    {
                        AppSetting newAppSettingEntry = new AppSetting()
                        {
                            Name = "UserPortalUrl",
                            Value = string.Format("{0}://{1}:{2}/", localProtocol, localAddress, portalPort)
                        };

                        // Enumerates the whole AppSetting table and compares names
                        // case-insensitively. The loop does not stop at the first hit, so
                        // duplicates only keep the flag true.
                        bool hasEntry = false;

                        foreach (AppSetting appSetting in _tenantDbContext.AppSetting)
                        {
                            if (appSetting.Name.ToLower() == newAppSettingEntry.Name.ToLower())
                            {
                                hasEntry = true;
                            }
                        }
                        if (!hasEntry)
                        {
                            _tenantDbContext.AppSetting.Add(newAppSettingEntry);
                            _tenantDbContext.SaveChanges();
                        }
                        else
                        {
                            // On an existing entry only Value is overwritten. The first row whose
                            // lowercased name matches is chosen, and FirstOrDefault is expected to
                            // find it because the scan above already did.
                            _tenantDbContext.AppSetting.Where(x => x.Name.ToLower() == newAppSettingEntry.Name.ToLower()).FirstOrDefault().Value = newAppSettingEntry.Value;
                            _tenantDbContext.SaveChanges();
                        }
                    }
                    catch(Exception ex)
                    {
                        DebugFlowster.WriteException(ex, currentMethodInfo, string.Format("failed to insert dbo.App_Setting dbEntries to {0}", tenantDatabaseName));
                    }

                    //Service_portal

                    int selectedServicePortalId = -1;
                    try
                    {
                        // Builds the candidate row with the same URL format as UserPortalUrl.
                        // Image comes from the embedded Icon_FS_Portal resource, and IsShown is
                        // only set here, on insert.
                        ServicePortal newSp = new ServicePortal()
                        {
                            Name = portalName,
                            Description = portalDescription,
                            Hash = portalHash,
                            Url = string.Format("{0}://{1}:{2}/", localProtocol, localAddress, portalPort),
                            IsShown = true,
                            Image = Properties.Resources.Icon_FS_Portal
                        };

                        bool hasEntry = false;

                        // An existing portal counts as this installation when the host parsed from
                        // its Url equals localHostname or localIp, and its Name or Description
                        // contains "portal" in any case. The parsed host is lowercased but
                        // localHostname is compared as passed, so a hostname match needs it to
                        // arrive in lowercase. The first such row wins because of the break.
                        foreach (ServicePortal sp in _tenantDbContext.ServicePortal)
                        {
                            string urlHostname = ParseEndpointToHostnameOrIP(sp.Url);
                            if((urlHostname.ToLower() == localHostname || urlHostname == localIp)
                                && (sp.Name.ToLower().Contains("portal") || sp.Description.ToLower().Contains("portal")))
                            {
                                hasEntry = true;
                                selectedServicePortalId = sp.Id;
                                break;
                            }
                        }

                        if (!hasEntry)
                        {
                            _tenantDbContext.ServicePortal.Add(newSp);
                            _tenantDbContext.SaveChanges();
                        }
                        else
                        {
                            // Updates Name, Description, Hash and Url of the matched row by id.
                            // IsShown and Image keep their stored values.
                            var updateEntry = _tenantDbContext.ServicePortal.Where(x => x.Id == selectedServicePortalId).FirstOrDefault();
                            updateEntry.Name = newSp.Name;
                            updateEntry.Description = newSp.Description;
                            updateEntry.Hash = newSp.Hash;
                            updateEntry.Url = newSp.Url;
                            _tenantDbContext.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logs the outer exception and, when present, its inner exception, so the
                        // database error that SaveChanges wraps also reaches the log.
                        DebugFlowster.WriteException(ex, currentMethodInfo, string.Format("failed to insert dbo.Service_Portal dbEntries to {0}", tenantDatabaseName));
                        if (ex.InnerException != null)
                            DebugFlowster.WriteException(ex.InnerException, currentMethodInfo, string.Format("inner -- failed to insert dbo.Service_Portal dbEntries to {0}", tenantDatabaseName));
                    }

                    // Looks the portal id up again instead of reading newSp.Id, so it works for
                    // both the insert and the update branch. This version trims the parsed host
                    // and lowercases localHostname. When nothing matches, FirstOrDefault yields 0,
                    // and that 0 becomes IdServicePortal for the feature and settings rows below.
                    // This query sits outside any inner try, so an exception here ends the tenant
                    // section through the outer catch.
                    int servicePortalId = _tenantDbContext.ServicePortal.Where(
                        x => (ParseEndpointToHostnameOrIP(x.Url).ToLower().Trim() == localHostname.ToLower() || ParseEndpointToHostnameOrIP(x.Url).ToLower().Trim() == localIp)
                        && (x.Name.ToLower().Contains("portal") || x.Description.ToLower().Contains("portal"))).Select(x => x.Id).FirstOrDefault();

                    //Service_Portal_Feature
                    try
                    {
                        // Default feature flags for a new portal. Everything is enabled except
                        // Agent.
                        ServicePortalFeature newSpf = new ServicePortalFeature()
                        {
                            IdServicePortal = servicePortalId,
                            Setting = true,
                            Security = true,
                            Agent = false,
                            Configuration = true,
                            SessionOptions = true
                        };

                        // Inserts only when no feature row exists for this portal id. Existing
                        // feature rows are never changed, so rerunning keeps flags an
                        // administrator has edited.
                        bool hasEntry = false;

                        foreach (ServicePortalFeature spf in _tenantDbContext.ServicePortalFeature)
                        {
                            if (spf.IdServicePortal == newSpf.IdServicePortal)
                            {
                                hasEntry = true;
                            }
                        }

                        if (!hasEntry)
                        {
                            _tenantDbContext.ServicePortalFeature.Add(newSpf);
                            _tenantDbContext.SaveChanges();
                        }
                    }
                    catch(Exception ex)
                    {
                        DebugFlowster.WriteException(ex, currentMethodInfo, string.Format("failed to insert dbo.Service_Portal_Feature dbEntries to {0}", tenantDatabaseName));
                    }

                    //Service_Portal_Setting
                    try
                    {
                        // Six default portal settings, each tied to servicePortalId. The
                        // Description strings hold English and German help text shown with the
                        // setting.
                        List<ServicePortalSetting> entries = new List<ServicePortalSetting>()
                        {
                            new ServicePortalSetting()
                            {
                                IdServicePortal = servicePortalId,
                                Name = "NetworkShare",
                                Value = portalNetworkShare,
                                Description = "Network Share path for upload files.\r\n\r\nVerzeichniss für Detaiupload über das Flowster Portal mittels Filebrowser"
                            },
                            new ServicePortalSetting()
                            {
                                IdServicePortal = servicePortalId,
                                Name = "CacheTasksInSession",
                                Value = "no",
                                Description = "Set 'yes' or 'no' depending if you want portal categories rights to be cached.\r\n\r\nKonfiguration des Portal Cachings für die Workflow Kategorien.\r\nyes = Cache aktiv\r\nno = Cache deaktiviert\r\n\r\nDer Cache wird bei der Erstanmeldung des Nutzers erstellt."
                            },
                            new ServicePortalSetting()
                            {
                                IdServicePortal = servicePortalId,
                                Name = "Hide-Logout",
                                Value = "false",
                                Description = "Set 'true' or 'false' depending if you want portal logout button to be hidden or not.\r\n\r\nOption zum Ausblenden des Abmelde Button im Portal.\r\ntrue = Button wir ausgeblendet\r\nfalse = Button wir eingeblendet"
                            },
                            new ServicePortalSetting()
                            {
                                IdServicePortal = servicePortalId,
                                Name = "Hide-RefreshCategories",
                                Value = "false",
                                Description = "Set 'true' or 'false' depending if you want portal refresh categories button to be hidden or not.\r\n\r\nOption zum Ausblenden des Kategorie Refreshbuttons auf dem Portal.\r\ntrue = Button wir ausgeblendet\r\nfalse = Button wir eingeblendet"
                            },
                            new ServicePortalSetting()
                            {
                                IdServicePortal = servicePortalId,
                                Name = "Hide-PersistState",
                                Value = "false",
                                Description = "Set 'true' or 'false' depending if you want portal persist state button to be hidden or not.\r\n\r\nOption zum ausblenden der Option persistiere Workflows über das Portal auszuführen oder den Status zu löschen.\r\ntrue = Optionen werden ausgeblendet\r\nfalse = Optionen werden eingeblendet"
                            },
                            new ServicePortalSetting()
                            {
                                IdServicePortal = servicePortalId,
                                Name = "Hide-Restart",
                                Value = "false",
                                Description = "Set 'true' or 'false' depending if you want portal persist state button to be hidden or not.\r\n\r\nOption zum Ausblenden des Workflow Restart Button im Verlauf eines Nutzers auf dem Portal. Diese Option erlaubt es den Nutzer den Workflow mid den selben Parameterwerden erneut zu starten. Die Werte können nicht angepasst werden.\r\ntrue = Option wird ausgeblendet\r\nfalse = Option wird eingeblendet"
                            }
                        };

                        // hasEntry is reset for every candidate so that one existing setting does
                        // not mark the rest as present. Each setting scans the full
                        // ServicePortalSetting table, filters to this portal and compares names
                        // case-insensitively.
                        bool hasEntry = false;
                        foreach(ServicePortalSetting newServicePortalSettingEntry in entries)
                        {
                            hasEntry = false;
                            DebugFlowster.WriteInfo(currentMethodInfo, string.Format("checking service portal setting: {0} for service portal id {1}", newServicePortalSettingEntry.Name, newServicePortalSettingEntry.IdServicePortal));
                            foreach (ServicePortalSetting spf in _tenantDbContext.ServicePortalSetting)
                            {
                                if (spf.IdServicePortal == servicePortalId)
                                {
                                    if (spf.Name.ToLower() == newServicePortalSettingEntry.Name.ToLower())
                                    {
                                        hasEntry = true;
                                    }
                                }
                            }
                            if (!hasEntry)
                            {
                                DebugFlowster.WriteInfo(currentMethodInfo, string.Format("{0} setting for service portal id {1} does not exist. inserting.", newServicePortalSettingEntry.Name, newServicePortalSettingEntry.IdServicePortal));
                                // Each insert is saved at once, so a failure partway through keeps
                                // the settings already written, and the catch skips the rest.
                                _tenantDbContext.ServicePortalSetting.Add(newServicePortalSettingEntry);
                                _tenantDbContext.SaveChanges();
                            }
                            else
                            {
                                DebugFlowster.WriteInfo(currentMethodInfo, string.Format("{0} setting for service portal id {1} exists. updating.", newServicePortalSettingEntry.Name, newServicePortalSettingEntry.IdServicePortal));
                                // On an existing setting only Value is overwritten with the
                                // default, and Description keeps its stored text. This rewrites
                                // values such as Hide-Logout to "false" on every run.
                                var updateReference = _tenantDbContext.ServicePortalSetting.Where(x=>x.IdServicePortal == servicePortalId && x.Name.ToLower() == newServicePortalSettingEntry.Name.ToLower()).FirstOrDefault();
                                updateReference.Value = newServicePortalSettingEntry.Value;
                                _tenantDbContext.SaveChanges();
                            }
                        }

                        
                    }
                    catch (Exception ex)
                    {
                        DebugFlowster.WriteException(ex, currentMethodInfo, "failed to insert dbo.Service_Portal_Settings dbEntries to " + tenantDatabaseName);
                        if (ex.InnerException != null)
                            DebugFlowster.WriteException(ex.InnerException, currentMethodInfo, "inner -- failed to insert dbo.Service_Portal_Settings dbEntries to " + tenantDatabaseName);
                    }

                    //App_Setting Authentication method
                    try
                    {
                        // Stores the authentication argument under WebPortalAuthentication, using
                        // the same case-insensitive upsert as UserPortalUrl above.
                        var newAppSettingEntry = new AppSetting()
                        {
                            Name = "WebPortalAuthentication",
                            Value = authentication
                        };
                        bool hasEntry = false;
                        foreach (AppSetting appSetting in _tenantDbContext.AppSetting)
                        {
                            if (appSetting.Name.ToLower() == newAppSettingEntry.Name.ToLower())
                                hasEntry = true;
                        }

                        if (!hasEntry)
                        {
                            _tenantDbContext.AppSetting.Add(newAppSettingEntry);
                            _tenantDbContext.SaveChanges();
                        }
                        else
                        {
                            var reference = _tenantDbContext.AppSetting.Where(x => x.Name.ToLower() == newAppSettingEntry.Name.ToLower()).FirstOrDefault();
                            reference.Value = newAppSettingEntry.Value;
                            _tenantDbContext.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        DebugFlowster.WriteException(ex, currentMethodInfo, string.Format("failed to insert dbo.App_Setting bis dbEntries to {0}", tenantDatabaseName));
                    }

                    //Google API Callbacks
                    try
                    {
                        // Recomputes the portal id with the same host and "portal" test as above,
                        // but without Trim. Here the IP is compared against the parsed host
                        // without lowercasing. A result of 0 means no match, and the settings
                        // below then carry IdServicePortal 0.
                        selectedServicePortalId = _tenantDbContext.ServicePortal
                            .Where(x => (ParseEndpointToHostnameOrIP(x.Url).ToLower() == localHostname.ToLower() || ParseEndpointToHostnameOrIP(x.Url) == localIp)
                            && (x.Name.ToLower().Contains("portal") || x.Description.ToLower().Contains("portal")))
                            .Select(x => x.Id)
                            .FirstOrDefault();
                        List<ServicePortalSetting> entries = new List<ServicePortalSetting>();
                        entries.Add(new ServicePortalSetting()
                        {
                            IdServicePortal = selectedServicePortalId,
                            Name = "Lock-Header",
                            Value = "true",
                            Description = "Set 'true' or 'false' depending if you want portal header to be fixed top.\r\n\r\nDiese Option fixiert das Menü im Portal, so dass dieses immer sichtbar ist, auch wenn der Nutzer nach unten scrollt.\r\ntrue = Option ist aktiviert\r\nfalse = Option ist deaktiviert"
                        });
                        entries.Add(new ServicePortalSetting()
                        {
                            IdServicePortal = selectedServicePortalId,
                            Name = "GoogleCallback",
                            Value = string.Format("http://127.0.0.1:{0}/account/google/", portalPort),
                            Description = "The Google callback URL"
                        });
                        // Trim removes surrounding whitespace, and TrimEnd then removes every
                        // trailing slash before "/account/azure/" is appended. For example, "base/
                        // " becomes "base/", then "base", then "base/account/azure/". A null
                        // webPortalAddressForCallback throws here, and the catch below logs it
                        // without writing any of these three settings.
                        entries.Add(new ServicePortalSetting()
                        {
                            IdServicePortal = selectedServicePortalId,
                            Name = "AzureCallback",
                            Value = webPortalAddressForCallback.Trim().TrimEnd('/') + "/account/azure/",
                            Description = "The Azure callback URL"
                        });

                        // Same per-entry existence scan as the default settings, keyed on
                        // selectedServicePortalId and a case-insensitive name.
                        bool hasEntry = false;
                        foreach (ServicePortalSetting newServicePortalSettingEntry in entries)
                        {
                            hasEntry = false;
                            foreach (ServicePortalSetting spf in _tenantDbContext.ServicePortalSetting)
                            {
                                if (spf.IdServicePortal == selectedServicePortalId)
                                {
                                    if (spf.Name.ToLower() == newServicePortalSettingEntry.Name.ToLower())
                                    {
                                        hasEntry = true;
                                    }
                                }
                            }

                            if (!hasEntry)
                            {
                                _tenantDbContext.ServicePortalSetting.Add(newServicePortalSettingEntry);
                                _tenantDbContext.SaveChanges();
                            }
                            else
                            {
                                // This lookup differs from the scan above. It gets the portal id
                                // from a nested query rather than selectedServicePortalId, and it
                                // matches Name with plain equality instead of lowercased names. If
                                // it returns null, the next line throws, the catch logs it, and
                                // the remaining entries are skipped.
                                var updateReference = _tenantDbContext.ServicePortalSetting
                                    .Where(
                                        x => x.IdServicePortal == _tenantDbContext.ServicePortal
                                            .Where(y => (ParseEndpointToHostnameOrIP(y.Url).ToLower() == localHostname || ParseEndpointToHostnameOrIP(y.Url) == localIp)
                                                && (y.Name.ToLower().Contains("portal") || y.Description.ToLower().Contains("portal")))
                                            .Select(y => y.Id)
                                            .FirstOrDefault()
                                        && x.Name == newServicePortalSettingEntry.Name
                                    ).FirstOrDefault();
                                updateReference.Value = newServicePortalSettingEntry.Value;
                                _tenantDbContext.SaveChanges();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DebugFlowster.WriteException(ex, currentMethodInfo, string.Format("failed to insert dbo.Service_Portal_Settings dbEntries to {0}", tenantDatabaseName));
                    }
                }
                catch (Exception ex)
                {
                    DebugFlowster.WriteException(ex, currentMethodInfo, string.Format("failed to insert dbEntries to {0} -- inner", tenantDatabaseName));
                }

                // Disposes the tenant context before the using block ends. The using statement
                // calls Dispose again when it exits.
                _tenantDbContext.Dispose();
            }


            //Main Db Operations
            using(InstallerFlowsterMainContext _coreDbContext = new InstallerFlowsterMainContext())
            {
                string conString = string.Empty;
                // Builds the main database connection string with the same rules as the tenant
                // one: exact "windows" selects integrated security, and an empty or "0" instance
                // is left out.
                if(mainAuthentication == "windows")
                {
                    if(string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        conString = $"Data Source={mainServer};Initial Catalog={mainDatabaseName};Integrated Security=true;MultipleActiveResultSets=true";
                    }
                    else
                    {
                        conString = $"Data Source={mainServer}\\{mainInstance};Initial Catalog={mainDatabaseName};Integrated Security=true;MultipleActiveResultSets=true";
                    }
                }
                else
                {
                    if(string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        conString = $"Data Source={mainServer};Initial Catalog={mainDatabaseName};User Id={mainUser};Password={mainPassword};MultipleActiveResultSets=true";
                    }
                    else
                    {
                        conString = $"Data Source={mainServer}\\{mainInstance};Initial Catalog={mainDatabaseName};User Id={mainUser};Password={mainPassword};MultipleActiveResultSets=true";
                    }
                }
                _coreDbContext.connectionString = conString;

                //if no tenants, create webportal comp
                if (_coreDbContext.Databases.Count() == 0)
                {
                    using(InstallerFlowsterTenantContext _tenantDbContext = new InstallerFlowsterTenantContext())
                    {
                        // Rebuilds the tenant connection string for a fresh context, reusing
                        // conString after the main context has already read its value.
                        conString = string.Empty;
                        if(tenantAuthentication == "windows")
                        {
                            if(string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                            {
                                conString = $"Data Source={tenantServer};Initial Catalog={tenantDatabaseName};Integrated Security=true;MultipleActiveResultSets=true";
                            }
                            else
                            {
                                conString = $"Data Source={tenantServer}\\{tenantInstance};Initial Catalog={tenantDatabaseName};Integrated Security=true;MultipleActiveResultSets=true";
                            }
                        }
                        else
                        {
                            if(string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                            {
                                conString = $"Data Source={tenantServer};Initial Catalog={tenantDatabaseName};User Id={tenantUser};Password={tenantPassword};MultipleActiveResultSets=true";
                            }
                            else
                            {
                                conString = $"Data Source={tenantServer}\\{tenantInstance};Initial Catalog={tenantDatabaseName};User Id={tenantUser};Password={tenantPassword};MultipleActiveResultSets=true";
                            }
                        }
                        _tenantDbContext.connectionString = conString;

                        try
                        {
                            //Components
                            var newComEntry = new Components()
                            {
                                Name = "Flowster Studio WebPortal Service",
                                Guid = platformGuid,
                                ServerName = localAddress,
                                Endpoint = string.Format("{0}://{1}:{2}", localProtocol, localAddress, portalPort)
                            };

                            // An existing component matches when its Name contains "webportal" in
                            // any case and the host parsed from its Endpoint equals localHostname,
                            // ignoring case, or localIp exactly.
                            bool hasEntry = false;
                            foreach (Components com in _tenantDbContext.Components)
                            {
                                if (com.Name.ToLower().Contains("webportal"))
                                {
                                    if(ParseEndpointToHostnameOrIP(com.Endpoint).ToLower() == localHostname.ToLower() || ParseEndpointToHostnameOrIP(com.Endpoint) == localIp)
                                    {
                                        hasEntry = true;
                                    }
                                }
                            }

                            if (!hasEntry)
                            {
                                _tenantDbContext.Components.Add(newComEntry);
                                _tenantDbContext.SaveChanges();
                            }
                            else
                            {
                                // Finds the first row with the same test and overwrites all four
                                // fields, including Guid, with the values for this installation.
                                var reference = _tenantDbContext.Components.Where(x =>
                                    x.Name.ToLower().Contains("webportal")
                                    && (ParseEndpointToHostnameOrIP(x.Endpoint).ToLower() == localHostname.ToLower()
                                        || ParseEndpointToHostnameOrIP(x.Endpoint) == localIp)
                                ).FirstOrDefault();
                                reference.Name = newComEntry.Name;
                                reference.Guid = newComEntry.Guid;
                                reference.ServerName = newComEntry.ServerName;
                                reference.Endpoint = newComEntry.Endpoint;
                                _tenantDbContext.SaveChanges();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Component failures are logged here and not rethrown, so the method
                            // still continues to dispose the main context.
                            DebugFlowster.WriteException(ex, currentMethodInfo, string.Format("failed to insert dbo.Components dbEntries to {0}", tenantDatabaseName));
                            if (ex.InnerException != null)
                                DebugFlowster.WriteException(ex.InnerException, currentMethodInfo, string.Format("inner -- failed to insert dbo.Components dbEntries to {0}", tenantDatabaseName));
                        }
                    }
                }
                else
                {
                    // Declared outside the loop and overwritten for each database, so every
                    // iteration uses only the string it builds itself.
                    string conString_toTenant = string.Empty;

                    // Each registered tenant database is handled in its own context, so one
                    // database's failure does not affect the others.
                    foreach(RALVIDOR.Flowster.DAL.TenantLibrary.Database.Database db in _coreDbContext.Databases)
                    {
                        using (InstallerFlowsterTenantContext _tenantDbContext = new InstallerFlowsterTenantContext())
                        {
                            string serverInstanceConnectionString = string.Empty;
                            // The host comes from ServerName when it is set and not "0", otherwise
                            // from ServerIp. SqlInstance is appended after a backslash under the
                            // same empty-or-"0" rule. For example, an empty ServerName with
                            // SqlInstance "INST" gives ServerIp followed by "\INST".
                            if (!string.IsNullOrEmpty(db.ServerName) && db.ServerName != "0")
                            {
                                if (!string.IsNullOrEmpty(db.SqlInstance) && db.SqlInstance != "0")
                                {
                                    serverInstanceConnectionString = db.ServerName + @"\" + db.SqlInstance;
                                }
                                else
                                {
                                    serverInstanceConnectionString = db.ServerName;
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(db.SqlInstance) && db.SqlInstance != "0")
                                {
                                    serverInstanceConnectionString = db.ServerIp + @"\" + db.SqlInstance;
                                }
                                else
                                {
                                    serverInstanceConnectionString = db.ServerIp;
                                }
                            }

                            // The login is chosen per database row rather than from
                            // mainAuthentication or tenantAuthentication. An empty or "0"
                            // SQLAuthUser selects integrated security.
                            if (string.IsNullOrEmpty(db.SQLAuthUser) || db.SQLAuthUser == "0")
                            {
                                conString_toTenant = $"Data Source={serverInstanceConnectionString};Initial Catalog={db.DbName};Integrated Security=true;MultipleActiveResultSets=true";
                            }
                            else
                            {
                                // The stored SqlAuthPassword is passed through Decrypt.WithAES,
                                // with a second argument from ProtStrings.GetString, and the
                                // result goes into the Password field.
                                conString_toTenant = string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true", serverInstanceConnectionString, db.DbName, db.SQLAuthUser, Decrypt.WithAES(db.SqlAuthPassword, ProtStrings.GetString(ProtStrings.lsb)));
                            }
                            // The outer try covers assigning the connection and reading the
                            // provider name. A failure there is logged with db.DbName and the loop
                            // moves on to the next database.
                            try
                            {
                                _tenantDbContext.connectionString = conString_toTenant;
                                // Logs the provider name of the context for each iteration, tagged
                                // "[in foreach]" so these lines can be told apart from the
                                // single-tenant path.
                                DebugFlowster.WriteInfo(currentMethodInfo, "[in foreach] " + _tenantDbContext.Database.ProviderName);
                                try
                                {
                                    //Components
                                    var newComEntry = new Components()
                                    {
                                        Name = "Flowster Studio WebPortal Service",
                                        Guid = platformGuid,
                                        ServerName = localAddress,
                                        Endpoint = string.Format("{0}://{1}:{2}", localProtocol, localAddress, portalPort)
                                    };

                                    // Same match-then-upsert logic as the single-tenant branch,
                                    // applied to this database's Components table.
                                    bool hasEntry = false;
                                    foreach (Components com in _tenantDbContext.Components)
                                    {
                                        if (com.Name.ToLower().Contains("webportal"))
                                        {
                                            if(ParseEndpointToHostnameOrIP(com.Endpoint).ToLower() == localHostname.ToLower() || ParseEndpointToHostnameOrIP(com.Endpoint) == localIp)
                                            {
                                                hasEntry = true;
                                            }
                                        }
                                    }

                                    if (!hasEntry)
                                    {
                                        _tenantDbContext.Components.Add(newComEntry);
                                        _tenantDbContext.SaveChanges();
                                    }
                                    else
                                    {
                                        // Overwrites Name, Guid, ServerName and Endpoint of the
                                        // first matching webportal component in this database.
                                        var reference = _tenantDbContext.Components.Where(x =>
                                            x.Name.ToLower().Contains("webportal")
                                            && (ParseEndpointToHostnameOrIP(x.Endpoint).ToLower() == localHostname.ToLower()
                                                || ParseEndpointToHostnameOrIP(x.Endpoint) == localIp)
                                        ).FirstOrDefault();
                                        reference.Name = newComEntry.Name;
                                        reference.Guid = newComEntry.Guid;
                                        reference.ServerName = newComEntry.ServerName;
                                        reference.Endpoint = newComEntry.Endpoint;
                                        _tenantDbContext.SaveChanges();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Logs the component failure and its inner exception, then
                                    // lets the loop continue with the next registered database.
                                    DebugFlowster.WriteException(ex, currentMethodInfo, string.Format("failed to insert dbo.Components dbEntries to {0}", tenantDatabaseName));
                                    if (ex.InnerException != null)
                                        DebugFlowster.WriteException(ex.InnerException, currentMethodInfo, string.Format("inner -- failed to insert dbo.Components dbEntries to {0}", db.DbName));
                                }
                            }
                            catch (Exception ex)
                            {
                                DebugFlowster.WriteException(ex, currentMethodInfo, "foreach tenant insert failed for tenant db " + db.DbName);
                            }
                            
                        }
                    }
                }

                // Disposes the main context before the using block ends. The using statement
                // disposes it again on exit.
                _coreDbContext.Dispose();
            }
        }
        #endregion
    }
}
