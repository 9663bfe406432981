/*
 * Admin actions that delete uploaded zip archives and their extracted folders under the web root,
 * and that read or save workflow timestamps, languages, object translations, role mappings and
 * user rights through the tasks, user and approval services. Each action either passes its
 * arguments straight to a service call or first reshapes the request data, then returns the
 * service's answer as JSON or as a bool. The actions that move a timestamp to another category or
 * save rights then call the tasks service to rebuild the users cache.
 */
using System;
using System.IO;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Hosting;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.UserLanguageDtos;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using System.Linq;
using System.Collections.Generic;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Models;

namespace Web.Controllers.Administrator
{
    public partial class AdminHomeController : Controller
    {
        #region Public members

        /// <summary>
        /// Returns true only if every name was handled without an exception; a failure on one name
        /// is logged and the loop goes on with the rest.
        /// </summary>
        public async Task<bool> RemoveUploadedFiles(List<string> zipNames)
        {
            // Blank entries are dropped and each name is reduced to its bare file name without
            // extension, so "a.zip" and "a" both become "a" and are processed once. Any directory
            // part in a name is also stripped, which keeps every deletion inside the uploads
            // folder.
            zipNames = zipNames?.Where(f => !string.IsNullOrWhiteSpace(f)).Select(a => Path.GetFileNameWithoutExtension(a)).Distinct().ToList();

            var isOk = true;

            foreach (var zipName in zipNames)
            {
                try
                {
                    // Each name covers two targets: the extracted folder "uploads/a" and the
                    // archive "uploads/a.zip". Either may be missing, so each is checked before it
                    // is deleted.
                    var zipFolderPath = Path.Combine(_env.WebRootPath, "uploads", zipName);
                    var zipFilePath = Path.Combine(_env.WebRootPath, "uploads", zipName + ".zip");

                    if (Directory.Exists(zipFolderPath))
                    {
                        // Recursive delete, so the extracted folder is removed together with all
                        // of its contents.
                        Directory.Delete(zipFolderPath, true);
                    }

                    if (System.IO.File.Exists(zipFilePath))
                    {
                        System.IO.File.Delete(zipFilePath);
                    }
                }
                catch (Exception exc)
                {
                    await exc.LogFlowsterException(HttpContext);
                    isOk = false;
                }
            }
                        
            return isOk;
        }

        /// <summary>
        /// Passes the tasks service's cache rebuild result straight through to the caller.
        /// </summary>
        public async Task<bool> CreateCacheUsers()
        {
            var result = await _tasksService.CreateCacheForUsers();
            return result;
        }

        /// <summary>
        /// Looks up the timestamp by Id and, if it exists, sets the category on its
        /// great-grandparent in the Parent chain, then saves the edited timestamp. The JSON result
        /// stays false when the timestamp is not found.
        /// </summary>
        public async Task<JsonResult> AssignToCategoryWorkflowTimestamp(WorkflowTimestampInfo timestamp)
        {
            var timestampGet = await _tasksService.GetWorkflowTimestamp(timestamp.Id);
            var result = false;

            if (timestampGet != null)
            {
                var category = await _tasksService.GetCategoryById(timestamp.IdCategory, -2);

                // The category hangs three Parent levels above the timestamp, so assigning it here
                // is what moves the timestamp to the new category.
                timestampGet.Parent.Parent.Parent = category;

                result = await _tasksService.EditWorkflowTimestamp(timestampGet);
            }
            // The cache rebuild is started without being awaited and runs even when no timestamp
            // was found, so the response does not wait for it.
            _tasksService.CreateCacheForUsers(); // create cache

            return new JsonResult(result);
        }

        public async Task<JsonResult> GetAllLanguages()
        {
            var response = await _userService.GetAllLanguages();
            // OrderByDescending on a bool puts the default language first; the sort is stable, so
            // the other languages keep the order the service gave them.
            response = response.OrderByDescending(o => o.IsDefault).ToList();
            return new JsonResult(response);
        }

        public async Task<JsonResult> GetObjectTranslations(int objectId, int objectType, bool? forUser = null)
        {
            var model = new TranslationObject
            {
                ObjectId = objectId,
                ObjectType = (TranslationObjectType)objectType,
                ForUser = forUser
            };

            var response = await _tasksService.GetObjectTranslations(model);

            return new JsonResult(response);
        }

        public async Task<JsonResult> GetRoleMappingsByTimestampId(int timestampId)
        {
            var result = await _approvalService.GetRoleMappingsByTimestampId(timestampId);
            return new JsonResult(result);
        }

        public async Task<JsonResult> UpdateRoleMappingsForTimestampId(int timestampId, List<int> roleIds)
        {
            var result = await _approvalService.UpdateRoleMappingsForTimestampId(timestampId, roleIds);
            return new JsonResult(result);
        }

        public async Task<JsonResult> GetRightsForTimestamp(int timestampId)
        {
            var result = await _userService.GetRightsForTimestamp(timestampId);
            return new JsonResult(result);
        }

        public async Task<JsonResult> GetRightsForInfoElement(int infoId)
        {
            var result = await _userService.GetRightsForInfoElement(infoId);
            return new JsonResult(result);
        }

        /// <summary>
        /// Sorts the tree items by NodeType into users, directory groups and user groups, then
        /// sends the service a flat list of (Id, IsGroup) pairs for the timestamp.
        /// </summary>
        public async Task<JsonResult> SaveWorkflowUserRights(int timestampId, List<GroupChildTreeItemViewModel> itemsTree)
        {
            // The three queries are lazy and share this counter, so it only advances when AddRange
            // enumerates them, in the order users, directory groups, user groups.
            var orderIndex = 1;

            var users = itemsTree.Distinct().Where(a => a.NodeType == "User" || a.NodeType == "LocalUser")
                .Select(a => new GroupChildDto
                {
                    Id = a.GroupChildId,
                    Identifier = a.Identifier,
                    DisplayName = a.DisplayName,
                    Domain = a.Domain,
                    ChildType = GroupChildTypeEnum.User,
                    OrderIndex = orderIndex++
                });

            var adGroups = itemsTree.Distinct().Where(a => a.NodeType == "Group" || a.NodeType == "LocalGroup")
                .Select(a => new GroupChildDto
                {
                    Id = a.GroupChildId,
                    Identifier = a.Identifier,
                    DisplayName = a.DisplayName,
                    Domain = a.Domain,
                    ChildType = GroupChildTypeEnum.Group,
                    OrderIndex = orderIndex++
                });

            var groups = itemsTree.Distinct().Where(a => a.NodeType == "UserGroup" || a.NodeType == "AdminGroup")
                .Select(a => new GroupContainerDto
                {
                    Id = Convert.ToInt32(a.Id.Replace("u", "").Replace("gr_", "")),
                    Description = a.NodeDescription,
                    GroupType = GroupTypeEnum.UserGroup,
                    Name = a.DisplayName,
                    OrderIndex = orderIndex++
                });

            var userAndGroupIds = new List<(int Id, bool IsGroup)>();

            userAndGroupIds.AddRange(users.Select(u => (u.Id, false)));
            // Users and directory groups both go in with IsGroup false; only UserGroup and
            // AdminGroup nodes are marked as groups.
            userAndGroupIds.AddRange(adGroups.Select(g => (g.Id, false)));
            userAndGroupIds.AddRange(groups.Select(g => (g.Id, true)));

            var result = await _userService.SaveWorkflowUserRights(timestampId, userAndGroupIds);

            // Fire-and-forget rebuild, so the saved rights appear in the users cache without
            // delaying the response.
            _tasksService.CreateCacheForUsers(); // create cache

            return new JsonResult(result);
        }

        /// <summary>
        /// Same mapping of the tree into (Id, IsGroup) pairs as for timestamps, but the rights are
        /// saved for an info element and the service's bool is returned as is.
        /// </summary>
        public async Task<bool> SaveInfoElementUserRights(int infoId, List<GroupChildTreeItemViewModel> itemsTree)
        {
            var orderIndex = 1;

            // Distinct depends on the view model's own equality, so identical nodes are only
            // merged if that type defines equality.
            var users = itemsTree.Distinct().Where(a => a.NodeType == "User" || a.NodeType == "LocalUser")
                .Select(a => new GroupChildDto
                {
                    Id = a.GroupChildId,
                    Identifier = a.Identifier,
                    DisplayName = a.DisplayName,
                    Domain = a.Domain,
                    ChildType = GroupChildTypeEnum.User,
                    OrderIndex = orderIndex++
                });

            var adGroups = itemsTree.Distinct().Where(a => a.NodeType == "Group" || a.NodeType == "LocalGroup")
                .Select(a => new GroupChildDto
                {
                    Id = a.GroupChildId,
                    Identifier = a.Identifier,
                    DisplayName = a.DisplayName,
                    Domain = a.Domain,
                    ChildType = GroupChildTypeEnum.Group,
                    OrderIndex = orderIndex++
                });

            var groups = itemsTree.Distinct().Where(a => a.NodeType == "UserGroup" || a.NodeType == "AdminGroup")
                .Select(a => new GroupContainerDto
                {
                    Id = Convert.ToInt32(a.Id.Replace("u", "").Replace("gr_", "")),
                    Description = a.NodeDescription,
                    GroupType = GroupTypeEnum.UserGroup,
                    Name = a.DisplayName,
                    OrderIndex = orderIndex++
                });

            var userAndGroupIds = new List<(int Id, bool IsGroup)>();

            userAndGroupIds.AddRange(users.Select(u => (u.Id, false)));
            userAndGroupIds.AddRange(adGroups.Select(g => (g.Id, false)));
            userAndGroupIds.AddRange(groups.Select(g => (g.Id, true)));

            var result = await _userService.SaveInfoElementUserRights(infoId, userAndGroupIds);

            // Started without await, like the other cache rebuilds in these actions.
            _tasksService.CreateCacheForUsers(); // create cache

            return result;
        }

        #endregion
    }
}
