/*
 * Administrator settings endpoints that pass requests on to the settings, task, instance, user and
 * provider services and return their results as booleans, JSON or a partial view. Several methods
 * reshape input before passing it on: redirect values become a model, LDAP hosts are split into
 * host and port, and Azure credentials are merged with a stored provider. User and group tree
 * nodes are also turned into user and group mappings. The two login-based tenant lists are cached
 * in the session under separate keys, so later calls in the same session reuse the stored list.
 * Group trees are flat node lists whose Id strings combine a type prefix, the child id and its
 * group ids.
 */
using RALVIDOR.Flowster.Web.Helper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Security.Claims;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Identity.Client;

namespace Web.Controllers.Administrator
{
    public partial class SettingsController : Controller
    {
        /// <summary>
        /// Sets the redirect behavior of a workflow.
        /// </summary>
        /// <param name="redirectLocation">Behavior of the workflow.</param>
        /// <param name="categoryId">Id of the category to redirect to after workflow.</param>
        /// <returns></returns>
        [HttpPost]
        public async Task<bool> SetRedirectLocation(int redirectLocation, int? categoryId)
        {
            // The raw integer is cast directly to the redirect location enum; casting does not
            // validate, so an integer with no named member is passed on unchanged, and categoryId
            // may be null.
            var model = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Redirect.RedirectSetting
            {
                Location = (RALVIDOR.Flowster.RestApi.Infrastructure.Models.Redirect.RedirectLocation)redirectLocation,
                CategoryId = categoryId
            };

            // The service's boolean is returned unchanged as the response body.
            var result = await _settingsService.SetRedirectLocation(model);
            return result;
        }

        /// <summary>
        /// Looks up the category with a fixed second argument of -2 and returns the service's
        /// object serialized as JSON.
        /// </summary>
        public async Task<JsonResult> GetCategoryById(int id)
        {
            var category = await _tasksService.GetCategoryById(id, -2);
            return Json(category);
        }

        /// <summary>
        /// Tests if the provided portal URL can be reached.
        /// </summary>
        /// <param name="portalUrl">Domain / URL of the portal.</param>
        /// <returns></returns>
        [HttpPost]
        public async Task<bool> TestPortalUrl(string portalUrl)
        {
            // Starts false, so a null response leaves it false; only an HTTP 200 sets it true, and
            // any other status or any exception (bad URL, DNS failure, timeout, TLS error) yields
            // false.
            var res = false;
            try
            {
                // With Manual client certificate options and no certificates added to the handler,
                // no client certificate is offered during the handshake.
                using (var handler = new HttpClientHandler { ClientCertificateOptions = ClientCertificateOption.Manual })
                using (var client = new HttpClient(handler))
                {
                    // ServicePointManager.SecurityProtocol is a process-wide static, so this
                    // assignment applies to other outgoing connections of the process as well, not
                    // only to this request.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    //send Get
                    var responseStatusCode = await client.GetAsync(portalUrl);
                    if (responseStatusCode != null)
                    {
                        // HttpClient follows redirects by default, so this checks the final
                        // response: a 301 that ends on a 200 counts as reachable, while a direct
                        // 204 or 401 counts as unreachable.
                        if (responseStatusCode.StatusCode == HttpStatusCode.OK) //if response is http 200 ok
                        {
                            //we were able to connect to the portal
                            res = true;
                        }
                        else
                        {
                            //we were not able to connect to the portal
                            res = false;
                        }
                    }

                }
            }
            catch (Exception)
            {
                //an exception occoured we have to return false
                res = false;
            }

            return res;
        }
        /// <summary>
        /// Saves the URL as given under the UserPortalUrl setting; no reachability check happens
        /// here, TestPortalUrl is a separate call.
        /// </summary>
        [HttpPost]
        public async Task<bool> SetPortalUrl(string portalUrl)
        {
            var result = await _taskService.SetSetting(
                new Tuple<SettingEnum, string>(SettingEnum.UserPortalUrl, portalUrl));
            return result;
        }

        /// <summary>
        /// Reads back the stored UserPortalUrl setting and returns it as JSON.
        /// </summary>
        public async Task<JsonResult> GetPortalUrl()
        {
            var portalUrl = await _taskService.GetSetting(SettingEnum.UserPortalUrl);
            return new JsonResult(portalUrl);
        }

        /// <summary>
        /// For login based admin assignment. Set IsMaster for one tenant user even if it's not myflowster master tenant.
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        [HttpGet]
        public async Task<JsonResult> ToggleIsMaster(int userId)
        {
            // Passes the user id to the instance service and returns its result as JSON.
            var res = await _instanceService.ToggleIsMasterForTenantUser(userId);
            return new JsonResult(res);
        }

        [HttpGet]
        public async Task<IActionResult> ManageTenants(string domain)
        {
            // GetInt32 returns null when the session has no TenantId, and the comparison below is
            // then false.
            var currentTenantId = HttpContext.Session.GetInt32("TenantId");

            List<TenantDto> availableTenants = _instanceService.GetAllTenants().Result;
            // The tenant with the lowest Id is treated as the master tenant; tenants 3, 1 and 7
            // give tenant 1.
            var firstTenant = availableTenants.OrderBy(x => x.Id).FirstOrDefault();

            var username = HttpContext.Session.GetString("shortUsername");
            // Uses the session's short username together with the domain query value; the result
            // reaches the view as isUserMaster.
            bool isUserMaster = await _taskService.IsUserMasterTenant(username, domain);

            ViewData["isUserMaster"] = isUserMaster;

            // isMasterTenant is true only when the session tenant is that lowest-Id tenant.
            if (firstTenant.Id == currentTenantId)
            {
                ViewData["isMasterTenant"] = true;
            }
            else
            {
                ViewData["isMasterTenant"] = false;
            }

            // No model is passed; the view reads both flags from ViewData.
            return PartialView("ManageTenants");
        }

        [HttpGet]
        public async Task<JsonResult> GetAvailableTenants()
        {
            // Unlike the login-based lists below, this list is fetched from the service on every
            // call.
            List<TenantDto> availableTenants = await _instanceService.GetTenantDtos();

            return new JsonResult(availableTenants);
        }

        [HttpGet]
        public async Task<JsonResult> LoginBasedTenantDtos()
        {
            // Session cache: the first call fetches from the service and stores the list under
            // LoginBasedTenantDtos, and later calls in the same session return the stored list.
            // Only a null lookup leads to a fetch, so a cached empty list is returned as is.
            var list = HttpContext.Session.GetValueForKey<List<TenantDto>>("LoginBasedTenantDtos");
            var providerClientId = HttpContext.Session.GetString("ProviderClientId");
            if (list != null)
            {
                return new JsonResult(list);
            }

            // The client hash from app settings and the session's ProviderClientId are both passed
            // on; a missing ProviderClientId is passed as null.
            List<TenantDto> availableTenants = await _instanceService.LoginBasedTenantDtos
                (Custom.ConfigurationManager.AppSetting["RestApiOptions:ClientHash"], providerClientId);

            // Stores the fetched list so the next call in this session skips the service.
            HttpContext.Session.SetValueForKey<List<TenantDto>>("LoginBasedTenantDtos", availableTenants);
            return new JsonResult(availableTenants);
        }
        [HttpGet]
        public async Task<JsonResult> LoginBasedAdminTenantDtos()
        {
            // Same caching pattern under its own key, so the admin list and the plain tenant list
            // are cached and refreshed independently.
            var list = HttpContext.Session.GetValueForKey<List<TenantDto>>("LoginBasedAdminTenantDtos");
            var providerClientId = HttpContext.Session.GetString("ProviderClientId");
            if (list != null)
            {
                return new JsonResult(list);
            }

            List<TenantDto> availableTenants = await _instanceService.LoginBasedAdminTenantDtos
                (Custom.ConfigurationManager.AppSetting["RestApiOptions:ClientHash"], providerClientId);

            HttpContext.Session.SetValueForKey<List<TenantDto>>("LoginBasedAdminTenantDtos", availableTenants);
            return new JsonResult(availableTenants);
        }

        [HttpGet]
        public async Task<JsonResult> GetDataSources()
        {
            List<string> result = await _instanceService.GetDataSources();

            return new JsonResult(result);
        }

        [HttpPost]
        public async Task<JsonResult> ValidateNewTenantDatabaseConnection(NewTenantDatabaseConnectionVM newTenant)
        {
            // Valid is returned as the enum itself, while every other outcome becomes a localized
            // message string, so the client receives one of two different shapes.
            TenantDatabaseEnum result = await _instanceService.ValidateNewTenantDatabaseConnection(newTenant);

            if (result == TenantDatabaseEnum.Valid)
            {
                return new JsonResult(result);
            }

            // The enum's description is the resource key in the Settings resources;
            // ResourceManager.GetString returns null when no resource has that key.
            return new JsonResult(RALVIDOR.Flowster.Web.Resources.Settings.ResourceManager.GetString(result.GetDescription()));
        }
        [HttpPost]
        public async Task<JsonResult> GetSQLDatabases(NewTenantDatabaseConnectionVM newTenant)
        {
            // Returns the database names the service reports for the given connection data.
            List<string> result = await _instanceService.GetSQLDatabases(newTenant);
            return new JsonResult(result);
        }
        [HttpPost]
        public async Task<JsonResult> TestLdapConnection(LdapConnectionVM ldapConnection, bool needsEncryption = true)
        {
            bool result = false;
            if (!ldapConnection.Host.ToLower().StartsWith("ldap://"))
            {
                return new JsonResult(false);
            }
            else
            {
                try
                {
                    // LdapPath keeps the original value with its scheme, while Host is lower-cased
                    // and has the scheme removed.
                    ldapConnection.LdapPath = ldapConnection.Host;
                    ldapConnection.Host = ldapConnection.Host.ToLower().Replace("ldap://", "");

                    // 636 stays the port whenever UseSSL is off or the host has no colon.
                    string portSSL = "636";

                    if (ldapConnection.UseSSL && ldapConnection.Host.Contains(':'))
                    {
                        portSSL = ldapConnection.Host.Split(':').Last();
                        if (portSSL.Contains('/'))
                        {
                            int index = portSSL.IndexOf("/");
                            // index > 0 leaves a value that starts with "/" untouched; int.Parse
                            // then fails, and the catch returns false.
                            if (index > 0)
                                portSSL = portSSL.Substring(0, index);
                        }
                    }

                    // With needsEncryption true (the default) the password arrives AES-encrypted
                    // and is decrypted here; callers sending plain text must pass false.
                    if (needsEncryption)
                        ldapConnection.Password = RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(ldapConnection.Password, Globals.GetString(Globals.lsb));

                    // A non-numeric port throws FormatException, which the catch below turns into
                    // false.
                    ldapConnection.Port = int.Parse(portSSL);
                    // Removes ":port" from Host; continuing the example, "host:3269/dc=x" becomes
                    // "host/dc=x" with Port 3269.
                    ldapConnection.Host = ldapConnection.Host.Replace(":" + portSSL, "");

                    // The service receives Host without scheme or SSL port, the parsed Port, and
                    // LdapPath holding the original input.
                    result = await _userService.TestLDAPConnection(ldapConnection);
                }
                catch
                {
                    // Any failure in parsing, decryption or the service call is reported only as
                    // false, and the exception details are discarded.
                    return new JsonResult(false);
                }
            }
            return new JsonResult(result);
        }

        [HttpPost]
        public async Task<JsonResult> TestAzureConnection(AzureConnectionVM azureConnection, bool needsEncryption = true)
        {
            bool result = false;
            // A null provider means the connection is not stored yet, so the id, secret and tenant
            // id all come from the submitted form.
            AuthProviderDto provider = await _providerService.GetProviderAsyncWithSecret(azureConnection.providerid);
            string clientid;
            string clientsecret;
            string tenantid;
            try
            {
                if (provider == null)
                {
                    //test
                    clientid = azureConnection.clientid;
                    clientsecret = azureConnection.clientsecret;
                    tenantid = azureConnection.tenantid;
                }
                else
                {
                    // edit
                    if (provider.ClientId == azureConnection.clientid)
                    {
                        //use provider.clientid
                        clientid = provider.ClientId;
                    }
                    else
                    {
                        //use input clientid
                        clientid = azureConnection.clientid;
                    }

                    // A blank secret or the masked value "******" is treated as not entered, so
                    // the stored secret from GetProviderAsyncWithSecret is used; any other value
                    // is tested as typed.
                    if (String.IsNullOrWhiteSpace(azureConnection.clientsecret) || azureConnection.clientsecret == "******")
                    {
                        //use provider.clientsecret
                        clientsecret = provider.ClientSecret;
                    }
                    else
                    {
                        //use input clientsecret
                        clientsecret = azureConnection.clientsecret;
                    }

                    if (provider.TenantId == azureConnection.tenantid)
                    {
                        //use provider.tenantid
                        tenantid = provider.TenantId;
                    }
                    else
                    {
                        tenantid = azureConnection.tenantid;
                    }
                }

                

                // Builds an MSAL confidential client whose authority is the public Azure cloud for
                // the given tenant id; the final true turns on authority validation.
                IConfidentialClientApplication app = ConfidentialClientApplicationBuilder.Create(clientid).WithClientSecret(clientsecret)
                    .WithAuthority(AzureCloudInstance.AzurePublic, tenantid, true).Build();
                // The .default scope asks for the application permissions already granted to the
                // app for Microsoft Graph, as the client credentials flow needs.
                string[] scopes = { "https://graph.microsoft.com/.default" };
                // Success means only that a token was issued, and the token itself is not used.
                // Any MSAL error, such as a wrong secret or an unknown tenant, lands in the catch
                // and yields false.
                AuthenticationResult token = await app.AcquireTokenForClient(scopes).ExecuteAsync();
                result = true;
            }
            catch (System.Exception)
            {
                result = false;
            }

            return new JsonResult(result);

        }
        public async Task<JsonResult> AddNewTenant(NewTenantDatabaseVM newTenantDatabase)
        {
            // May be null when the session has no userID; it is passed on in the tuple either way.
            var userId = HttpContext.Session.GetInt32("userID");

            // Every new tenant gets the default icon read from the web root, replacing any Icon
            // sent in the request; if the file is missing, ReadAllBytes throws and the exception
            // leaves this method.
            newTenantDatabase.Icon =
                System.IO.File.ReadAllBytes(_env.WebRootPath + "/images/Administrator/Windows/default.png");

            // ShortName is overwritten with the FQDN, so any short name sent by the client is
            // ignored.
            newTenantDatabase.AdDomainDto.ShortName = newTenantDatabase.AdDomainDto.FQDN;

            // The model and the session user id travel together as one tuple argument.
            TenantDatabaseEnum result = await _instanceService.AddNewTenant((newTenantDatabase, userId));

            // Unlike ValidateNewTenantDatabaseConnection, every result, success included, is
            // translated into a localized message string.
            return new JsonResult(RALVIDOR.Flowster.Web.Resources.Settings.ResourceManager.GetString(result.GetDescription()));
        }

        /// <summary>
        /// Deletes the tenant.
        /// </summary>
        /// <param name="tenantId">The tenant identifier which will be deleted.</param>
        /// <returns>Delete status</returns>
        [HttpDelete]
        public async Task<JsonResult> DeleteTenant(int tenantId)
        {
            try
            {
                // Builds the per-user tenant stylesheet path: user 5 and tenant 12 give
                // css/site_5_12.css; with no userID in the session the name becomes site__12.css.
                var userId = HttpContext.Session.GetInt32("userID");
                var currentStylePath = Path.Combine(_env.WebRootPath, "css");
                var currentUserTenantStyle = Path.Combine(currentStylePath, "site_" + userId + "_" + tenantId + ".css");
                if (System.IO.File.Exists(currentUserTenantStyle))
                {
                    // File.Delete throws UnauthorizedAccessException on a read-only file, so
                    // RemoveReadonly runs first.
                    RemoveReadonly(currentUserTenantStyle);
                    System.IO.File.Delete(currentUserTenantStyle);
                }
            }
            catch (Exception e)
            {
                // Stylesheet cleanup errors are logged and swallowed, so the tenant deletion below
                // still runs.
                await e.LogFlowsterException(HttpContext);
            }

            TenantDatabaseEnum result = await _instanceService.DeleteTenant(tenantId);

            // The deletion result is always returned as a localized message looked up by the
            // enum's description.
            return new JsonResult(RALVIDOR.Flowster.Web.Resources.Settings.ResourceManager.GetString(result.GetDescription()));
        }

        ////////
        //users mapping
        ////////

        /// <summary>
        /// Gets the tenant rights user groups tree.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>Tenant rights' users' groups tree</returns>
        [HttpGet]
        public async Task<JsonResult> GetTenantRightsUserGroupsTree(int id)
        {
            // Two modes: id -1 returns all top-level groups as unloaded nodes; any other id
            // returns that group's subgroups followed by its direct members.
            List<ItemViewModelTree> allMembers = new List<ItemViewModelTree>();

            if (id == -1)
            {
                List<GroupContainerDto> allGroups = await _userService.GetAllGroups();

                foreach (GroupContainerDto group in allGroups)
                {
                    // UserGroup entries are left out of the tree in both modes.
                    if (group.GroupType == GroupTypeEnum.UserGroup)
                    {
                        continue;
                    }

                    // tree is prepared to have check boxes
                    // group nodes should have suppress checkboxes option = false
                    // users and ad groups should have the option = true
                    ItemViewModelTree groupMember = new ItemViewModelTree(true, true)
                    {
                        Text = group.Name,
                        State = new JSAttribute() { Loaded = false },
                        Id = "gr_" + group.Id.ToString(),
                        NodeType = group.GroupType.ToString(),
                        NodeDescription = group.Description
                    };
                    allMembers.Add(groupMember);
                }
            }
            else
            {
                // GetGroupById supplies the subgroup objects in Children; GetAllChildrenInGroup
                // supplies member records, which are filtered below to those whose IdGroups
                // contain id.
                GroupContainerDto myGroupChildren = await _userService.GetGroupById(id);
                List<GroupChildDto> children = await _userService.GetAllChildrenInGroup(id);

                foreach (GroupUserBaseDto group in myGroupChildren.Children)
                {
                    // Only GroupContainerDto entries become nodes here; every other entry in
                    // Children is skipped, and members come from the second list instead.
                    if (group is GroupContainerDto)
                    {
                        GroupContainerDto groupContainer = group as GroupContainerDto;
                        if (groupContainer.GroupType == GroupTypeEnum.UserGroup)
                        {
                            continue;
                        }

                        // tree is prepared to have check boxes
                        // group nodes should have suppress checkboxes option = false
                        // users and ad groups should have the option = true
                        ItemViewModelTree groupMember = new ItemViewModelTree(true, true)
                        {
                            Text = groupContainer.Name,
                            State = new JSAttribute() { Loaded = false },
                            Id = "gr_" + group.Id.ToString(),
                            NodeType = groupContainer.GroupType.ToString(),
                            NodeDescription = groupContainer.Description
                        };
                        allMembers.Add(groupMember);
                    }
                }

                List<ItemViewModelTree> childrenItems = new List<ItemViewModelTree>();
                foreach (GroupChildDto child in children.Where(a => a.IdGroups.Contains(id)))
                {
                    // Group and LocalGroup children get "gr_", all others get "usr" without an
                    // underscore, so user 7 in group 3 gets "usr7_3".
                    string prefix = (child.ChildType == GroupChildTypeEnum.Group || child.ChildType == GroupChildTypeEnum.LocalGroup)
                        ? "gr_" : "usr";

                    GroupChildTreeItemViewModel childItem = new GroupChildTreeItemViewModel()
                    {
                        Id = $"{prefix}{child.Id}_{id}",
                        Text = !string.IsNullOrEmpty(child.DisplayName) ? child.DisplayName : child.Identifier,
                        NodeType = child.ChildType.ToString(),
                        GroupChildId = child.Id,
                        Identifier = child.Identifier,
                        Domain = child.Domain,
                        DisplayName = child.DisplayName,
                        State = new JSAttribute() { Loaded = true }
                    };

                    if (prefix == "gr_")
                    {
                        // Group children carry all their group ids instead of just id: child 9 in
                        // groups 3 and 4 becomes "gr_9_3_4" rather than "gr_9_3".
                        childItem.Id = $"{prefix}{child.Id}_{string.Join("_", child.IdGroups)}";
                    }

                    childrenItems.Add(childItem);
                    // Each child adds a 2 ms pause, so response time grows with the number of
                    // children.
                    await Task.Delay(2);
                }
                // Subgroup nodes come first in the result, then member nodes in the order the
                // service returned them.
                allMembers.AddRange(childrenItems);
            }

            return new JsonResult(allMembers);
        }

        [HttpGet]
        public async Task<JsonResult> GetTenantRightsAdminGroupsTree()
        {
            // Groups and master users are fetched once; members are fetched per group inside the
            // loop.
            List<GroupContainerDto> allGroups = await _userService.GetAllGroups();
            List<(string Identifier, string Domain)> masterUsers = await _userService.GetMasterUsers();
            List<ItemViewModelTree> allMembers = new List<ItemViewModelTree>();

            foreach (GroupContainerDto group in allGroups)
            {
                if (group.GroupType == GroupTypeEnum.UserGroup)
                {
                    continue;
                }

                // tree is prepared to have check boxes
                // group nodes should have suppress checkboxes option = false
                // users and ad groups should have the option = true
                ItemViewModelTree groupMember = new ItemViewModelTree(true, false)
                {
                    Text = group.Name,
                    Id = "gr_" + group.Id.ToString(),
                    NodeType = group.GroupType.ToString(),
                    NodeDescription = group.Description
                };

                // One service call per group, awaited in sequence, so the total time grows with
                // the number of groups.
                List<GroupChildDto> children = await _userService.GetAllChildrenInGroup(group.Id);
                List<ItemViewModelTree> childrenItems = new List<ItemViewModelTree>();
                foreach (GroupChildDto child in children)
                {
                    // Only LocalUser ("User", id "usr{child}_{group}") and Group ("ADGroup", id
                    // "adgrp{child}_{group}") children are shown; other child types are omitted.
                    // These NodeType strings are the ones AddTenantUsersMapping looks for.
                    if (child.ChildType == GroupChildTypeEnum.LocalUser)
                    {
                        // IsMaster compares domain and identifier after lower-casing, so DOM\Alice
                        // matches dom\alice in the master user list.
                        GroupChildTreeItemViewModel childItem = new GroupChildTreeItemViewModel()
                        {
                            Id = $"usr{child.Id}_{group.Id}",
                            Text = !string.IsNullOrEmpty(child.DisplayName) ? child.DisplayName : child.Identifier,
                            NodeType = "User",
                            GroupChildId = child.Id,
                            Identifier = child.Identifier,
                            Domain = child.Domain,
                            IsMaster = masterUsers.Any(x=> x.Domain.ToLower() == child.Domain.ToLower() && x.Identifier.ToLower() == child.Identifier.ToLower())
                        };
                        childrenItems.Add(childItem);
                        await Task.Delay(2);
                    }
                    else if (child.ChildType == GroupChildTypeEnum.Group)
                    {
                        GroupChildTreeItemViewModel childItem = new GroupChildTreeItemViewModel()
                        {
                            Id = $"adgrp{child.Id}_{group.Id}",
                            Text = !string.IsNullOrEmpty(child.DisplayName) ? child.DisplayName : child.Identifier,
                            NodeType = "ADGroup",
                            GroupChildId = child.Id,
                            Identifier = child.Identifier,
                            Domain = child.Domain,
                            IsMaster = false
                        };
                        childrenItems.Add(childItem);
                        await Task.Delay(2);
                    }
                }
                // Children are attached inline, so the whole tree comes back in one response,
                // unlike the lazily loaded nodes of GetTenantRightsUserGroupsTree.
                groupMember.Children = new List<ItemViewModelTree>();
                groupMember.Children.AddRange(childrenItems);
                allMembers.Add(groupMember);
            }


            return new JsonResult(allMembers);
        }

        /// <summary>
        /// Adds the tenant users mapping.
        /// </summary>
        /// <param name="modelTree">The user/group tree.</param>
        /// <param name="tenantId">The tenant identifier.</param>
        /// <returns>Add tenant mapping result.</returns>
        public async Task<JsonResult> AddTenantUsersMapping(List<GroupChildTreeItemViewModel> modelTree, int tenantId)
        {
            // Only nodes whose NodeType is exactly "User" or "ADGroup" are turned into mappings;
            // group nodes and any other types are ignored, and duplicates are passed on as they
            // are.
            var usersToAdd = new List<User>();
            var groupsToAdd = new List<Group>();
            foreach (GroupChildTreeItemViewModel item in modelTree)
            {
                if (item.NodeType == "User")
                {
                    var user = new User()
                    {
                        SamAccount = item.Identifier,
                        Domain = item.Domain
                    };

                    usersToAdd.Add(user);
                }
                if (item.NodeType == "ADGroup")
                {
                    var group = new Group()
                    {
                        Identifier = item.Identifier,
                        Domain = item.Domain
                    };

                    groupsToAdd.Add(group);
                }
            }

            // Groups are mapped first and only when there are any; the response value comes solely
            // from the user mapping call below.
            if(groupsToAdd.Count > 0)
            {
                var resgrps = await _instanceService.AddTenantGroupsMapping(groupsToAdd, tenantId);
            }

            // Called even when usersToAdd is empty, for example when only AD groups were selected.
            bool result = await _instanceService.AddTenantUsersMapping(usersToAdd, tenantId);

            return new JsonResult(result);
        }
        /// <summary>
        /// Passes the user and tenant id to the instance service and returns its success flag as
        /// JSON.
        /// </summary>
        public async Task<JsonResult> RemoveUserFromTenant(User userToRemove, int tenantId)
        {
            bool result = await _instanceService.RemoveUserFromTenant(userToRemove, tenantId);

            return new JsonResult(result);
        }
        /// <summary>
        /// Passes the group and tenant id to the instance service and returns its success flag as
        /// JSON.
        /// </summary>
        public async Task<JsonResult> RemoveGroupFromTenant(Group groupToRemove, int tenantId)
        {
            bool result = await _instanceService.RemoveGroupFromTenant(groupToRemove, tenantId);

            return new JsonResult(result);
        }
    }
}
