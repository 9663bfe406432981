/*
 * Handles the administrator settings screens through actions that mostly read request data, call
 * one of the controller's services, and hand the result back as JSON. License upload and clearing,
 * log and session cleanup, support-file download and logging target selection go through the
 * license, reporting and task services. Approval roles are listed, created, edited and reordered
 * through the approval service, with tree nodes from the user service shaping member data. Node
 * ids built for the tree ("gr_", "usr", then "id_group") are the same strings later parsed back
 * when saving or reordering. The engine selection and engine address are kept in session under
 * "UserShouldSelectEngine" and "EngineUserSelection".
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.UserLanguageDtos;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Web.Controllers.Administrator
{
    public partial class SettingsController : Controller
    {
        [HttpPost]
        public async Task<JsonResult> UploadLicenseFile(IFormFile file)
        {
            // The whole upload is buffered in memory and decoded as UTF-8 before any validation,
            // so the license service only ever receives text.
            string licenseBody = string.Empty;
            using (var ms = new System.IO.MemoryStream())
            {
                await file.CopyToAsync(ms);
                licenseBody = System.Text.Encoding.UTF8.GetString(ms.ToArray());
            }

            // An empty file skips the service entirely and the client receives a JSON null instead
            // of license info.
            if (!string.IsNullOrEmpty(licenseBody))
            {
                var licenseInfo = await _licenseService.UpdateLicenseIfValid(licenseBody);
                return new JsonResult(licenseInfo);
            }

            return new JsonResult(null);
        }

        [HttpPost]
        public async Task<JsonResult> ClearLicense()
        {
            var result = await _licenseService.ClearLicense();
            return new JsonResult(result);
        }

        public IActionResult ApprovalRoles(string domain)
        {
            // Access is granted when the session's current app is "newAdministrator" or the query
            // string contains the text "isAdmin" anywhere, whatever its value; otherwise the user
            // is sent back to the inbox.
            var currApp = HttpContext.Session.GetString("CurrentApp");
            var isAdmin = HttpContext.Request.QueryString.HasValue && HttpContext.Request.QueryString.Value.Contains("isAdmin");
            // The single bar evaluates both operands, but the outcome is the same as a logical or.
            if (currApp == "newAdministrator" | isAdmin)
            {
                // The session flag and ToggleActive mark this menu entry as active before the
                // partial view is rendered.
                HttpContext.Session.SetString("ApprovalRoles", "active");
                ToggleActive("ApprovalRoles");
            }
            else
            {
                return RedirectToAction("Index", "Inbox");
            }

            ViewData["domain"] = domain;
            return PartialView("ApprovalRoles");
        }

        [HttpGet]
        public async Task<JsonResult> GetApprovalRoles()
        {
            var listApproval = await _approvalService.GetApprovalRoles();
            // Members without a display name fall back to their identifier so every user shown in
            // the list has a label.
            listApproval.ForEach(x => x.Users.ForEach(u => u.DisplayName = u.DisplayName ?? u.Identifier));
            return new JsonResult(listApproval);
        }

        [HttpPost]
        public async Task<JsonResult> DeleteRole(int id)
        {
            var model = await _approvalService.DeleteRole(id);
            return new JsonResult(model);
        }

        [HttpPost]
        public async Task<JsonResult> UpdateOrderIndexForRoleAssignments(List<KeyValuePair<string, int>> parameters, int roleId)
        {
            // Each key is a tree node id such as "gr_12_5" or "usr7_5" (member id, then the role
            // or group id after the underscore), and each value is the new order index.
            List<(int Id, int OrderIndex, RoleAssignmentEnum RoleAssignmentType)> reorderedItems = parameters
                .Select(x =>
                {
                    // Tracing "gr_12_5": removing "gr_" gives "12_5", splitting on "_" gives 12,
                    // and no "usr" means Group; "usr7_5" becomes "7_5", giving 7 and User.
                    return (Convert.ToInt32(x.Key.Replace("gr_", "").Replace("usr", "").Split("_")[0]), x.Value, x.Key.Contains("usr") ? RoleAssignmentEnum.User : RoleAssignmentEnum.Group);
                })
                .ToList();

            // The boolean outcome is not passed on; the client always receives an empty JSON
            // string.
            bool result = await _approvalService.UpdateOrderIndexForRoleAssignments(roleId, reorderedItems);

            return new JsonResult("");
        }

        public async Task<JsonResult> SaveSecurityApprovalRole(int id, List<GroupChildTreeItemViewModel> modelTree)
        {
            // One counter is shared by three deferred queries, so indexes are assigned when each
            // query is enumerated, not when it is declared.
            int orderIndex = 1;
            // Both "User" and "LocalUser" nodes become user entries.
            var users = modelTree
                          .Distinct()
                          .Where(a => a.NodeType == "User" || a.NodeType == "LocalUser")
                           .Select(a => new GroupChildDto
                           {
                               Id = a.GroupChildId,
                               Identifier = a.Identifier,
                               DisplayName = a.DisplayName,
                               Domain = a.Domain,
                               ChildType = GroupChildTypeEnum.User,
                               OrderIndex = orderIndex++
                           });

            // Group and LocalGroup nodes are stored among the role's users as GroupChildDto, not
            // among its groups.
            var adgroups = modelTree
                          .Distinct()
                          .Where(a => a.NodeType == "Group" || a.NodeType == "LocalGroup")
                           .Select(a => new GroupChildDto
                           {
                               Id = a.GroupChildId,
                               Identifier = a.Identifier,
                               DisplayName = a.DisplayName,
                               Domain = a.Domain,
                               ChildType = GroupChildTypeEnum.Group,
                               OrderIndex = orderIndex++
                           });

            // UserGroup and AdminGroup nodes become group containers; their ids look like "gr_12",
            // which parses to 12.
            var groups = modelTree
                          .Distinct()
                          .Where(a => a.NodeType == "UserGroup" || a.NodeType == "AdminGroup")
                           .Select(a => new GroupContainerDto
                           {
                               Id = Convert.ToInt32(a.Id.Replace("gr_", "")),
                               Description = a.NodeDescription,
                               GroupType = GroupTypeEnum.UserGroup,
                               Name = a.DisplayName,
                               OrderIndex = orderIndex++
                           });

            var appRole = await _approvalService.GetRoleById(id);
            // Enumeration order here fixes the numbering: users first, then directory groups, then
            // containers; with two users, one group and one container the indexes are 1, 2, 3, 4.
            appRole.Users = users.ToList();
            appRole.Users.AddRange(adgroups);
            // Existing users and groups on the role are replaced wholesale by the submitted tree,
            // not merged.
            appRole.Groups = groups.ToList();
            var result = await _approvalService.EditRole(appRole);
            // The client always gets "OK" once EditRole returns; the edit result itself is not
            // sent.
            return new JsonResult("OK");
        }

        [HttpGet]
        public async Task<JsonResult> GetApprovalRoleUserGroupsTree(int id)
        {
            List<ItemViewModelTree> allMembers = new List<ItemViewModelTree>();
            // An id of -1 asks for the root level, listing every group as a lazily loaded node;
            // any other id lists the contents of that group.
            if (id == -1)
            {
                var allGroups = await _userService.GetAllGroups();
                foreach (var group in allGroups)
                {
                    // Group nodes are sent unloaded so the tree fetches their children on expand
                    // by calling this action again with the group's id.
                    ItemViewModelTree groupMember = new ItemViewModelTree(true, false)
                    {
                        Text = group.Name,
                        State = new JSAttribute { Loaded = false },
                        Id = "gr_" + group.Id.ToString(),
                        NodeType = group.GroupType.ToString(),
                        NodeDescription = group.Description,
                    };
                    allMembers.Add(groupMember);
                }
            }
            else
            {
                var group = await _userService.GetGroupById(id);
                var children = await _userService.GetAllChildrenInGroup(id);

                // Only the container children of the group are taken from group.Children; users
                // and directory groups come from the children query below.
                foreach (var child in group.Children)
                {
                    if (child is GroupContainerDto)
                    {
                        var usergroup = child as GroupContainerDto;
                        ItemViewModelTree groupMember = new ItemViewModelTree(true, false)
                        {
                            Text = usergroup.Name,
                            State = new JSAttribute { Loaded = false },
                            Id = "gr_" + usergroup.Id.ToString(),
                            NodeType = usergroup.GroupType.ToString(),
                            NodeDescription = usergroup.Description,
                        };
                        allMembers.Add(groupMember);
                    }
                }

                List<ItemViewModelTree> childrenItems = new List<ItemViewModelTree>();

                // Only children that list this group among their parents are shown, so members
                // reached through other groups are left out.
                foreach (var child in children.Where(a => a.IdGroups.Contains(id)))
                {
                    // Directory and local groups get the "gr_" prefix and everything else gets
                    // "usr", which UpdateOrderIndexForRoleAssignments later reads back.
                    string prefix = (child.ChildType == GroupChildTypeEnum.Group || child.ChildType == GroupChildTypeEnum.LocalGroup) ? "gr_" : "usr";
                    GroupChildTreeItemViewModel childItem = new GroupChildTreeItemViewModel
                    {
                        Id = $"{prefix}{child.Id}_{id}",
                        DisplayName = child.DisplayName ?? child.Identifier,
                        Text = child.DisplayName ?? child.Identifier,
                        NodeType = child.ChildType.ToString(),
                        GroupChildId = child.Id,
                        FQDN = child.Domain,
                        Identifier = child.Identifier
                    };
                    childrenItems.Add(childItem);
                    await Task.Delay(2);
                }

                allMembers.AddRange(childrenItems);
            }

            return new JsonResult(allMembers);
        }

        [HttpPost]
        public async Task<JsonResult> EditRole()
        {
            var form = HttpContext.Request.Form;
            // A missing or non-numeric role id leaves intRoleId at 0 before the lookup; if no role
            // is found the client gets false.
            var roleId = form["txtApprovalRoleId"].FirstOrDefault();
            int intRoleId = 0;
            int.TryParse(roleId, out intRoleId);
            var appRole = await _approvalService.GetRoleById(intRoleId);
            if (appRole == null)
            {
                return new JsonResult(false);
            }
            var roleName = form["txtApprovalRoleName"].FirstOrDefault();
            var roleDescription = form["txtApprovalRoleDescription"].FirstOrDefault();
            // Checkbox fields are posted as "on" only when checked and are absent otherwise, so an
            // unchecked box compares false below.
            var approveByAll = form["approveByAll"].FirstOrDefault();
            var sequentialApproval = form["sequentialApproval"].FirstOrDefault();
            var delayDays = form["delayDays"].FirstOrDefault();
            int intDelay = 0;
            // A missing or non-numeric delay is stored as 0.
            int.TryParse(delayDays, out intDelay);
            appRole.Name = roleName;
            appRole.Description = roleDescription;
            appRole.ApproveByAll = approveByAll == "on";
            appRole.SequentialApproval = sequentialApproval == "on";
            appRole.Delay = intDelay;
            
            // Only name, description, approval flags and delay are changed; the role's members are
            // left as loaded.
            var result = await _approvalService.EditRole(appRole);
            return new JsonResult(result);
        }

        [HttpPost]
        public async Task<JsonResult> AddNewRole(string name, string description, List<GroupChildTreeItemViewModel> modelTree)
        {
            // Users, directory groups and local groups are all saved with ChildType User, and no
            // order index is set at creation.
            var users = modelTree
                          .Distinct()
                          .Where(a => a.NodeType == "User" || a.NodeType == "Group" || a.NodeType == "LocalGroup" || a.NodeType == "LocalUser")
                           .Select(a => new GroupChildDto
                           {
                               Id = a.GroupChildId,
                               Identifier = a.Identifier,
                               DisplayName = a.DisplayName,
                               Domain = a.Domain,
                               ChildType = GroupChildTypeEnum.User
                           });

            // Container ids arrive as "gr_12" and are stored as 12, always typed as UserGroup.
            var groups = modelTree
                          .Distinct()
                          .Where(a => a.NodeType == "UserGroup" || a.NodeType == "AdminGroup")
                           .Select(a => new GroupContainerDto
                           {
                               Id = Convert.ToInt32(a.Id.Replace("gr_", "")),
                               Description = a.NodeDescription,
                               GroupType = GroupTypeEnum.UserGroup,
                               Name = a.DisplayName
                           });

            // A brand-new role object is built here, so nothing from an existing role is reused.
            var appRole = new ApprovalRoleDto();
            appRole.Name = name;
            appRole.Description = description;
            appRole.Users = users.ToList();
            appRole.Groups = groups.ToList();

            var result = await _approvalService.AddNewRole(appRole);
            return new JsonResult(result);
        }

        /* GENERAL */

        [HttpGet]
        public async Task<IActionResult> General(string domain)
        {
            return PartialView("General");
        }

        [HttpPost]
        public async Task<JsonResult> ClearLogsOlderThan(DateTime untilDate)
        {
            var result = await _licenseService.ClearLogsOlderThan(untilDate);
            return new JsonResult(result);
        }

        [HttpPost]
        public async Task<JsonResult> ClearSessionsOlderThan(int type, DateTime untilDate)
        {

            // Both the type and the cutoff date are passed through unchanged to the reporting
            // service.
            var result = await _reportingService.ClearSessionsOlderThan(type, untilDate);
            return new JsonResult(result);
        }



        [HttpPost]
        public async Task<JsonResult> ApplyAutomaticLogClearing(AutomaticLogClearingOptionsVM options)
        {
            // The options object is forwarded as bound from the request; this action does no
            // checking of its own.
            var result = await _licenseService.ApplyAutomaticLogClearing(options);
            return new JsonResult(result);
        }

        [HttpPost]
        public async Task<JsonResult> GetAutomaticLogClearing()
        {
            // Although marked as POST, this action only reads the current automatic-clearing
            // settings.
            var result = await _licenseService.GetAutomaticLogClearing();
            return new JsonResult(result);
        }

        [HttpGet]
        public async Task<IActionResult> GenerateSupportFile(DateTime startDate)
        {
            // The returned bytes are sent as a binary download with a .zip name.
            var result = await _licenseService.GenerateSupportFile(startDate);
            var contentType = "application/octet-stream";
            // The current local time is formatted with the shared default format, then colons and
            // slashes become underscores and spaces become hyphens so the text can sit inside a
            // file name.
            var currentDate = DateTime.Now.ToString(RALVIDOR.Helpers.Constants.DefaultFullDateFormat, System.Globalization.CultureInfo.InvariantCulture).Replace(":", "_").Replace("/", "_").Replace(" ", "-");
            var fileName = $"SupportFile_{currentDate}.zip";

            return File(result, contentType, fileName);
        }

        [HttpPost]
        public async Task<JsonResult> ApplyEngineSelection(bool engineSelectOnStartup)
        {
            // The user id is read from session; the row is sent with Id 0 and keyed by
            // GroupChildId.
            var userId = (int)_sessionService.GetValueForKey<int>("userID");
            var userSettings = new UserSettingsVM() { Id = 0, GroupChildId = userId, SelectEngineEnabled = engineSelectOnStartup };
            var result = await _settingsService.SetUserSettingsAsync(userSettings);

            // A result of -1 signals that saving failed; any other value is the settings row id.
            if (result != -1)
            {
                // The session flag follows the saved choice only when the save succeeded; after a
                // failure it is forced to false.
                _sessionService.SetValueForKey<bool>("UserShouldSelectEngine", engineSelectOnStartup);
                userSettings.Id = result;
                return new JsonResult(true);
            }

            _sessionService.SetValueForKey<bool>("UserShouldSelectEngine", false);
            userSettings.Id = -1;
            return new JsonResult(false);
        }

        [HttpPost]
        public async Task<JsonResult> ApplyLoggingSelection(string selectedOption, string networkPath)
        {
            // "db" stores the type and blanks the path, "network" stores the type with the given
            // path, and any other value writes nothing and returns false.
            if (selectedOption == "db")
            {
                // The logging type is written before the path in both branches.
                await _taskService.SetSetting(new Tuple<SettingEnum, string>(SettingEnum.loggingType, selectedOption));
                await _taskService.SetSetting(new Tuple<SettingEnum, string>(SettingEnum.loggingPath, ""));

                return new JsonResult(true);
            }
            else if (selectedOption == "network")
            {
                await _taskService.SetSetting(new Tuple<SettingEnum, string>(SettingEnum.loggingType, selectedOption));
                await _taskService.SetSetting(new Tuple<SettingEnum, string>(SettingEnum.loggingPath, networkPath));

                return new JsonResult(true);
            }

            return new JsonResult(false);
        }

        public async Task<JsonResult> GetLoggingSelection()
        {
            var selectionOption = await _taskService.GetSetting(SettingEnum.loggingType);
            var networkPath = await _taskService.GetSetting(SettingEnum.loggingPath);
            

            // The type goes in the pair's key and the network path in its value.
            return new JsonResult(new System.Collections.Generic.KeyValuePair<string, string>(selectionOption, networkPath));
        }

        [HttpGet]
        public async Task<bool?> GetEngineSelection()
        {
            var userId = (int)_sessionService.GetValueForKey<int>("userID");
            // Reading the stored setting also refreshes the session flag, so later checks see the
            // saved value.
            var usersettings = await _settingsService.GetUserSettingsAsync(userId);

            if (usersettings != null)
            {
                _sessionService.SetValueForKey<bool>("UserShouldSelectEngine", usersettings.SelectEngineEnabled);
                return usersettings.SelectEngineEnabled;
            }

            // With no stored settings the flag is cleared and false is returned, so this action
            // never returns null despite its nullable type.
            _sessionService.SetValueForKey<bool>("UserShouldSelectEngine", false);
            return false;
        }

        [HttpPost]
        public async Task SetEngineUserSelection(string address)
        {
            // The engine address lives only in session; the method has no await and so finishes
            // synchronously.
            _sessionService.SetValueForKey<string>("EngineUserSelection", address);
        }

        [HttpGet]
        public async Task<string> GetEngineUserSelection()
        {
            // Returns whatever address SetEngineUserSelection last stored in this session.
            return (string)_sessionService.GetValueForKey<string>("EngineUserSelection");
        }

        public async Task<JsonResult> GetLanguageSelection()
        {
            var languages = await _userService.GetAllLanguages();
            return new JsonResult(languages);
        }

        [HttpPost]
        public async Task<bool> SetLanguageSelection(int languageId)
        {
            // Only the language id is filled in; the tenant default is set from that id alone.
            var model = new UserLanguageDto();
            var language = new LanguageDto();
            language.Id = languageId;
            model.Language = language;
            bool result = await _userService.SetDefaultTenantLanguage(model);
            return result;
        }

        public async Task<JsonResult> GetRedirectLocation()
        {
            // The redirect location comes from the settings service and is returned unchanged.
            var redirectLocation = await _settingsService.GetRedirectLocation();
            return new JsonResult(redirectLocation);
        }
    }
}
