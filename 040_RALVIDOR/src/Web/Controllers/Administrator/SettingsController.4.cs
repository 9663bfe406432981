/*
 * Handles administrator settings requests: editing security groups and their execution-group
 * links, checking group names, serving the client-apps partial view, exporting and importing
 * global variables and their folders as JSON files, saving a client configuration image, and
 * building admin-group tree nodes. Each action reads form fields, query values or session entries.
 * It passes a model built from them to the user, global-variable or task service, then wraps the
 * service result or a fixed string in a JsonResult or a file download. The session keys
 * AdminGroupsForUser, IsUserSuperAdminOrMaster, CurrentApp and userID are read here but never
 * written. The import actions first try the current JSON shape and fall back to the service's
 * older-format reader when parsing throws.
 */
using RALVIDOR.Flowster.Web.Services.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading.Tasks;
using System.Text;
using RALVIDOR.Flowster.Web.Extensions;

using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;

namespace Web.Controllers.Administrator
{
    public partial class SettingsController : Controller
    {

        /// <summary>
        /// Builds the group from the edit dialog's form fields, looked up by element name; any
        /// radio value other than adminGroup maps to UserGroup.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> EditGroup()
        {
            var form = HttpContext.Request.Form;

            string groupName = (string)form["txtGroupNameEdit"];
            string groupDescription = (string)form["txtGroupDescriptionEdit"];
            string groupType = (string)form["radioGroupTypeEdit"];
            string groupId = (string)form["hdnGroupIdEdit"];
            // A field missing from the form casts to a null string, which Convert.ToInt32 turns
            // into 0 below; non-numeric id text throws FormatException instead.
            var groupTypeValue = groupType == "adminGroup" ? GroupTypeEnum.AdminGroup : GroupTypeEnum.UserGroup;

            var groupContainer = new GroupContainerDto()
            {
                Name = groupName,
                Id = Convert.ToInt32(groupId),
                Description = groupDescription,
                GroupType = groupTypeValue
            };

            // The same id is set both on the wrapper and inside GroupContainer.
            var model = new GroupContainerEditVM() { Id = Convert.ToInt32(groupId), GroupContainer = groupContainer };

            var result = await _userService.EditGroup(model);

            // The service result is not inspected, so the reply is the literal OK whenever
            // EditGroup does not throw.
            return new JsonResult("OK");

        }

        /// <summary>
        /// Sends a single runtime group, wrapped in a one-item NewAssignedGroups list, to be linked
        /// to or unlinked from the security group.
        /// </summary>
        public async Task<JsonResult> EditExecutionGroupsForSecurityGroup(int securityGroupId, int runtimeId, bool removed)
        {
            RuntimeGroupDto asnsig = new RuntimeGroupDto();
            asnsig.Id = runtimeId;

            // Remove is the negation of the removed argument: removed=true sends Remove=false, and
            // removed=false sends Remove=true.
            ExecutionGroupSecurityVM executionGroup = new ExecutionGroupSecurityVM()
            {
                Remove = !removed,
                SecurityGroupId = securityGroupId,
                NewAssignedGroups = new List<RuntimeGroupDto>
                {
                    asnsig
                }
            };

            var result = await _userService.EditExecutionGroupForSecurityGroup(executionGroup);

            return new JsonResult("OK");
        }

        /// <summary>
        /// Writes one session entry per nav item. The item matching navItem gets activeSubItem and
        /// the others get an empty string, so at most one flyout is marked active; an unknown name
        /// clears all three. navItem must not be null, since Equals is called on it.
        /// </summary>
        private void ToggleActive(string navItem)
        {
            // The _availableNavItems field is overwritten with the same three names on every call.
            _availableNavItems = new[]
            {
                "Permissions",
                "ClientApps",
                "PortalApps"
            };
            //Toggle the selected flyout pane
            foreach (var item in _availableNavItems)
            {
                if (navItem.Equals(item))
                {
                    HttpContext.Session.SetString(item, "activeSubItem");
                }
                else
                {
                    HttpContext.Session.SetString(item, "");
                }
            }
        }

        #region "Groups"

        /// <summary>
        /// groupId may be null and is passed through unchanged; the service's answer is returned as
        /// JSON as is.
        /// </summary>
        [HttpGet]
        public async Task<JsonResult> CheckGroupNameExists(string groupName, int? groupId)
        {
            var result = await _userService.CheckGroupNameExists(groupName, groupId);
            return new JsonResult(result);
        }

        [HttpGet]
        public async Task<JsonResult> CheckIfHasChildrenAsync(string groupName)
        {
            var result = await _userService.CheckIfHasChildren(groupName);
            return new JsonResult(result);
        }

        #endregion

        #region "Administration"

        /// <summary>
        /// Access is granted when the session CurrentApp equals newAdministrator, or when the raw
        /// query string contains the text isAdmin anywhere, whatever its value. Otherwise the user
        /// is redirected to Inbox/Index.
        /// </summary>
        public IActionResult ClientApps(string domain)
        {
            var roll = HttpContext.Session.GetString("CurrentApp");
            bool isAdmin = false;
            if (HttpContext.Request.QueryString.HasValue && HttpContext.Request.QueryString.Value.Contains("isAdmin"))
            {
                isAdmin = true;
            }
            if (roll == "newAdministrator" || isAdmin)
            {
                // Marks ClientApps active in session before the partial view renders.
                ToggleActive("ClientApps");
                ViewData["domain"] = domain;
                return PartialView("ClientApps");
            }
            else
            {
                return RedirectToAction("Index", "Inbox");
            }
        }
        #endregion


        /// <summary>
        /// Returns an empty string for any filename.
        /// </summary>
        private string GetPathAndFilename(string filename)
        {
            return "";
        }

        #region "Global Variable"

        #region Settings
        /// <summary>
        /// The body binds from JSON to a tuple of folders and a string list. The session's admin
        /// group id string and super/master flag are passed to the service along with it.
        /// </summary>
        public async Task<JsonResult> ImportAllStructure([FromBody] (List<CFolderDto>, List<string>) structure)
        {
            string groupIds = HttpContext.Session.GetString("AdminGroupsForUser");

            bool isSuperMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
            var result = await _gvService.ImportStructureAsync(structure, isSuperMaster, groupIds);
            return new JsonResult(result);
        }


        /// <summary>
        /// With a non-blank folder name, only that folder is exported, as the single entry of a
        /// SubFolders array. With a null, empty or whitespace name, the whole GetAllAsync list is
        /// exported instead.
        /// </summary>
        public async Task<FileContentResult> ExportFolder(string folderName)
        {
            if (!string.IsNullOrWhiteSpace(folderName))
            {
                var gvFolders = await _gvService.GetFolderStructureAsync(folderName);
                var parent = new
                {
                    SubFolders = new List<CFolderDto>() { gvFolders }
                };
                string json_data = Newtonsoft.Json.JsonConvert.SerializeObject(parent);

                // The timestamp format yyyy-MM-dd-hh-mm-ss-tt uses a 12-hour clock with an AM/PM
                // designator, in server local time.
                return File(Encoding.UTF8.GetBytes(json_data), "application/text", "GVFLD_" + folderName + "_FLOWSTER STUDIO-" + DateTime.Now.ToString("yyyy-MM-dd-hh-mm-ss-tt") + ".dat");
            }
            bool isSuperMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");

            var allGVFolders = await _gvService.GetAllAsync(isSuperMaster); // List<CFolderDto>

            // This branch serializes the list as a bare JSON array, unlike ExportAll, which wraps
            // the same list in a SubFolders property.
            string resultAll = Newtonsoft.Json.JsonConvert.SerializeObject(allGVFolders);
            return File(Encoding.UTF8.GetBytes(resultAll), "application/text", "GV_FLOWSTER STUDIO-" + DateTime.Now.ToString("yyyy-MM-dd-hh-mm-ss-tt") + ".dat");
        }

        /// <summary>
        /// Wraps every folder returned for the user's super/master flag in an object with a
        /// SubFolders array. ImportAll reads this shape back as one CFolderDto.
        /// </summary>
        public async Task<FileContentResult> ExportAll()
        {
            bool isSuperMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
            int? userId = HttpContext.Session.GetInt32("userID");
            var allGVFolders = await _gvService.GetAllAsync(isSuperMaster); // List<CFolderDto>

            var parent = new
            {
                SubFolders = new List<CFolderDto>()
            };
            parent.SubFolders.AddRange(allGVFolders);
            string resultAll = Newtonsoft.Json.JsonConvert.SerializeObject(parent);
            return File(Encoding.UTF8.GetBytes(resultAll), "application/text", "GV_FLOWSTER STUDIO-" + DateTime.Now.ToString("yyyy-MM-dd-hh-mm-ss-tt") + ".dat");
        }


        #endregion
        #region "GV"

        public async Task<FileContentResult> ExportGlobalVariable(string name)
        {
            // Exports the named variable with password values blanked, wrapped as an object with a
            // Variables array.
            var gvs = await _gvService.GetGlobalVariablesByNames(new List<string>() { name });
            // Clear protected
            gvs.Where(g => g.Type == GlobalVariableType.Password).ToList().ForEach(x => x.Value = string.Empty);
            // Password-type attributes are blanked too, across every returned variable. ToList
            // runs the query before ForEach changes the objects in place, so the serialized gvs
            // carry the blanked values.
            gvs.SelectMany(a => a.Attributes).Where(a => a.Type == GlobalVariableType.Password).ToList().ForEach(x => x.Value = string.Empty);

            var parent = new
            {
                Variables = new List<CVariableDto>()
            };
            parent.Variables.AddRange(gvs);
            string resultAll = Newtonsoft.Json.JsonConvert.SerializeObject(parent);
            return File(Encoding.UTF8.GetBytes(resultAll), "application/text", "V_" + name + "_FLOWSTER STUDIO-" + DateTime.Now.ToString("yyyy-MM-dd-hh-mm-ss-tt") + ".dat");
        }

        public async Task<JsonResult> CheckGVSameType(string gvName, string gvType)
        {
            var result = await _gvService.CheckGVSameType(gvName, gvType);
            // Echoes the checked name next to the service's result.
            return new JsonResult(new { Name = gvName, Exists = result });
        }

        public async Task<JsonResult> CheckGVAttributeSameType(string gvName, string gvAttribute, string gvType)
        {
            var result = await _gvService.CheckGVAttributeSameType(gvName, gvAttribute, gvType);
            // The reported name joins variable and attribute with a dot, e.g. Server and Port give
            // Server.Port.
            return new JsonResult(new { Name = gvName + "." + gvAttribute, Exists = result });
        }

        /// <summary>
        /// Same flow as ImportAllStructure, but for a single folder tuple, with the target folder
        /// id taken from the request.
        /// </summary>
        public async Task<JsonResult> Import([FromBody] (CFolderDto, List<string>) structure, int folder)
        {
            string groupIds = HttpContext.Session.GetString("AdminGroupsForUser");
            bool isSuperMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
            var result = await _gvService.ImportAsync(structure, folder, isSuperMaster, groupIds);
            return new JsonResult(result);
        }

        /// <summary>
        /// Parses the upload into a folder for the caller to review; nothing is saved here. If the
        /// text does not deserialize as one CFolderDto, the raw bytes go to DeserializeOldGVS, and
        /// the first folder it yields, or null, is returned.
        /// </summary>
        public async Task<JsonResult> ImportFolder(IFormFile file, int folderId)
        {
            var output = new MemoryStream();
            await file.CopyToAsync(output);
            string utf8Value = Encoding.UTF8.GetString(output.GetBuffer());
            try
            {
                var result = JsonConvert.DeserializeObject<CFolderDto>(utf8Value);
                return new JsonResult(result);
            }
            catch
            {
                var oldResult = await _gvService.DeserializeOldGVS(output.GetBuffer());
                CFolderDto firstFolder = oldResult?.FirstOrDefault();
                if (firstFolder != null)
                {
                    CFolderDto parentFolder = new CFolderDto();
                    parentFolder.ParentName = parentFolder.ParentName ?? string.Empty;
                    // A null ParentName on the returned folder becomes an empty string.
                    firstFolder.ParentName = firstFolder.ParentName ?? string.Empty;
                    parentFolder.SubFolders = new List<CFolderDto>();
                    parentFolder.SubFolders.Add(firstFolder);
                }

                return new JsonResult(firstFolder);
            }
        }


        /// <summary>
        /// Expects a JSON array of CVariableDto. The copy is inside the try, so a failed copy also
        /// falls through to the older-format reader with whatever bytes were read.
        /// </summary>
        public async Task<JsonResult> ImportGVs(IFormFile file, int folderId)
        {
            var output = new MemoryStream();
            try
            {
                await file.CopyToAsync(output);
                var utf8Value = Encoding.UTF8.GetString(output.GetBuffer());
                var result = JsonConvert.DeserializeObject<List<CVariableDto>>(utf8Value);
                return new JsonResult(result);
            }
            catch
            {
                // Returns whatever DeserializeOldGVS yields, unchanged.
                var folder = await _gvService.DeserializeOldGVS(output.GetBuffer());
                return new JsonResult(folder);
            }
        }

        /// <summary>
        /// Parses a file in the ExportAll shape and sets ParentName to an empty string on each
        /// top-level subfolder before returning it; nothing is saved here.
        /// </summary>
        public async Task<JsonResult> ImportAll(IFormFile file)
        {
            var output = new MemoryStream();
            await file.CopyToAsync(output);
            string utf8Value = Encoding.UTF8.GetString(output.GetBuffer());
            try
            {
                var result = JsonConvert.DeserializeObject<CFolderDto>(utf8Value);
                foreach (var subfolder in result.SubFolders)
                {
                    subfolder.ParentName = string.Empty;
                }
                
                return new JsonResult(result);
            }
            catch
            {
                // Fallback: each folder from the older format gets an empty ParentName and is
                // collected under a new root CFolderDto. A null result still gives a root, with an
                // empty SubFolders list.
                var oldResult = await _gvService.DeserializeOldGVS(output.GetBuffer());
                var folderImport = new CFolderDto();
                folderImport.SubFolders = new List<CFolderDto>();
                if (oldResult!=null)
                {
                    foreach(var oldR in oldResult)
                    {
                        oldR.ParentName = string.Empty;
                    }
                    folderImport.SubFolders.AddRange(oldResult);
                }
                return new JsonResult(folderImport);
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Maps folder DTOs one to one into tree items, copying Name into both Name and Text; a
        /// null ParentId becomes -1.
        /// </summary>
        private List<GVFolderTreeItem> GetGVFolders(List<GVFolderDto> gvFolders)
        {
            var folders = new List<GVFolderTreeItem>();

            foreach (var folder in gvFolders)
            {
                var folderTreeItem = new GVFolderTreeItem();
                folderTreeItem.AssignedAdminGroups = folder.AssignedAdminGroups;
                folderTreeItem.Description = folder.Description;
                folderTreeItem.Id = folder.Id.ToString() ?? "";
                folderTreeItem.Name = folder.Name;
                folderTreeItem.ParentId = folder.ParentId ?? -1;
                folderTreeItem.ParentName = folder.ParentName;
                folderTreeItem.Text = folder.Name;
                folders.Add(folderTreeItem);
            }
            return folders;
        }

        #region "Client Configuration"
        // if isClear is true, it will clear the image
        public async Task<JsonResult> Upload(bool showInApp, string url, int clientId, bool isClear, IFormFile file)
        {
            // Returns OK only when SaveClientConfiguration reports true. A false result, or any
            // exception such as a failed default-image read, gives an empty string, and a
            // non-image upload gives NOK.
            try
            {
                ClientConfigurationVM client = new ClientConfigurationVM();
                if (isClear)
                {
                    // The default image path is built by adding a forward-slash relative path to
                    // WebRootPath.
                    client.Image = System.IO.File.ReadAllBytes(_env.WebRootPath + "/images/Administrator/Windows/default.png");
                }

                // ContentType only has to contain the substring image: image/png passes, while
                // application/pdf returns NOK before anything is saved.
                if (file != null && !(file.ContentType.Contains("image")))
                {
                    return new JsonResult("NOK");
                }

                // An upload sent together with isClear replaces the default image, because the
                // file is copied after the clear step.
                if (file != null)
                {
                    using (var output = new MemoryStream())
                    {
                        if (file != null)
                        {
                            await file.CopyToAsync(output);
                            client.Image = output.GetBuffer();
                        }
                    }
                }
                client.ClientId = clientId;
                client.ClientURL = url;
                client.showClient = showInApp;
                bool result = await _taskService.SaveClientConfiguration(client);

                if (result)
                {
                    return new JsonResult("OK");
                }
            }
            catch
            {
                return new JsonResult("");
            }

            return new JsonResult("");
        }
        #endregion

        #region TreeItems

        /// <summary>
        /// Returns the AdminGroup entries from GetAdminGroups as flat nodes already marked loaded;
        /// the id argument is not read.
        /// </summary>
        public async Task<JsonResult> GetAdminFoldersTree_(string id)
        {
            var allGroups = await _userService.GetAdminGroups();
            var allMembers = new List<ItemViewModelTree>();
            foreach (var group in allGroups)
            {

                if (@group.GroupType==GroupTypeEnum.AdminGroup)
                {
                    var groupMember = new ItemViewModelTree(true, false);
                    groupMember.Text = group.Name;
                    groupMember.Id = group.Id.ToString();

                    groupMember.State = new JSAttribute() { Loaded = true };
                    groupMember.NodeType = @group.GroupType.ToString();
                    groupMember.NodeDescription = group.Description;

                    allMembers.Add(groupMember);
                }


            }

            return new JsonResult(allMembers);

        }

		/// <summary>
		/// Lazy tree loader. An id of -1 returns top-level nodes from all groups, filtered to
		/// AdminGroup and marked not loaded. Any other id returns that group's AdminGroup child
		/// containers, plus its member records whose ChildType is AdminGroup.
		/// </summary>
		public async Task<JsonResult> GetAdminFoldersTree(int id)
		{
			var allMembers = new List<ItemViewModelTree>();

			if (id==-1)
			{
				var allGroups = await _userService.GetAllGroups();


				foreach (var group in allGroups)
				{

					if (@group.GroupType==GroupTypeEnum.AdminGroup)
					{
						var groupMember = new ItemViewModelTree(true, true);
						groupMember.Text = group.Name;
						groupMember.State = new JSAttribute() { Loaded = false };
						groupMember.Id = group.Id.ToString();
						groupMember.NodeType = @group.GroupType.ToString();
						groupMember.NodeDescription = group.Description;

						allMembers.Add(groupMember);
					}


				}

			}
			else
			{
				// GetGroupById supplies the direct child containers. GetAllChildrenInGroup
				// supplies member records, later kept only if IdGroups lists this id and
				// de-duplicated by Id.
				var myGroupChildren = await _userService.GetGroupById(id);


				var children = await _userService.GetAllChildrenInGroup(id);

				foreach (var group in myGroupChildren.Children)
				{
					if (group is GroupContainerDto)
					{
						var groupContainer = group as GroupContainerDto;
						if (@groupContainer.GroupType == GroupTypeEnum.AdminGroup)
						{
							var groupMember = new ItemViewModelTree(true, true);
							groupMember.Text = groupContainer.Name;
							groupMember.State = new JSAttribute() { Loaded = false };
							groupMember.Id = group.Id.ToString();
							groupMember.NodeType = @groupContainer.GroupType.ToString();
							groupMember.NodeDescription = @groupContainer.Description;

							allMembers.Add(groupMember);
						}
					}
				}

				var childrenItems = new List<ItemViewModelTree>();

				foreach (var child in children.Where(a => a.IdGroups.Contains(id)).DistinctBy(o => o.Id))
				{

				
					// Text is the Identifier when it already contains @; otherwise it is
					// Identifier (Identifier@Domain), e.g. user1 in example gives user1
					// (user1@example). Custom users always show the bare Identifier.
					var dispalyName = child.Identifier.Contains("@")
						   ? child.Identifier
						   : child.Identifier + " (" + child.Identifier +
							 "@" + child.Domain + ")";
					if (child.IsCustomUser == true)
					{
						dispalyName = child.Identifier;
					}
					var childItem = new GroupChildTreeItemViewModel
					(){
						// The node id is built by GenerateUniqueId from the parent group id and
						// the identifier joined to the domain.
						Id = GenerateUniqueId(id.ToString(), child.Identifier + child.Domain),
						UserId = child.Id,

						DisplayName = child.DisplayName,
						Text = dispalyName,
						NodeType = child.ChildType.ToString(),
						GroupChildId = id,
						FQDN = child.Domain,
						Identifier = child.Identifier
					};
					childrenItems.Add(childItem);
					await Task.Delay(2);
				}

				// Only child items whose NodeType string is AdminGroup are added; the other
				// members are built but left out of the response.
				var childnodes = childrenItems.Where(a => a.NodeType == "AdminGroup");
				allMembers.AddRange(childnodes);
			}


			// Task.FromResult only wraps the finished list in an already-completed task.
			return await Task.FromResult(new JsonResult(allMembers));

		}
		#endregion
	}
}
