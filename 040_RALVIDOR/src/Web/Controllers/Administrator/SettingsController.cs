/*
 * Works out which administrator permissions the signed-in user holds and serves the settings pages
 * that depend on them. Index checks the session's admin flags, opens or reuses an admin reporting
 * session, then picks one of two permission passes: SetPermissions for domain, Google and OpenID
 * users, SetExternalPermissions for other external users. Each pass collects the matching
 * PermissionDto records into the configurations field and merges their boolean flags into one
 * PermissionDto by reflection. It then applies a licence override and stores the merged flags, the
 * super-admin flag and the mapped category ids in the session as JSON. The remaining actions
 * render permission partial views behind the same session gate, or return a snippet report as a
 * downloadable file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Licenses;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.Web.Services.Interfaces.External;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Localization;
using Newtonsoft.Json;
using PermissionDto = RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions.PermissionDto;

namespace Web.Controllers.Administrator
{
    public partial class SettingsController : Controller
    {
        private readonly IApprovalService _approvalService;
        private readonly IAuthService _authService;
        private readonly IPermissionsService _permissionsService;
        private readonly IUserService _userService;
        /// <summary>
        /// Injected separately from _tasksService below, although both have the same interface
        /// type; whether they are one instance depends on the container registration.
        /// </summary>
        private readonly ITasksService _taskService;
        private IHostingEnvironment _env;
        private readonly IGVService _gvService;
        private readonly IScriptsService _scriptsService;
        private readonly ILicenseService _licenseService;
        private readonly IInstanceService _instanceService;
        private readonly ISettingsService _settingsService;
        private readonly ISessionService _sessionService;
        private readonly IServiceProvider _serviceProvider;
        private readonly IConfiguration _configuration;
        private readonly ICertificateService _certService;
        private readonly ITaskScheduledService _taskScheduledService;
        private readonly ITasksService _tasksService;
        private readonly IStringLocalizer<SettingsController> _viewLocalizer;
        private readonly IInboxService _inboxService;
        private readonly IAuthProviderService _providerService;
        private readonly IExternalGroups _externalGroups;
        private string[] _availableNavItems;

        /// <summary>
        /// Holds each PermissionDto the current user matches during a permission pass;
        /// ConfigurationsIsOneTrue reads it, so it must be filled before the merged flags are
        /// built.
        /// </summary>
        private List<PermissionDto> configurations = new List<PermissionDto>();
        /// <summary>
        /// Set to true when a permission pass ends with no matched PermissionDto.
        /// </summary>
        private bool _noConfigurationFound = false;

        private NavbarStyle _navbarStyle;
        private readonly IReportingService _reportingService;

        /// <summary>
        /// Once true, it grants every boolean permission flag, and SetPermissions then skips its
        /// per-permission membership checks.
        /// </summary>
        private bool _isSuperAdmin = false;

        /// <summary>
        /// Stores each dependency supplied by dependency injection; nothing is called here.
        /// </summary>
        public SettingsController(IAuthService authService, IPermissionsService permissionsService, IGVService gvService,
            IUserService userService, ITasksService taskService,IHostingEnvironment env, ILicenseService licenseService,
            IInstanceService instanceService, IApprovalService approvalService, IScriptsService scriptsService,
            ISettingsService settingsService, ISessionService sessionService,
            IServiceProvider serviceProvider, IReportingService reportingService, ITaskScheduledService taskScheduledService,
            IConfiguration configuration,ICertificateService certService,ITasksService tasksService,IInboxService inboxService,
            IStringLocalizer<SettingsController> viewLocalizer,IAuthProviderService providerService,IExternalGroups externalGroups)
        {
            _approvalService = approvalService;
            _authService = authService;
            _permissionsService = permissionsService;
            _userService = userService;
            _taskService = taskService;
            _env = env;
            _gvService = gvService;
            _licenseService = licenseService;
            _instanceService = instanceService;
            _scriptsService = scriptsService;
            _settingsService = settingsService;
            _sessionService = sessionService;
            _reportingService = reportingService;
            _serviceProvider = serviceProvider;
            _configuration = configuration;
            _certService = certService;
            _taskScheduledService = taskScheduledService;
            _tasksService = tasksService;
            _viewLocalizer = viewLocalizer;
            _inboxService = inboxService;
            _providerService = providerService;
            _externalGroups = externalGroups;
        }


        /// <summary>
        /// Entry page of the settings area: records admin activity, recomputes permissions into the
        /// session and renders the view, or redirects to the inbox when the session grants no
        /// access.
        /// </summary>
        public async Task<IActionResult> Index()
        {

            var currentApp = HttpContext.Session.GetString("CurrentApp");

            var isAdmin = HttpContext.Session.GetString("isAdmin");

            // Activity tracking runs only when the session value is exactly "true"; the resulting
            // id is stored as AdminSessionId, which both permission passes pass to
            // UpdateLastActive.
            if (isAdmin == "true")
            {
                var session = _reportingService.CheckSessionExistsAsync(HttpContext.Session.GetString("Username"), Environment.MachineName, "admin").Result;
                // A returned value above -1 is taken as an existing session id to reuse; otherwise
                // a new session is started below.
                if (session > -1)
                {
                    HttpContext.Session.SetInt32("AdminSessionId", session);
                    // Inactive sessions are closed in both branches, after the current session id
                    // has been stored.
                    await _reportingService.CloseNonActiveSessions();

                }
                else
                {
                    var sessId = _reportingService.StartSession(HttpContext.Session.GetString("Username"), Environment.MachineName, "admin").Result;

                    HttpContext.Session.SetInt32("AdminSessionId", sessId);
                    await _reportingService.CloseNonActiveSessions();
                }
            }

            // Access is granted either because the current app is "newAdministrator" or because
            // the session marks the user as admin.
            if (currentApp == "newAdministrator" || bool.Parse(isAdmin))
            {
                // Empties the list so the permission pass starts with no matched permissions.
                configurations.Clear();
                var isExternalUser = HttpContext.Session.GetString("IsExternalUser");
                bool isGoogleUser = HttpContext.Session.GetObjectFromJson<bool>("IsGoogleUser");
                bool isOIDC = HttpContext.Session.GetObjectFromJson<bool>("IsOpenIDUser");
                // A missing IsExternalUser value, or a Google or OpenID login, selects the domain
                // path. For example, IsExternalUser present with both flags false selects
                // SetExternalPermissions.
                if ((isExternalUser == null) || isGoogleUser || isOIDC)
                {

                    await SetPermissions();
                }
                else
                {
                    await SetExternalPermissions();
                }

                // The navbar is cleared after the permission pass has written the new session
                // values.
                _navbarStyle = new NavbarStyle(HttpContext.Session);
                _navbarStyle.ClearNavbar();
                HttpContext.Session.SetString("Settings", "active");

                ToggleActive("Permissions");
                ViewData["domain"] = HttpContext.Session.GetString("domain");
                return View();
            }
            else
            {
                return RedirectToAction("Index","Inbox");
            }

        }

        /// <summary>
        /// Recomputes permissions through the domain path whatever the user type, and returns the
        /// JSON string "OK".
        /// </summary>
        public async Task<IActionResult> ActivatePermissions()
        {
            await SetPermissions();
            return new JsonResult("OK");
        }

        /// <summary>
        /// Permission pass for external users: group membership is resolved through the external id
        /// and an access token, not through a user name and domain. It returns true once the
        /// session values are written.
        /// </summary>
        private async Task<bool> SetExternalPermissions()
        {
            var userId = HttpContext.Session.GetInt32("userID");
            var externalId = HttpContext.Session.GetString("ExternalUserId");
            var sessId = HttpContext.Session.GetInt32("AdminSessionId");
            // With no AdminSessionId in the session, -1 is passed as the session id.
            await _reportingService.UpdateLastActive(sessId ?? -1);
            var permissions = await _permissionsService.GetPermissions();
            List<int> listCategsPermissions = new List<int>();

            // The token from the session service is passed with the external id to fetch that
            // user's groups.
            var accessToken = _sessionService.GetValueForKey<string>("ExternalAccessToken") as string;
            var userGroups =  await _userService.GetGroupsForExternalUser(externalId, accessToken);

            var adminGroupsForUser = new List<GroupContainerDto>();
            foreach (var item in userGroups)
            {
                // An exact type comparison, so only group containers whose type is AdminGroup
                // count as admin groups.
                if (item.GetType() == typeof(GroupContainerDto))
                {
                    if (item.GroupType == GroupTypeEnum.AdminGroup)
                    {
                        adminGroupsForUser.Add(item);
                    }
                }
            }

            // The user counts as super admin when any of those admin groups has Id 1.
            var isSuperAdmin = adminGroupsForUser.Any(x => x.Id.Equals(1));

            if (isSuperAdmin)
            {
                _isSuperAdmin = true;
            }

            foreach (PermissionDto p in permissions)
            {
                if (!_isSuperAdmin)
                {
                    var currentListCategs = await _permissionsService.GetMappedCategoriesForPermission(p.Id);
                    listCategsPermissions.AddRange(currentListCategs.ToArray());
                }
                // Membership is checked for every permission, super admin or not; each match is
                // added to configurations.
                var hasPerm = await ParseExternalPermissionRecursive(externalId, p.IdGroup);
                if (hasPerm == true)
                {
                    configurations.Add(p);
                }
            }

            if (configurations.Count == 0)
            {
                _noConfigurationFound = true;
            }

            PermissionDto Permission = new PermissionDto();

            // A super admin gets every boolean property of the merged permission set to true.
            if(_isSuperAdmin)
            {
                PropertyInfo[] properties = Permission.GetType().GetProperties();
                foreach (PropertyInfo property in properties)
                {
                    if (property.PropertyType == typeof(bool))
                    {
                        property.SetValue(Permission, true);

                    }
                }
            }
            else
            {
                // Otherwise each boolean property is the OR of that property over the matched
                // permissions. If one match has a flag true and another has it false, the merged
                // flag is true. With no matches, every flag is false.
                PropertyInfo[] properties = Permission.GetType().GetProperties();
                foreach (PropertyInfo property in properties)
                {
                    if (property.PropertyType == typeof(bool))
                    {
                        bool value = ConfigurationsIsOneTrue(property.Name);
                        property.SetValue(Permission, value);

                    }
                }
            }
            LicenseInfo licenseInfo = await _licenseService.GetLicenseInfo();
            // Any licence status other than Licensed or Trial overrides the flags computed above,
            // super admin included: every boolean becomes false except License and PlatformHealth,
            // which become true.
            if (licenseInfo.Status != RALVIDOR.Helpers.LicenseStatusEnum.Licensed &&
                                licenseInfo.Status != RALVIDOR.Helpers.LicenseStatusEnum.Trial)
            {
                PropertyInfo[] properties = Permission.GetType().GetProperties();
                foreach (PropertyInfo property in properties)
                {

                    if ((property.PropertyType == typeof(bool)) && (property.Name != "License" && property.Name != "PlatformHealth"))
                    {
                        property.SetValue(Permission, false);
                    }
                    else if ((property.PropertyType == typeof(bool)) && (property.Name == "License" || property.Name == "PlatformHealth"))
                    {
                        property.SetValue(Permission, true);
                    }
                }
                
            }
           
            // These three session keys are written as JSON. ListCategs stays empty for a super
            // admin because category ids are gathered only for non-super-admins.
            HttpContext.Session.SetObjectAsJson("IsUserSuperAdminOrMaster", _isSuperAdmin);
            HttpContext.Session.SetObjectAsJson("Permission", Permission);
            HttpContext.Session.SetObjectAsJson("ListCategs", listCategsPermissions);
            _navbarStyle = new NavbarStyle(HttpContext.Session);
            _navbarStyle.ClearNavbar();
            return true;
        }

        /// <summary>
        /// Permission pass for domain users, keyed by the short user name and domain from the
        /// session; it returns true once the session values are written.
        /// </summary>
        private async Task<bool> SetPermissions()
        {
            var shortUserName = HttpContext.Session.GetString("shortUsername");
            var domain = HttpContext.Session.GetString("domain");
            var sessId = HttpContext.Session.GetInt32("AdminSessionId");
            await _reportingService.UpdateLastActive(sessId ?? -1);
            var permissions = await _permissionsService.GetPermissions();



            // Master-tenant status grants full access in the same way as the session's
            // isSuperAdmin flag.
            var isUserMaster = await _taskService.IsUserMasterTenant(shortUserName, domain);

            List<int> listCategsPermissions = new List<int>();
            // The session flag is read as JSON; group lookups below run only when it is false.
            bool isSuperAdmin = HttpContext.Session.GetObjectFromJson<bool>("isSuperAdmin");
            if (!isSuperAdmin)
            {
                var userGroups = await _userService.GetGroupsForUser(shortUserName, true, domain);
                var adminGroupsForUser = new List<GroupContainerDto>();
                foreach (var item in userGroups)
                {
                    if (item.GetType() == typeof(GroupContainerDto))
                    {
                        if (item.GroupType == GroupTypeEnum.AdminGroup)
                        {
                            adminGroupsForUser.Add(item);
                        }
                    }
                }

                await SetAdminGroupsSession(domain, userGroups);
            }

            // Either source sets the instance flag, which decides both the checks below and how
            // the merged flags are built.
            if (isSuperAdmin || isUserMaster)
            {
                _isSuperAdmin = true;
            }

            foreach (PermissionDto p in permissions)
            {
                // Super admins skip the checks entirely, so configurations stays empty for them.
                // For others, category ids are added only for permissions the user matches.
                if (!_isSuperAdmin)
                {
                    // Synchronous call; it returns true at the first group child that matches the
                    // user.
                    var hasPerm = ParsePermissionRecursive(shortUserName, domain, p.IdGroup);
                    if (hasPerm == true)
                    {
                        var currentListCategs = await _permissionsService.GetMappedCategoriesForPermission(p.Id);
                        listCategsPermissions.AddRange(currentListCategs.ToArray());
                        configurations.Add(p);
                    }
                }
            }

            // No matched permission sets the flag, which includes every super-admin run, since
            // nothing is added to configurations then.
            if (configurations.Count == 0)
            {
                _noConfigurationFound = true;
            }

            PermissionDto Permission = new PermissionDto();

            // Same merge as the external path: all booleans are true for a super admin, otherwise
            // each flag is the OR over the matched permissions.
            if (_isSuperAdmin)
            {
                PropertyInfo[] properties = Permission.GetType().GetProperties();
                foreach (PropertyInfo property in properties)
                {
                    if (property.PropertyType == typeof(bool))
                    {
                        property.SetValue(Permission, true);

                    }
                }
            }
            else
            {
                PropertyInfo[] properties = Permission.GetType().GetProperties();
                foreach (PropertyInfo property in properties)
                {
                    if (property.PropertyType == typeof(bool))
                    {
                        bool value = ConfigurationsIsOneTrue(property.Name);
                        property.SetValue(Permission, value);

                    }
                }
            }

            // Same licence override as the external path. Licensed and Trial
            // keep the computed flags; any other status leaves only License and PlatformHealth.
            LicenseInfo licenseInfo = await _licenseService.GetLicenseInfo();
            if (licenseInfo.Status != RALVIDOR.Helpers.LicenseStatusEnum.Licensed &&
                licenseInfo.Status != RALVIDOR.Helpers.LicenseStatusEnum.Trial)
            {
                PropertyInfo[] properties = Permission.GetType().GetProperties();
                foreach (PropertyInfo property in properties)
                {

                    if ((property.PropertyType == typeof(bool)) && (property.Name != "License" && property.Name != "PlatformHealth"))
                    {
                        property.SetValue(Permission, false);
                    }
                    else if ((property.PropertyType == typeof(bool)) && (property.Name == "License" || property.Name == "PlatformHealth"))
                    {
                        property.SetValue(Permission, true);
                    }
                }
               
            }
          
            // The session keys are the same as on the external path, so code reading them does not
            // depend on which pass ran.
            HttpContext.Session.SetObjectAsJson("IsUserSuperAdminOrMaster", _isSuperAdmin);
            HttpContext.Session.SetObjectAsJson("Permission", Permission);
            HttpContext.Session.SetObjectAsJson("ListCategs", listCategsPermissions);
            _navbarStyle = new NavbarStyle(HttpContext.Session);
            _navbarStyle.ClearNavbar();
            return true;


        }

        /// <summary>
        /// Builds a report of linked snippets for the session user and returns it as a downloadable
        /// file. An empty report gives an empty content result instead.
        /// </summary>
        public async Task<IActionResult> CreateSnippetsReport()
        {
            // A missing userID in the session is passed on as -1.
            int userID = HttpContext.Session.GetInt32("userID").GetValueOrDefault(-1);
            var username = HttpContext.Session.GetString("shortUsername");
            var domain = HttpContext.Session.GetString("domain");
            List<string> report = await _taskService.GetLinkedSnippetsReport(userID, username, domain, HttpContext.Session.GetObjectFromJson<bool>("isAdmin"));
            if (report.Any())
            {
                // Each report line gets Environment.NewLine appended before UTF-8 encoding. For
                // example, lines "a" and "b" become "a", newline, "b", newline as one byte array.
                var bytes = report.SelectMany(s => Encoding.UTF8.GetBytes(s + Environment.NewLine)).ToArray();
                // The file name carries the local time with a 12-hour hh field, so the same hour
                // in the morning and the afternoon gives the same text.
                return File(bytes, "application/json", "SnippetsReport_" + DateTime.Now.ToString("dd_MM_yyyy_hh_mm_ss") + ".csv");
            }

            return Content("");
        }

        /// <summary>
        /// Returns true when at least one matched permission has the named boolean property set to
        /// true, and false when configurations is empty. The name must be a boolean property of
        /// PermissionDto, as it is for every caller here, because the value is cast to bool.
        /// </summary>
        private bool ConfigurationsIsOneTrue(string propertyName)
        {
            return configurations.Where(roles => (bool)roles.GetType().GetProperty(propertyName).GetValue(roles, null) == true).Any();
        }



        /// <summary>
        /// Depth-first search over the given group ids; it returns true at the first child that
        /// matches the user and false only after every group has been walked. Nested
        /// GroupContainerDto children are searched through a recursive call with their own id.
        /// </summary>
        internal bool ParsePermissionRecursive(string sAMAccount, string domain, List<int> ID_Group)
        {
            foreach (int id_grp in ID_Group)
            {
                // Each group is loaded by blocking on the asynchronous call.
                GroupContainerDto permissionGroup = _userService.GetGroupById(id_grp).Result;
                foreach (GroupUserBaseDto child in permissionGroup.Children)
                {
                    if (child.GetType() == typeof(GroupChildDto))
                    {
                        // Group children are resolved through the user service's membership check
                        // rather than compared by name.
                        if ((child as GroupChildDto).ChildType == RALVIDOR.Flowster.RestApi.Infrastructure.Enums.GroupChildTypeEnum.Group)
                        {
                            var currentGroupChild = child as GroupChildDto;
                            var isUserGroup = _userService.IsUserInGroup(new UserInGroupVM(sAMAccount, domain, currentGroupChild.Identifier, currentGroupChild.Domain, firstCall: true)).Result;
                            if (isUserGroup)
                            {
                                return true;
                            }
                        }
                        else if ((child as GroupChildDto).ChildType == RALVIDOR.Flowster.RestApi.Infrastructure.Enums.GroupChildTypeEnum.User)
                        {
                            var childPerson = child as GroupChildDto;
                            // A direct user entry matches when both identifier and domain are
                            // equal ignoring case. For example, "User1"/"DOM" matches an entry
                            // "user1"/"dom".
                            if (childPerson.Identifier.ToLower().Equals(sAMAccount.ToLower()) && childPerson.Domain.ToLower().Equals(domain.ToLower()))
                            {
                                return true;
                            }
                        }
                        else if ((child as GroupChildDto).ChildType == RALVIDOR.Flowster.RestApi.Infrastructure.Enums.GroupChildTypeEnum.ExternalUser)
                        {
                            // External-user entries use the same case-insensitive comparison of
                            // identifier and domain as plain user entries.
                            var childEmail = child as GroupChildDto;
                            if (childEmail.Identifier.ToLower().Equals(sAMAccount.ToLower()) && childEmail.Domain.ToLower().Equals(domain.ToLower()))
                            {
                                return true;
                            }
                        }
                        else if ((child as GroupChildDto).ChildType == RALVIDOR.Flowster.RestApi.Infrastructure.Enums.GroupChildTypeEnum.LocalUser)
                        {
                            // Local-user entries go through the membership check, like group
                            // entries.
                            var childUserWithoutDomain = child as GroupChildDto;
                            var isUserWithoudDomainGroup = _userService.IsUserInGroup(new UserInGroupVM(sAMAccount, domain, childUserWithoutDomain.Identifier, childUserWithoutDomain.Domain, firstCall: true)).Result;
                            if (isUserWithoudDomainGroup)
                            {
                                return true;
                            }
                        }
                    }
                    else if (child.GetType() == typeof(GroupContainerDto))
                    {
                        // A nested container is searched as a one-element list holding its own id.
                        List<int> grupId = new List<int>() { child.Id };
                        var hasPermission = ParsePermissionRecursive(sAMAccount, domain, grupId);
                        if (hasPermission)
                        {
                            return true;
                        }
                    }

                }
            }
            return false;
        }

        /// <summary>
        /// External counterpart of ParsePermissionRecursive: it walks the same group tree, but
        /// compares by external id and awaits each service call instead of blocking.
        /// </summary>
        internal async Task<bool> ParseExternalPermissionRecursive(string externalId, List<int> ID_Group)
        {
            foreach (int id_grp in ID_Group)
            {
                GroupContainerDto permissionGroup = await _userService.GetGroupById(id_grp);
                foreach (GroupUserBaseDto child in permissionGroup.Children)
                {
                    if (child.GetType() == typeof(GroupChildDto))
                    {
                        var type = (child as GroupChildDto).ChildType;

                        // The switch handles only the user and group child types listed; any other
                        // child type matches nothing and the loop moves on.
                        switch (type)
                        {
                            case RALVIDOR.Flowster.RestApi.Infrastructure.Enums.GroupChildTypeEnum.User:
                            case RALVIDOR.Flowster.RestApi.Infrastructure.Enums.GroupChildTypeEnum.ExternalUser:
                                var childPerson = child as GroupChildDto;
                                // An exact, case-sensitive string comparison of the stored
                                // external id with the session's external id.
                                if (childPerson.ExternalId == externalId)
                                {
                                    return true;
                                }

                                break;
                            case RALVIDOR.Flowster.RestApi.Infrastructure.Enums.GroupChildTypeEnum.Group:
                            case RALVIDOR.Flowster.RestApi.Infrastructure.Enums.GroupChildTypeEnum.ExternalGroup:
                                var childEmail = child as GroupChildDto;
                                // Group and external-group entries are checked against the
                                // external id through the user service.
                                var isUserExternalGroup = await _userService.IsExternalUserInGroup(externalId, childEmail.Identifier);
                                if (isUserExternalGroup)
                                {
                                    return true;
                                }
                                break;

                        }
                    }
                    else if (child.GetType() == typeof(GroupContainerDto))
                    {
                        // Nested containers are searched recursively; the first true result ends
                        // the whole search.
                        List<int> grupId = new List<int>() { child.Id };
                        var hasPermission = await ParseExternalPermissionRecursive(externalId, grupId);
                        if (hasPermission)
                        {
                            return true;
                        }
                    }

                }
            }
            return false;
        }

        /// <summary>
        /// Renders the permissions partial view when the session grants admin access, otherwise
        /// redirects to the inbox.
        /// </summary>
        public async Task<IActionResult> Permissions(string domain)
        {
            var currentApp = HttpContext.Session.GetString("CurrentApp");
            // TryParse makes a missing or non-boolean isAdmin value count as false.
            var isAdmin = bool.TryParse(HttpContext.Session.GetString("isAdmin"), out var sessionIsAdmin) && sessionIsAdmin;

            // Both operands are already computed booleans, so the non-short-circuit | gives the
            // same result as ||.
            if (currentApp == "newAdministrator" | isAdmin)
            {
                HttpContext.Session.SetString("Permissions", "active");
                ToggleActive("Permissions");
                ViewData["domain"] = domain;
                return PartialView("Permissions");
            }
            else
            {
                return RedirectToAction("Index", "Inbox");
            }
        }

        /// <summary>
        /// Renders the permission-history partial view with everything the view needs to resolve
        /// ids into names, behind the same session gate as Permissions.
        /// </summary>
        public async Task<IActionResult> HistoryPermissions(string domain)
        {
            var currentApp = HttpContext.Session.GetString("CurrentApp");
            var isAdmin = bool.TryParse(HttpContext.Session.GetString("isAdmin"), out var sessionIsAdmin) && sessionIsAdmin;

            if (currentApp == "newAdministrator" | isAdmin)
            {
                HttpContext.Session.SetString("HistoryPermissions", "active");
                ToggleActive("HistoryPermissions");
                ViewData["domain"] = domain;
                var permissions = await _permissionsService.GetHistoryPermissions();
                var users = await _userService.GetAllChildrenAsync();
                // userDtos keeps only User and ExternalUser children, while childDtos below keeps
                // the full list.
                ViewData["userDtos"] = users.Where(x => x.ChildType == GroupChildTypeEnum.User || x.ChildType == GroupChildTypeEnum.ExternalUser).ToList();
                ViewData["childDtos"] = users;
                ViewData["workflowDisplayNames"] = await _permissionsService.GetDisplayNames();
                // userId.Value requires userID in the session; if it is absent, reading Value
                // throws InvalidOperationException.
                var userId = HttpContext.Session.GetInt32("userID");
                ViewData["workflowCategories"] = await _tasksService.GetAdminCategories(userId.Value, false);
                return PartialView("HistoryPermissions", permissions);
            }
            else
            {
                return RedirectToAction("Index", "Inbox");
            }
        }
    }
}
