/*
 * Serves JSON endpoints that read and change global variables, their folders and the admin groups
 * assigned to them. It also builds one level at a time of a user and group tree, and sets a client
 * token. Many actions read the session's "IsUserSuperAdminOrMaster" flag and "AdminGroupsForUser"
 * string and pass both, with the request data, to the injected _gvService. Password-type values
 * are AES-encrypted with a key from Globals before they are passed on, and uploaded files are read
 * into memory and stored as text in the variable's Value. Where an action catches an exception, it
 * answers with the message, an empty string or false instead of an error status.
 */
using RALVIDOR.Flowster.Web.Services.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RALVIDOR.Helpers;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using Newtonsoft.Json;
using System.Net.Http;

namespace Web.Controllers.Administrator
{
    public partial class SettingsController : Controller
    {

        /// <summary>
        /// Fetches the variables of folderName and keeps only the one whose Id equals id. It
        /// answers with (Id, Name) pairs for the admin groups in that variable's
        /// AssignedAdminGroups. With no match it answers with an empty string, not an empty list,
        /// so callers get one of two JSON shapes.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> ShowAdminGroupsGV(string folderName, int id)
        {
            string groupIds = HttpContext.Session.GetString("AdminGroupsForUser");
            bool isSuperMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
            var gvs = await _gvService.GetGlobalVariablesForFolderName(folderName, isSuperMaster, groupIds);
            // The filter runs in memory after the whole folder is fetched, so if no variable has
            // this id the list is empty and the empty-string branch below is taken.
            gvs = gvs.Where(a => a.Id == id).ToList();
            var allGroups = await _userService.GetAllGroups();
            // Only AdminGroup entries become pairs, so an assigned id of any other group type, or
            // of no known group, is dropped from the answer. For example, assigned ids 3
            // (AdminGroup) and 5 (UserGroup) give only the pair for 3.
            var allKeysValues = allGroups.Where(a => a.GroupType == GroupTypeEnum.AdminGroup).Select(a => new KeyValuePair<int, string>(a.Id, a.Name)).ToList();
            if (gvs != null && gvs.Count > 0)
            {
                CVariableDto gvFirst = gvs.FirstOrDefault();
                List<int> assignedAdminGroups = gvFirst.AssignedAdminGroups;
                // This is a lazy Where, and it is enumerated when the JsonResult is serialized.
                var results = allKeysValues.Where(a => assignedAdminGroups.Contains(a.Key));
                return new JsonResult(results);
            }
            return new JsonResult("");
        }

        /// <summary>
        /// Works the same way as ShowAdminGroupsGV, but for a folder fetched by id, and it takes
        /// the group list from GetAllFlatGroups instead of GetAllGroups.
        /// </summary>
        public async Task<JsonResult> ShowAdminGroupsForFolder(int id)
        {
            string groupIds = HttpContext.Session.GetString("AdminGroupsForUser");
            bool isSuperMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
            List<CFolderDto> folders = await _gvService.GetGVFoldersById(id, isSuperMaster, groupIds);
            var allGroups = await _userService.GetAllFlatGroups();
            var allKeysValues = allGroups.Where(a => a.GroupType == GroupTypeEnum.AdminGroup).Select(a => new KeyValuePair<int, string>(a.Id, a.Name)).ToList();

            if (folders != null && folders.Count > 0)
            {
                // Only the first folder's assignments are used, even if the service returns
                // several.
                CFolderDto folderFirst = folders.FirstOrDefault();;
                List<int> assignedAdminGroups = folderFirst.AssignedAdminGroups;
                var results = allKeysValues.Where(a => assignedAdminGroups.Contains(a.Key));
                return new JsonResult(results);
            }
            return new JsonResult("");
        }

        /// <summary>
        /// Reads no session values and always answers with a sequence, empty when nothing matches,
        /// never with an empty string.
        /// </summary>
        public async Task<JsonResult> ShowAdminGroupsForScriptFolder(int id)
        {
            var assignmentsAsync = await _scriptsService.GetAssignedGroups(id);
            var assignments= assignmentsAsync;
            var allGroups = await _userService.GetAllGroups();
            var allKeysValues = allGroups.Where(a => a.GroupType == GroupTypeEnum.AdminGroup).Select(a => new KeyValuePair<int, string>(a.Id, a.Name)).ToList();
            // Each admin group whose Id appears in the scripts service's assignment list is kept.
            var results = allKeysValues.Where(a => assignments.Contains(a.Key));
            return new JsonResult(results);
        }

        /// <summary>
        /// Builds one level of the tree: id -1 gives the top-level groups, and any other id gives
        /// the contents of that group. Node ids carry a prefix (ugr_, gr_ or U_) that marks the
        /// node kind, and group nodes are marked not loaded while leaf children are marked loaded.
        /// </summary>
        public async Task<JsonResult> GetUserFoldersTree(int id)
        {
            List<ItemViewModelTree> allMembers = new List<ItemViewModelTree>();
            if (id == -1)
            {
                List<GroupContainerDto> allGroups = await _userService.GetAllGroups();
                foreach (var group in allGroups)
                {
                    // Admin groups are left out, both here and at the nested level below.
                    if (group.GroupType == GroupTypeEnum.AdminGroup)
                    {
                        continue;
                    }
                    ItemViewModelTree groupMember = new ItemViewModelTree(true);
                    groupMember.Text = group.Name;
                    groupMember.Name = group.Name;
                    groupMember.State = new JSAttribute
                    {
                        Loaded = false,
                    };
                    // UserGroup entries get ugr_ and every other non-admin type gets gr_, so a
                    // UserGroup with Id 7 becomes ugr_7.
                    string prefix = group.GroupType == GroupTypeEnum.UserGroup ? "ugr_" : "gr_";
                    groupMember.Id = prefix + group.Id.ToString();
                    groupMember.NodeType = group.GroupType.ToString();
                    groupMember.NodeDescription = group.Description;
                    allMembers.Add(groupMember);
                }
            }
            else
            {
                // Sub-groups come from the group's Children, while users and leaf groups come from
                // the separate GetAllChildrenInGroup call.
                GroupContainerDto myGroupChildren = await _userService.GetGroupById(id);
                List<GroupChildDto> children = await _userService.GetAllChildrenInGroup(id);
                foreach (var group in myGroupChildren.Children)
                {
                    // Children that are not GroupContainerDto are skipped by this loop.
                    if (group is GroupContainerDto)
                    {
                        GroupContainerDto groupContainer = group as GroupContainerDto;
                        if (groupContainer.GroupType == GroupTypeEnum.AdminGroup)
                        {
                            continue;
                        }
                        ItemViewModelTree groupMember = new ItemViewModelTree(true);
                        groupMember.Text = groupContainer.Name;
                        groupMember.Name = groupContainer.Name;
                        // Nested groups always get ugr_ whatever their GroupType, unlike the top
                        // level, where non-user groups get gr_.
                        groupMember.Id = "ugr_" + group.Id.ToString();
                        groupMember.State = new JSAttribute
                        {
                            Loaded = false,
                        };
                        groupMember.NodeType = groupContainer.GroupType.ToString();
                        groupMember.NodeDescription = groupContainer.Description;
                        allMembers.Add(groupMember);
                    }
                }
                List<ItemViewModelTree> childrenItems = new List<ItemViewModelTree>();
                // Only children whose IdGroups contains this id are kept, so entries that belong
                // to other groups are dropped.
                foreach (var child in children.Where(a => a.IdGroups.Contains(id)))
                {
                    // Group and LocalGroup children are prefixed gr_ and every other child type
                    // U_. A child user with Id 12 becomes U_12, and its Text shows the Identifier
                    // rather than DisplayName.
                    string prefix = child.ChildType == GroupChildTypeEnum.Group || child.ChildType == GroupChildTypeEnum.LocalGroup ? "gr_" : "U_";
                    GroupChildTreeItemViewModel childItem = new GroupChildTreeItemViewModel
                    {
                        State = new JSAttribute
                        {
                            Loaded = true,
                        },
                        Id = prefix + child.Id.ToString(),
                        DisplayName = child.DisplayName,
                        Text = child.Identifier,
                        NodeType = child.ChildType.ToString(),
                        GroupChildId = child.Id,
                        FQDN = child.Domain,
                        Identifier = child.Identifier,
                    };
                    childrenItems.Add(childItem);
                    // Waits about two milliseconds per child, so a group with 500 matching
                    // children adds at least one second to the response.
                    await Task.Delay(2);
                }
                // Group nodes come first in the result, followed by child nodes in the order the
                // service returned them.
                allMembers.AddRange(childrenItems);
            }
            return new JsonResult(allMembers);
        }

        /// <summary>
        /// Creates a folder with a non-null Description and an empty AssignedAdminGroups list,
        /// whatever the client sent for them. It returns the service result as is, or the exception
        /// message in its place.
        /// </summary>
        public async Task<JsonResult> AddNewFolder(GVFolderVM folder)
        {
            try
            {
                folder.Description = folder.Description ?? "";
                folder.AssignedAdminGroups = new List<int>() { };
                bool isSuperAdminOrMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
                string groupIds = HttpContext.Session.GetString("AdminGroupsForUser");
                var result = await _gvService.AddGVFolder(folder, isSuperAdminOrMaster, groupIds);
                return new JsonResult(result);
            }
            catch (Exception ex)
            {
                return new JsonResult(ex.Message);
            }
        }

        /// <summary>
        /// Adds a variable and answers with the int from the service, or with the exception
        /// message.
        /// </summary>
        public async Task<JsonResult> AddGlobalVariable(GlobalVariableDto gv)
        {
            try
            {
                // Only Password values are encrypted before the service call, and
                // EditGlobalVariable applies the same step, so both paths pass the same form.
                if (gv.Type == GlobalVariableType.Password)
                {
                    gv.Value = Encrypt.WithAES(gv.Value, Globals.GetString(Globals.lsb));
                }
                bool isSuperAdminOrMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
                string groupIds = HttpContext.Session.GetString("AdminGroupsForUser");
                int result = await _gvService.AddGlobalVariable(gv, isSuperAdminOrMaster, groupIds);
                return new JsonResult(result);
            }
            catch (System.Exception exc)
            {
                // Double quotes are stripped from the message before it is returned as JSON.
                return new JsonResult(exc.Message.Replace("\"", ""));
            }
        }

        /// <summary>
        /// Builds a variable from form fields plus an uploaded file, and answers true only when the
        /// service returns a value greater than zero.
        /// </summary>
        public async Task<JsonResult> AddGlobalVariableBinary(Microsoft.AspNetCore.Http.IFormFile file, string name, int folderId, string folderName, GlobalVariableType type, string description)
        {
            try
            {
                using (var ms = new System.IO.MemoryStream())
                {
                    // A copy failure, including one caused by a null file, is swallowed and leaves
                    // the stream empty, so Value becomes an empty string.
                    try
                    {
                        await file.CopyToAsync(ms);
                    }
                    catch { }
                    GlobalVariableDto gv = new GlobalVariableDto();
                    gv.Name = name;
                    gv.Type = type;
                    gv.FolderId = folderId;
                    gv.FolderName = folderName;
                    gv.Description = description;
                    // With no file, FileName is set to the literal text "null", not a null
                    // reference.
                    if (file == null)
                    {
                        gv.FileName = "null";
                    }
                    else
                    {
                        gv.FileName = file.FileName;
                    }
                    // The uploaded bytes become Value through ASCII decoding, which maps each byte
                    // above 127 to '?'.
                    gv.Value = System.Text.Encoding.ASCII.GetString(ms.ToArray());
                    bool isSuperAdminOrMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
                    string groupIds = HttpContext.Session.GetString("AdminGroupsForUser");
                    int resultAddGlobal = await _gvService.AddGlobalVariable(gv, isSuperAdminOrMaster, groupIds);

                    // Answers true for a positive result and false for zero or a negative one.
                    return new JsonResult(resultAddGlobal > 0);
                }
            }
            catch (System.Exception exc)
            {
                return new JsonResult(exc.Message.Replace("\"", ""));
            }
        }

        /// <summary>
        /// The gvId argument overwrites any Id in the body before the call, so the two can never
        /// disagree when they reach the service.
        /// </summary>
        public async Task<JsonResult> EditGlobalVariable(int gvId, GlobalVariableDto gv)
        {
            try
            {
                if (gv.Type == GlobalVariableType.Password)
                {
                    gv.Value = Encrypt.WithAES(gv.Value, Globals.GetString(Globals.lsb));
                }
                gv.Id = gvId;
                bool isSuperAdminOrMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
                string groupIds = HttpContext.Session.GetString("AdminGroupsForUser");
                bool result = await _gvService.EditGlobalVariable(gvId, gv, isSuperAdminOrMaster, groupIds);
                return new JsonResult(result);
            }
            catch (System.Exception exc)
            {
                return new JsonResult(exc.Message.Replace("\"", ""));
            }
        }

        /// <summary>
        /// Passes the folder id and admin group id list straight to the service, without reading
        /// the session flags that AddNewFolder and EditFolderGlobalVariable use.
        /// </summary>
        public async Task<JsonResult> SaveGVFolderRights(int folderId, List<int> rights)
        {
            bool result = await _gvService.SaveFolderGlobalVariableRights(folderId, rights);
            return new JsonResult(result);
        }

        /// <summary>
        /// Works like SaveGVFolderRights, but for a single variable.
        /// </summary>
        public async Task<JsonResult> SaveGVRights(int gvId, List<int> rights)
        {
            bool result = await _gvService.SaveGlobalVariableRights(gvId, rights);
            return new JsonResult(result);
        }

        /// <summary>
        /// Rebuilds the variable from form fields. assignedAdminGroups arrives as JSON text of an
        /// int list and is deserialized from its UTF-8 bytes.
        /// </summary>
        public async Task<JsonResult> EditGlobalVariableBinary(int gvId, int folderId, string assignedAdminGroups, string folderName, string name, string description, string value, GlobalVariableType type, Microsoft.AspNetCore.Http.IFormFile file)
        {
            try
            {
                var gvNew = new GlobalVariableDto();
                gvNew.FolderId = folderId;
                gvNew.FolderName = folderName;
                gvNew.Id = gvId;
                gvNew.Name = name;
                gvNew.AssignedAdminGroups = Serialization.DeserializeObject<List<int>>(Encoding.UTF8.GetBytes(assignedAdminGroups), false, true, false);
                gvNew.Description = description;
                gvNew.Value = value;
                // FileName is read outside the inner try, so a null file throws here and the outer
                // catch answers with an empty string.
                gvNew.FileName = file.FileName;
                gvNew.Type = type;
                // If reading the file fails, the Value sent in the form is kept instead of the
                // file content.
                try
                {
                    using (var ms = new System.IO.MemoryStream())
                    {
                        await file.CopyToAsync(ms);
                        gvNew.Value = System.Text.Encoding.ASCII.GetString(ms.ToArray());
                    }
                }
                catch { }
                bool isSuperAdminOrMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
                string groupIds = HttpContext.Session.GetString("AdminGroupsForUser");
                bool result = await _gvService.EditGlobalVariable(gvId, gvNew, isSuperAdminOrMaster, groupIds);
                return new JsonResult(result);
            }
            catch
            {
                return new JsonResult("");
            }
        }

        /// <summary>
        /// Replaces the plain password with a hash before handing the details to the settings
        /// service. With H as SHA-256 in hex, pass = H(password), salt = H(decrypted guid), and the
        /// stored value is H(salt + pass).
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> SetClientToken(ClientSecurityVM details)
        {
            string pass = sha256encrypt(details.Password);
            // The salt starts from RestAPIEncryption.getGuid, which is AES-decrypted with the same
            // Globals key used for password variables and then hashed.
            string salt = sha256encrypt(Decrypt.WithAES(RestAPIEncryption.getGuid(Globals.GetString(Globals.lsb)), Globals.GetString(Globals.lsb)));
            // Salt goes first, and reversing the concatenation would give a different final hash.
            string phrase = salt + pass;
            phrase = sha256encrypt(phrase);
            details.Password = phrase;
            var result = await _settingsService.SetClientToken(details);
            return new JsonResult(result);
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of phrase with SHA-256 and returns the 32-byte digest as 64 hex
        /// characters. This is a one-way hash, so phrase cannot be recovered from the result.
        /// </summary>
        private string sha256encrypt(string phrase)
        {
            UTF8Encoding encoder = new UTF8Encoding();
            SHA256Managed sha256hasher = new SHA256Managed();
            byte[] hashedDataBytes = sha256hasher.ComputeHash(encoder.GetBytes(phrase));
            string output = byteArrayToString(hashedDataBytes);
            return output;
        }

        /// <summary>
        /// Formats each byte as two uppercase hex digits, so byte 10 becomes "0A" and an empty
        /// array gives an empty string.
        /// </summary>
        private string byteArrayToString(byte[] inputArray)
        {
            StringBuilder output = new StringBuilder("");
            for (int i = 0; i < inputArray.Length; i++)
            {
                output.Append(inputArray[i].ToString("X2"));
            }
            return output.ToString();
        }

        /// <summary>
        /// As in EditGlobalVariable, the route id overwrites folder.Id before the service call.
        /// </summary>
        public async Task<JsonResult> EditFolderGlobalVariable(int id, GVFolderVM folder)
        {
            try
            {
                folder.Id = id;
                bool isSuperAdminOrMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
                string groupIds = HttpContext.Session.GetString("AdminGroupsForUser");
                bool result = await _gvService.EditGVFolder(id, folder, isSuperAdminOrMaster, groupIds);
                return new JsonResult(result);
            }
            catch (System.Exception ex)
            {
                return new JsonResult(ex.Message.Replace("\"", ""));
            }
        }

        /// <summary>
        /// Renames a variable in task parameters through the task service, with attributeId
        /// defaulting to -1. Exceptions are logged with the request context and answered with
        /// false.
        /// </summary>
        public async Task<JsonResult> UpdateGlobalVariableName(string oldName, string newName, int globalVariableId, int attributeId = -1)
        {
            try
            {
                var result = await _taskService.UpdateGlobalVariableNameForParameters(oldName, newName, globalVariableId, attributeId);
                return new JsonResult(result);
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);
                return new JsonResult(false);
            }
        }

        /// <summary>
        /// Applies the same rename to workflow source through the task service, with the same
        /// logging and the same false result on failure.
        /// </summary>
        public async Task<JsonResult> UpdateGVNameInWorkflowSource(string oldName, string newName, int globalVariableId)
        {
            try
            {
                var result = await _taskService.UpdateGVNameInWorkflowSource(oldName, newName, globalVariableId);
                return new JsonResult(result);
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);
                return new JsonResult(false);
            }
        }

        /// <summary>
        /// Answers with the service's bool, or with an empty string on any exception, and this
        /// catch does not log.
        /// </summary>
        public async Task<JsonResult> DeleteGlobalVariable(int id)
        {
            try
            {
                bool isSuperAdminOrMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
                string groupIds = HttpContext.Session.GetString("AdminGroupsForUser");
                bool result = await _gvService.DeleteGlobalVariable(id, isSuperAdminOrMaster, groupIds);
                return new JsonResult(result);
            }
            catch
            {
                return new JsonResult("");
            }
        }

        /// <summary>
        /// Answers with the variable's timestamp strings, or false on any error, so callers see
        /// either an array or a bool.
        /// </summary>
        public async Task<JsonResult> TimestampsGVS(int gvId)
        {
            try
            {
                List<string> result = await _gvService.GetTimestampsForGlobalVariable(gvId);
                return new JsonResult(result);
            }
            catch
            {
                return new JsonResult(false);
            }
        }

        /// <summary>
        /// Passes only the id and reads no session flags, unlike HasListAssignedTimestamps.
        /// </summary>
        public async Task<JsonResult> HasAssignedTimestamps(int id)
        {
            try
            {
                var result = await _gvService.HasAssignedTimestampsAsync(id);
                return new JsonResult(result);
            }
            catch
            {
                return new JsonResult(false);
            }
        }

        /// <summary>
        /// Checks the timestamps assigned to a list variable, optionally for one attribute (-1 by
        /// default), passing the session flags to the service. Any error is answered with false.
        /// </summary>
        public async Task<JsonResult> HasListAssignedTimestamps(int id, int attributeId = -1)
        {
            try
            {
                string groupIds = HttpContext.Session.GetString("AdminGroupsForUser");
                bool isSuperAdminOrMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
                var result = await _gvService.HasListAssignedTimestampsAsync(id, attributeId, isSuperAdminOrMaster, groupIds);
                return new JsonResult(result);
            }
            catch
            {
                return new JsonResult(false);
            }
        }
    }
}
