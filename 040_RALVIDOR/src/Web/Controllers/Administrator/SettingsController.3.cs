/*
 * Serves the administrator settings screens as JSON and file endpoints for admin groups, group
 * membership, custom (locally stored) users and permissions. Almost all work is delegated to the
 * injected _userService, with _externalGroups resolving external group names and
 * _permissionsService handling permissions. Any action that changes membership or deletes a group
 * calls _taskService.CreateCacheForUsers afterwards, so the cached user data is rebuilt. Custom
 * users pass the same logon-name and password checks in validate, create and edit. They can be
 * exported to CSV and imported from CSV, and the import reads columns by fixed position.
 */
using RALVIDOR.WebApps.Classes;
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.Web.Services.Interfaces.External;
using RALVIDOR.Helpers;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Localization;


namespace Web.Controllers.Administrator
{
    public partial class SettingsController: Controller
    {
        /// <summary>
        /// Builds one "AdminGroup" tree node per id in the comma-separated containers string, with
        /// that group's members as child nodes. For example, "3,7" yields two parent nodes. A null
        /// argument returns a plain message string instead of an array. The admin group list is
        /// fetched once, before the loop.
        /// </summary>
        [HttpGet]
        public async Task<JsonResult> GetAllChildrenInGroup(string containers)
        {
            if (containers == null)
                return new JsonResult("No group selected");

            var ids = containers.Split(",");
            var treeNodes = new List<ItemViewModelTree>();
            var adminGroups = await _userService.GetAdminGroups();

            foreach (var containerId in ids)
            {
                var children = await _userService.GetAllChildrenInGroup(int.Parse(containerId));
                // If the id matches no admin group, the parent node keeps an empty Text but is
                // still added to the tree.
                var adminGroup = adminGroups.FirstOrDefault(a => a.Id == int.Parse(containerId));
                string parentNodeName = "";
                if(adminGroup != null)
                {
                    parentNodeName = adminGroup.Name;
                }


                var nodeParent = new ItemViewModelTree(true, false);
                nodeParent.NodeType = "AdminGroup";
                nodeParent.Text = parentNodeName;
                nodeParent.Children = new List<ItemViewModelTree>();

                
                foreach (var child in children)
                {
                    var childNode = new ItemViewModelTree(false, false);
                    childNode.Text = child.Identifier;
                    childNode.Id = child.Id.ToString();

                    // Children whose type is neither Group nor User get an empty NodeType.
                    string nodeType = "";
                    if (child.ChildType == GroupChildTypeEnum.Group)
                    {
                        nodeType = "UserGroup";
                    }
                    if (child.ChildType == GroupChildTypeEnum.User)
                    {
                        nodeType = "User";
                    }

                    childNode.NodeType = nodeType;

                    nodeParent.Children.Add(childNode);
                }

                treeNodes.Add(nodeParent);
            }
            return new JsonResult(treeNodes);
        }

        /// <summary>
        /// Returns every admin group with Attr set to "selected" when the permission's IdGroup list
        /// contains that group's id. The null-conditional means that if the lookup yields no
        /// permission, no group is marked. This is the case the default of -1 is used for.
        /// </summary>
        [HttpGet]
        public async Task<JsonResult> GetAdminGroups(int permissionId = -1)
        {
            var adminGroups = await _userService.GetAdminGroups();
            var permission = await _permissionsService.GetPermissionById(permissionId);

            return new JsonResult(adminGroups
                .Select(a => new { Value = a.Name, Attr = (permission?.IdGroup.Contains(a.Id) == true) ? "selected" : "", Id = a.Id })
                .ToList()
            );
        }

        /// <summary>
        /// For children flagged as external groups, the group's UPN is looked up first and stored
        /// in ExternalDomain. A null lookup leaves the existing value in place. The whole list is
        /// then saved in one call.
        /// </summary>
        public async Task<JsonResult> CreateUsersToGroup(int groupId, List<GroupChildDto> childs)
        {
            foreach (var child in childs)
            {
                if (child.IsExternalUser.GetValueOrDefault() && (child.ChildType == GroupChildTypeEnum.Group || child.ChildType == GroupChildTypeEnum.Group))
                {
                    var groupupn = await _externalGroups.GetGroupUpn(child.ExternalId);
                    if (groupupn != null)
                        child.ExternalDomain = groupupn;
                }
            }
            var result = await _userService.CreateUsersToGroup(new UserToGroupVM
            {
                GroupId = groupId,
                Users = childs
            });

            // The cache is rebuilt whatever the save returned, and the save result is passed
            // straight back to the client.
            _taskService.CreateCacheForUsers();

            return new JsonResult(result);
        }


        /// <summary>
        /// Runs the creation checks without saving anything. The order is: logon name not already
        /// taken, then no SpecialChars in the name, then password strength. The first failing check
        /// returns its localized message; otherwise the literal "ok" is returned.
        /// </summary>
        public async Task<JsonResult> ValidateCustomUser(CustomUser user)
        {
            var existing = await _userService.FindCustomUser(user.LogonName);
            if (existing == null)
            {
                var indexOf = user.LogonName.IndexOfAny(SpecialChars);
                if (indexOf != -1) 
                {
                    return new JsonResult(_viewLocalizer["LogonNamePolicy"].Value);
                }
                if (!PasswordCheck.IsStrongPassword(user.Password))
                    return new JsonResult(_viewLocalizer["PasswordPolicy"].Value);
                return new JsonResult("ok");
            }
            return new JsonResult(_viewLocalizer["CustomUserExists"].Value);
        }

        /// <summary>
        /// Repeats the ValidateCustomUser checks on the server, then adds the user to groupId. Any
        /// AddCustomUser result above zero counts as success.
        /// </summary>
        public async Task<JsonResult> CreateCustomUser(int groupId, CustomUser user, GroupChildDto child)
        {
            var existing = await _userService.FindCustomUser(user.LogonName);
            if (existing == null)
            {
                var indexOf = user.LogonName.IndexOfAny(SpecialChars);
                if (indexOf != -1)
                {
                    return new JsonResult(_viewLocalizer["LogonNamePolicy"].Value);
                }
                if (!PasswordCheck.IsStrongPassword(user.Password))
                    return new JsonResult(_viewLocalizer["PasswordPolicy"].Value);

                var res = await _userService.AddCustomUser((groupId, child, user));

                if (res > 0)
                    return new JsonResult("ok");
                return new JsonResult(_viewLocalizer["CustomUserError"].Value);
            }
            return new JsonResult(_viewLocalizer["CustomUserExists"].Value);
        }

        /// <summary>
        /// Format and password rules are checked first. If the logon name is unchanged, the
        /// uniqueness lookup is skipped, because it would find the user itself. A changed name must
        /// not belong to any existing custom user.
        /// </summary>
        public async Task<JsonResult> EditCustomUser(int groupId, CustomUser user, GroupChildDto child)
        {
            var indexOf = user.LogonName.IndexOfAny(SpecialChars);
            if (indexOf != -1)
            {
                return new JsonResult(_viewLocalizer["LogonNamePolicy"].Value);
            }
            if (!PasswordCheck.IsStrongPassword(user.Password))
                return new JsonResult(_viewLocalizer["PasswordPolicy"].Value);

            var existingOld = await _userService.GetCustomUserById(user.Id);
            if (existingOld.LogonName == user.LogonName)
            {
                var res = await _userService.EditCustomUser(user, child);
                if (res)
                    return new JsonResult("ok");
                return new JsonResult(_viewLocalizer["CustomUserError"].Value);
               
            }

            var existing = await _userService.FindCustomUser(user.LogonName);

            if (existing == null)
            {
                var res = await _userService.EditCustomUser(user, child);
                if (res)
                    return new JsonResult("ok");
                return new JsonResult(_viewLocalizer["CustomUserError"].Value);
            }
            return new JsonResult(_viewLocalizer["CustomUserExists"].Value);
        }

        [HttpGet]
        public async Task<JsonResult> GetCustomUserForGCId(int gChildId)
        {
            var user = await _userService.GetCustomUserForGChildId(gChildId);
            return new JsonResult(user);
        }

        /// <summary>
        /// Produces CSV text whose header is CustomUser's property names in TypeDescriptor order.
        /// Each row is built by splitting that header again, so value columns follow the same
        /// order. For example, properties LogonName and Email give "LogonName,Email". An empty list
        /// yields only the header line.
        /// </summary>
        private string GenerateExcelExport(List<CustomUser> reportData)
        {
            var lines = new List<string>();
            var header =  "";
            PropertyDescriptorCollection props =
         TypeDescriptor.GetProperties(typeof(CustomUser));

            foreach (PropertyDescriptor prop in props)
            {
                header = header + prop.Name + ",";
            }
            // Drops the trailing comma left by the loop above.
            header = header.Substring(0, header.Length - 1);
            lines.Add(header);

            var formatter = new ValueFormatter();
            var valueLines = reportData.Select(row => string.Join(",", header.Split(',').Select(a => formatter.Format(row.GetType().GetProperty(a).GetValue(row, null)))));
            lines.AddRange(valueLines);

            return string.Join(Environment.NewLine, lines.ToArray());
        }

        /// <summary>
        /// Copies the first uploaded file into the common application data folder, rereads it as
        /// UTF-8, parses it with GetCustomUsers, and adds each user to the group named in the
        /// "groupId" form field. False is returned only when no file was posted. The AddCustomUser
        /// results are not inspected.
        /// </summary>
        [HttpPost]
        public async Task<bool> ImportCustomUsers(IFormCollection form)
        {
            var file = form.Files.FirstOrDefault();
            if (file != null)
            {
                var fileName = Path.GetFileName(file.FileName);
                var _programDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                    "\\Flowster Solutions\\";
                using (FileStream localFile = System.IO.File.Create(Path.Combine(_programDataPath, fileName)))
                {
                    using (var uploadedFile = file.OpenReadStream())
                    {
                        uploadedFile.CopyTo(localFile);
                    }
                    // Closing flushes the copied bytes to disk before the file is read back by
                    // name.
                    localFile.Close();
                    var rawCsv = System.IO.File.ReadAllBytes(localFile.Name);
                    var enc = new UTF8Encoding();
                    var csvString = enc.GetString(rawCsv);

                    var users = GetCustomUsers(csvString);

                    foreach (var user in users)
                    {
                        var gc = new GroupChildDto() { DisplayName = user.LogonName, Identifier = user.DisplayName};
                        var res = await _userService.AddCustomUser((int.Parse(form["groupId"]), gc, user));

                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Skips the first row as a header and maps the remaining columns by position. Column 0 is
        /// ignored; 1 is logon name, 2 is email, 3 is password, 4 and 5 are dates in
        /// Constants.DefaultDateFormat, 6 and 7 are booleans, and 8 is display name. Each row is
        /// read up to index 8.
        /// </summary>
        public List<CustomUser> GetCustomUsers(string csvContent)
        {
            var users = new List<CustomUser>();

            var enumerator = new CSVHelper(csvContent, ",");
            bool firstLine = true;
            foreach (var row in enumerator)
            {
                if (firstLine) firstLine = false;
                else
                {
                    var user = new CustomUser();
                    user.LogonName = row[1];
                    user.Email = row[2];
                    user.Password = row[3];
                    // Blank optional cells leave the CustomUser default. A non-blank cell that
                    // doesn't match the date format makes ParseExact throw a FormatException, and
                    // bool.Parse does the same for text other than true or false.
                    if (!String.IsNullOrWhiteSpace(row[4]))
                        user.ActivationDate = DateTime.ParseExact(row[4], Constants.DefaultDateFormat, CultureInfo.InvariantCulture);
                    if (!String.IsNullOrWhiteSpace(row[5]))
                        user.ExpirationDate = DateTime.ParseExact(row[5], Constants.DefaultDateFormat, CultureInfo.InvariantCulture);
                    if (!String.IsNullOrWhiteSpace(row[6]))
                        user.ChangeAtNextLogon = bool.Parse(row[6]);
                    if (!String.IsNullOrWhiteSpace(row[7]))
                        user.IsActive = bool.Parse(row[7]);
                    if (!String.IsNullOrWhiteSpace(row[8]))
                        user.DisplayName = row[8];

                    users.Add(user);
                }
            }
            return users;
        }

        /// <summary>
        /// The value "template" exports only the header line. Any other value is read as
        /// comma-separated group-child ids; duplicates are removed and each user's password is
        /// blanked before export.
        /// </summary>
        public async Task<IActionResult> ExportCustomUsers(string data)
        {
            var users = new List<CustomUser>();
            if (data != "template")
            {
                var selectedIds = data.Split(",").Distinct();
                foreach (var id in selectedIds)
                {
                    var user = await _userService.GetCustomUserForGChildId(int.Parse(id));
                    user.Password = "";
                    users.Add(user);
                }
            }

            var csv = GenerateExcelExport(users);
            // The file name carries a timestamp in the dd_MM_yyyy_hh_mm_ss pattern, where hh is a
            // 12-hour clock.
            return File(new UTF8Encoding().GetBytes(csv), "text/csv", "CustomUsers" + DateTime.Now.ToString("dd_MM_yyyy_hh_mm_ss") + ".csv");

        }

        [HttpGet]
        public async Task<JsonResult> ToggleCustomUser(bool toggle, int customUserId)
        {
            var res = await _userService.ToggleUser((toggle, customUserId));
            return new JsonResult(res);
        }

        /// <summary>
        /// Moves one member from oldIdParent to idParent. It finds the member among the old group's
        /// children, limits IdGroups to the new parent, deletes the old mapping and then creates
        /// the new one. Only the create result decides between "OK" and an empty string. The cache
        /// is rebuilt in both cases.
        /// </summary>
        public async Task<JsonResult> MoveADUser(int userId, int oldIdParent, int idParent)
        {
            var children = await _userService.GetAllChildrenInGroup(oldIdParent);
            var childFound = children.FirstOrDefault(a => a.Id == userId);
            childFound.IdGroups = new List<int>() { idParent };

            var result = await _userService.DeleteUserGroupMapping(oldIdParent, childFound.Id);
            var resultExecuted = await _userService.CreateUsersToGroup(new UserToGroupVM
            {
                GroupId = idParent,
                Users = new List<GroupChildDto>() { childFound }
            });

            if (resultExecuted)
            {
                _taskService.CreateCacheForUsers();

                return new JsonResult("OK");
            }

            _taskService.CreateCacheForUsers();

            return new JsonResult("");
        }


        /// <summary>
        /// A throwaway ItemViewModelTree is given the group's type name as NodeType only to obtain
        /// the matching Icon. Each result entry carries just name, id and that icon.
        /// </summary>
        [HttpGet]
        public async Task<JsonResult> GetGroupNamesForUser(string samAccount, bool includeParents, string domain)
        {
            var result = new List<dynamic>();
            var userGroups = await _userService.GetGroupsForUser(samAccount, includeParents, domain);
            foreach (var userGroup in userGroups)
            {
                var group = new ItemViewModelTree(true, true);
                group.NodeType =userGroup.GroupType.ToString();
                result.Add(new
                {
                    name = userGroup.Name,
                    id = userGroup.Id,
                    icon = group.Icon
                });
            }
            return new JsonResult(result);

        }



        /// <summary>
        /// Returns the service's answer to whether the current user is the last super
        /// administrator.
        /// </summary>
        [HttpGet]
        public async Task<JsonResult> CheckIfLastSuperAdmin()
        {
            var res = await _userService.CheckIfLastSuperAdmin();
            return Json(res);
        }

        /// <summary>
        /// Works in two modes. When identifier is present and is not the literal text "null", only
        /// that member's mapping to groupId is removed. Otherwise the whole group is deleted.
        /// </summary>
        [HttpGet]
        public async Task<JsonResult> DeleteUserGroupMapping(int groupId, string identifier, string domain)
        {
            bool result = false;
            if (identifier != null && identifier != "null")
            {
                var childId = await _userService.GetUserForSamAccount(identifier, domain);
                result = await _userService.DeleteUserGroupMapping(groupId, childId.Id);
                // After a custom user leaves the group, a timestamp suffix is appended to both its
                // identifier and its logon name, so the old logon name no longer matches this
                // record.
                if (result && childId.IsCustomUser.GetValueOrDefault())
                {
                    var customUserEntry = await _userService.GetCustomUserForGChildId(childId.Id);
                    // The pattern puts the day before an unpadded month, and HH is a 24-hour
                    // clock.
                    var suffix = DateTime.Now.ToString(".yyyy-dd-M--HH-mm-ss");
                    childId.Identifier = childId.Identifier + suffix;
                    customUserEntry.LogonName = customUserEntry.LogonName + suffix;

                    await _userService.EditCustomUser(customUserEntry, childId);
                }
            }
            else
            {
                //if Admin Group
                var children = await _userService.GetAllChildrenInGroup(groupId);
                // The child list was read before the delete and is used only if the delete
                // succeeds. Its custom users are then renamed with the same suffix scheme as
                // above.
                result = await _userService.DeleteGroupById(groupId);
                if (result)
                {
                    children = children.Where(x => x.IsCustomUser.GetValueOrDefault()).ToList();
                    foreach (var customUser in children)
                    {
                        var childId = await _userService.GetUserForSamAccount(customUser.Identifier, customUser.Domain);
                        var customUserEntry = await _userService.GetCustomUserForGChildId(childId.Id);
                        var suffix = DateTime.Now.ToString(".yyyy-dd-M--HH-mm-ss");
                        childId.Identifier = childId.Identifier + suffix;
                        customUserEntry.LogonName = customUserEntry.LogonName + suffix;
                        await _userService.EditCustomUser(customUserEntry, childId);
                    }
                }
            }
            // The cache is rebuilt whether or not anything was deleted.
            _taskService.CreateCacheForUsers();

            return new JsonResult(result);
        }

        /// <summary>
        /// Convert.ToInt32 turns a null id into 0 and throws a FormatException for non-numeric
        /// text.
        /// </summary>
        [HttpPost]
        public async Task<bool> RemovePermissionById(string id)
        {
            var result = await _permissionsService.DeletePermission(Convert.ToInt32(id));
            return result;
        }
    }
}
