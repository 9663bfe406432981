/*
 * Handles administration settings requests for permissions, remote instance folders and instances,
 * and user group trees. Each action reads an HTTP form or query value, calls an injected service
 * and replies with JSON. SavePermissionContent turns posted checkboxes into a PermissionDto,
 * creates or updates it, then replaces its category and display-name mappings. Folder and instance
 * ids travel as "FLD_" and "INST_" strings: ParseRecursive emits them as tree node ids, and the
 * add and edit actions parse the number after the prefix. Instance passwords are encrypted with
 * WithAES before they reach the service and decrypted again in ParseRecursive. GetUserGroupsTree
 * feeds a lazily loaded tree, one level per request.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Internal;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.Options;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Web.Controllers.Administrator
{
    public partial class SettingsController : Controller
    {
        #region Permissions

        [HttpPost]
        public async Task<JsonResult> SavePermissionContent()
        {
            // Every value below comes from the posted form, not from bound parameters, so field
            // names must match the client form exactly.
            IFormCollection form = HttpContext.Request.Form;

            Microsoft.Extensions.Primitives.StringValues permissionDescription = form["txtPermInfoDescription"];
            Microsoft.Extensions.Primitives.StringValues permissionName = form["txtPermInfoName"];

            // hiddenId carries "-1" for a new permission and the existing permission id otherwise;
            // the branch further down depends on that sentinel.
            Microsoft.Extensions.Primitives.StringValues permissionId = form["hiddenId"];
            Microsoft.Extensions.Primitives.StringValues adminGroupsIds = form["adminGroups"];

            // Assign the cat perm to the selected admin groups
            List<int> adminGroupId = new List<int>();

            if (adminGroupsIds != "")
            {
                // A comma-separated value such as "4,9" becomes the list [4, 9]; each entry must
                // parse as an int or Int32.Parse throws before anything is saved.
                string[] split = adminGroupsIds.ToString().Split(",");
                foreach (string splitted in split)
                {
                    adminGroupId.Add(Int32.Parse(splitted));
                }
            }

            // Browsers post a checked checkbox as "on" and leave an unchecked one out of the form
            // entirely. An absent key therefore compares unequal to "on" and every unchecked box
            // becomes false.
            PermissionDto permission = new PermissionDto
            {
                Name = permissionName,
                Description = permissionDescription,
                // Workflow administration section checkboxes
                WorkflowPage = form["chkW_wfOverview"] == "on" ? true : false,
                NewWorkflow = form["chkW_newWorkflow"] == "on" ? true : false,
                UploadNewWorkflow = form["chkW_uploadWorkflow"] == "on" ? true : false,
                Checkout = form["chkW_checkoutWorkflow"] == "on" ? true : false,
                TimestampApprovalActive = form["chkW_enableIsActiveButton"] == "on" ? true : false,
                EnableStaging = form["chkW_enableStaging"] == "on" ? true : false,
                RolesPage = form["chkW_rolesPage"] == "on" ? true : false,
                CreateNewApprovalRole = form["chkW_createNewApprovalRole"] == "on" ? true : false,
                SecurityGroupsPage = form["chkS_securityGroupsPage"] == "on" ? true : false,
                AddNewGroup = form["chkS_addNewGroup"] == "on" ? true : false,
                DeleteGroup = form["chkS_deleteGroup"] == "on" ? true : false,
                // System administration section checkboxes
                PermissionsPage = form["chkS_administratorPermissionsPage"] == "on" ? true : false,
                SharedHistory = form["chkS_portalPermissionsPage"] == "on" ? true : false,
                ChangeTenantInfo = form["chkS_changeTenant"] == "on" ? true : false,
                AddTenantAgent = form["chkS_addTenantAgent"] == "on" ? true : false,
                RemoveTenantAgent = form["chkS_removeTenantAgent"] == "on" ? true : false,
                AddTenantUser = form["chkS_addTenantUser"] == "on" ? true : false,
                RemoveTenantUser = form["chkS_removeTenantUser"] == "on" ? true : false,
                CentralStorageSave = form["chkS_changeCentralStorage"] == "on" ? true : false,
                ClientAppsPage = form["chkS_integratorPage"] == "on" ? true : false,
                AddClient = form["chkS_addNewClientApp"] == "on" ? true : false,
                RemoveClient = form["chkS_deleteClientApp"] == "on" ? true : false,
                Notifications = form["chkS_notifications"] == "on" ? true : false,
                TimestampToggleActiveCount = form["chkS_timestampToggleActiveCount"] == "on" ? true : false,
                GlobalVariables = form["chkS_globalVariables"] == "on" ? true : false,
                FlowsterInstances = form["chkS_flowsterInstances"] == "on" ? true : false,
                Security = form["chkS_security"] == "on" ? true : false,
                License = form["chkS_license"] == "on" ? true : false,
                ScriptsManagement = form["chkS_scriptsManagement"] == "on" ? true : false,
                CertStore = form["chkS_certificateStore"] == "on" ? true : false,
                LocalLogging = form["chkS_localLogging"] == "on" ? true : false,
                PlatformHealth = form["chkS_platformMonitor"] == "on" ? true : false,
                PlatformStatus = form["chkS_platformStatus"] == "on" ? true : false,
                GDPR = form["chkS_gdpr"] == "on" ? true : false,
                ExecutionAgents = form["chkS_executionGroupsAndAgents"] == "on" ? true : false,
                Engines = form["chkS_engines"] == "on" ? true : false,
                Internationalization = form["chkS_internationalization"] == "on" ? true : false,
                Appearance = form["chkS_appearance"] == "on" ? true : false,
                PortalAppearance = form["chkS_portalAppearance"] == "on" ? true : false,
                LoginformAppearance = form["chkS_loginformAppearance"] == "on" ? true : false,
                ApprovalAppearance = form["chkS_approvalAppearance"] == "on" ? true : false,
                Domains = form["chkS_domains"] == "on" ? true : false,
                // Monitoring section checkboxes
                AdminSessions = form["chkR_adminSessions"] == "on" ? true : false,
                Dashboard = form["chkR_dashboard"] == "on" ? true : false,
                ExecutionLogs = form["chkR_executionLogs"] == "on" ? true : false,
                RunningWorkflows = form["chkR_runningWorkflows"] == "on" ? true : false,
                ScheduledTasks = form["chkR_scheduledWorkflows"] == "on" ? true : false,
                EventingPage = form["chkR_eventing"] == "on" ? true : false,
                GeneralSettingsPage = form["chkR_generalSettings"] == "on" ? true : false,

                SerializedPermission = ""
            };

            // result ends up as the permission id on success and stays -1 if an update fails. It
            // is both the JSON reply and the key for the category mapping below.
            int result = -1;
            if (permissionId == "-1")
            {
                // For a new permission the service returns the created id, which becomes result.
                permission.IdGroup = adminGroupId;
                result = await _permissionsService.AddNewPermission(permission);
            }
            else
            {
                // The hidden id must be a numeric string here; Convert.ToInt32 throws on anything
                // else.
                permission.Id = Convert.ToInt32(permissionId);

                if (permission.IdGroup == null)
                {
                    permission.IdGroup = new List<int>();
                }
                permission.IdGroup = adminGroupId;

                // Only a successful update copies the id into result; a false return leaves result
                // at -1.
                bool updateResult = await _permissionsService.UpdatePermission(permission);
                if (updateResult)
                    result = permission.Id;
            }


            // Save Categories & DisplayNames

            try
            {
                // Existing mappings are cleared first, so the posted selections replace the
                // previous set rather than adding to it. If hiddenCategorySelections is absent,
                // the permission is left with no mappings.
                await _permissionsService.ClearCategoryPermissionMapping(result);

                if (form.ContainsKey("hiddenCategorySelections"))
                {

                    // Both lists are parsed from the same field. For "c_3,d_7,c_3", removing "c_"
                    // and dropping entries starting with "d" yields categories [3]. Removing "d_"
                    // and dropping entries starting with "c" yields display names [7]. Distinct
                    // removes the repeated "3". The sequences are lazy, so Int32.Parse runs only
                    // when they are enumerated, and a parse error surfaces inside this try.
                    IEnumerable<int> categories = form["hiddenCategorySelections"].ToString().Split(",").Select(x => x.Replace("c_", "")).Distinct().Where(c => !string.IsNullOrWhiteSpace(c) && !c.StartsWith("d")).Select(x => Int32.Parse(x));
                    IEnumerable<int> displaynames = form["hiddenCategorySelections"].ToString().Split(",").Select(x => x.Replace("d_", "")).Distinct().Where(c => !string.IsNullOrWhiteSpace(c) && !c.StartsWith("c")).Select(x => Int32.Parse(x));

                    await _permissionsService.AddMappingCategoriesPermission(result, categories, displaynames);

                    // Called only after mappings were written from posted selections; it is not
                    // awaited.
                    _taskService.CreateCacheForUsers();
                }
            }
            catch (Exception)
            {

            }

            // End Categories & DisplayNames

            return new JsonResult(result);
        }

        #endregion

        #region Instances
        [HttpPost]
        public async Task<JsonResult> DeleteFolderInstance(int id)
        {
            // Only the ID is set on the folder object passed to the service; the reply is "OK"
            // whatever the returned boolean is.
            bool result = await _instanceService.DeleteFolderInstance(new CInstanceFolder { ID = id });
            return new JsonResult("OK");
        }

        [HttpPost]
        public async Task<JsonResult> DeleteFlowsterInstance(int id)
        {
            // Same pattern as folder deletion: an instance object carrying only its ID, and an
            // "OK" reply.
            bool result = await _instanceService.DeleteFlowsterInstance(new CInstance { ID = id });
            return new JsonResult("OK");
        }

        [HttpPost]
        public async Task<JsonResult> AddNewInstanceFolder()
        {
            IFormCollection form = HttpContext.Request.Form;
            string groupName = form["txtFolderName"];
            string groupDescription = form["txtFolderDescription"];
            string parentId = form["parentFolderId"];

            int result = -1;
            // "-1" marks a root folder, so ParentID is left unset.
            if (parentId == "-1")
            {
                result = await _instanceService.AddFolderInstance(new CInstanceFolder
                {
                    Description = groupDescription,
                    Name = groupName
                });
            }
            else
            {
                result = await _instanceService.AddFolderInstance(new CInstanceFolder
                {
                    Description = groupDescription,
                    Name = groupName,
                    ParentID = int.Parse(parentId.Split("FLD_")[1])
                });
            }

            return new JsonResult(result);
        }

        [HttpPost]
        public async Task<JsonResult> EditInstanceFolder()
        {
            IFormCollection form = HttpContext.Request.Form;
            string groupName = form["txtFolderNameEdit"];
            string groupDescription = form["txtFolderDescriptionEdit"];
            string parentId = form["parentFolderIdEdit"];

            bool result = false;
            string id = form["instanceFolderIdEdit"];

            // With parent "-1" the edited folder is sent without a ParentID. Otherwise both the
            // parent and the folder id are parsed from their "FLD_" strings, e.g. "FLD_5" gives 5.
            if (parentId == "-1")
            {
                result = await _instanceService.EditFolderInstance(new CInstanceFolder
                {
                    Description = groupDescription,
                    Name = groupName,
                    ID = int.Parse(id.Split("FLD_")[1])
                });
            }
            else
            {
                result = await _instanceService.EditFolderInstance(new CInstanceFolder
                {
                    Description = groupDescription,
                    Name = groupName,
                    ParentID = int.Parse(parentId.Split("FLD_")[1]),
                    ID = int.Parse(id.Split("FLD_")[1])
                });
            }
            return new JsonResult(result);
        }

        [HttpPost]
        public async Task<JsonResult> AddNewInstance()
        {
            IFormCollection form = HttpContext.Request.Form;
            string groupName = form["txtInstanceName"];
            string groupDescription = form["txtInstanceDescription"];
            string parentId = form["parentFolderIdInstance"];
            string txtInstanceUrl = form["txtInstanceUrl"];
            string txtInstanceUsername = form["txtInstanceUsername"];
            // The posted password is encrypted before it is stored, using the value from
            // Globals.GetString(Globals.lsb). ParseRecursive decrypts with the same value.
            string txtInstancePassword = RALVIDOR.Helpers.Cryptography.Encrypt.WithAES(form["txtInstancePassword"], Globals.GetString(Globals.lsb));
            string txtInstanceHash = form["txtInstanceHash"];
            // The parent must be an "FLD_" string; a missing prefix leaves index 1 out of range
            // and throws.
            int folderId = int.Parse(parentId.Split("FLD_")[1]);

            CInstance instance = new CInstance
            {
                Description = groupDescription,
                Name = groupName,
                APIUser = txtInstanceUsername,
                GUID = txtInstanceHash,
                URL = txtInstanceUrl,
                Password = txtInstancePassword
            };

            CInstanceFolder folder = new CInstanceFolder
            {
                ID = folderId
            };

            // The instance and its target folder are sent together as a tuple; a returned -1 is
            // reported to the client as "NOK".
            int result = await _instanceService.AddFlowsterInstance(new Tuple<CInstance, CInstanceFolder>(instance, folder));

            if (result == -1)
            {
                return new JsonResult("NOK");
            }

            return new JsonResult("OK");
        }

        [HttpPost]
        public async Task<JsonResult> TestConnectionInstance(string url)
        {
            bool res = false;

            try
            {
                if (url.EndsWith("/"))
                {
                    url = url + @"api/FlowsterInstance/Test/";
                }
                else
                {
                    url = url + @"/api/FlowsterInstance/Test/";
                }

                using (var handler = new HttpClientHandler())
                {
                    // Manual means the handler does not pick a client certificate on its own.
                    handler.ClientCertificateOptions = ClientCertificateOption.Manual;

                    using (var client = new HttpClient(handler))
                    {
                        // Allowed TLS versions are set before the request is sent.
                        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;

                        var responseStatusCode = await client.GetAsync(url);

                        if (responseStatusCode != null)
                        {
                            // Only status 200 counts as success; any other code, including other
                            // 2xx codes, returns false.
                            if (responseStatusCode.StatusCode == System.Net.HttpStatusCode.OK)
                            {
                                res = true;
                            }
                            else
                            {
                                res = false;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, such as a null or malformed url or a network failure, makes the
                // test report false.
                res = false;
            }

            return new JsonResult(res);
        }

        [HttpPost]
        public async Task<JsonResult> EditInstance()
        {
            IFormCollection form = HttpContext.Request.Form;
            string groupName = form["txtInstanceNameEdit"];
            string groupDescription = form["txtInstanceDescriptionEdit"];
            string parentId = form["parentFolderIdInstanceEdit"];
            string txtInstanceUrl = form["txtInstanceUrlEdit"];
            string txtInstanceUsername = form["txtInstanceUsernameEdit"];
            // The posted edit password is encrypted again on every save, so the field is taken as
            // plain text; the tree sends it decrypted.
            string txtInstancePassword = RALVIDOR.Helpers.Cryptography.Encrypt.WithAES(form["txtInstancePasswordEdit"], Globals.GetString(Globals.lsb));
            string txtInstanceHash = form["txtInstanceHashEdit"];


            string id = form["instanceIdEdit"];

            // The parent value here is split on "INST_", and index 1 must exist or the parse
            // throws.
            int folderId = int.Parse(parentId.Split("INST_")[1]);

            CInstance instance = new CInstance
            {
                Description = groupDescription,
                Name = groupName,
                APIUser = txtInstanceUsername,
                GUID = txtInstanceHash,
                URL = txtInstanceUrl,
                Password = txtInstancePassword,
                ID = int.Parse(id.Split("INST_")[1])
            };

            CInstanceFolder folder = new CInstanceFolder
            {
                ID = folderId
            };


            // Only the instance is passed to the service, and the reply is "OK" regardless of the
            // boolean result.
            bool result = await _instanceService.EditFlowsterInstance(instance);

            return new JsonResult("OK");
        }

        public async Task<List<CInstance>> GetFlowsterInstancesList()
        {
            return await _instanceService.GetFlowsterInstancesList();
        }

        [HttpGet]
        public async Task<JsonResult> GetFlowsterInstances(int id)
        {
            List<CInstanceFolder> result = new List<CInstanceFolder>();
            // The service returns a flat list of folders; the loops below turn it into a tree in
            // place.
            List<CInstanceFolder> allInstances = await _instanceService.GetFlowsterInstances();

            foreach (CInstanceFolder folder in allInstances)
            {

                folder.IsNodeExpanded = true;

                // A folder with a ParentID other than null or -1 is attached to its parent's
                // SubFolders and kept out of the root list. If no folder has that parent ID, it
                // appears nowhere in the output.
                if (folder.ParentID != null && folder.ParentID != -1)
                {
                    var parent = allInstances.Where(x => x.ID == folder.ParentID).FirstOrDefault();
                    if (parent != null) parent.SubFolders.Add(folder);
                    continue;
                }

                result.Add(folder);
            }

            // Each folder's Items gets its subfolders first and its instances after, which fixes
            // the display order ParseRecursive keeps. For root A (ID 1) with child B (ParentID 1),
            // result holds only A and A.Items is [B, A's instances].
            foreach (CInstanceFolder folder in allInstances)
            {
                foreach (CInstanceFolder fld in folder.SubFolders)
                {
                    folder.Items.Add(fld);
                }

                foreach (CInstance instance in folder.Instances)
                {
                    folder.Items.Add(instance);
                }
            }



            // Only root folders are passed in; deeper levels are reached through each folder's
            // Items.
            List<ItemViewModelTree> items = ParseRecursive(result.ToList<object>());
            return new JsonResult(items);
        }

        /// <summary>
        /// Converts folders and instances into tree view models, recursing into each folder's Items
        /// so nesting can be any depth. The type test is exact, so objects of any other type,
        /// including subclasses, are skipped.
        /// </summary>
        List<ItemViewModelTree> ParseRecursive(List<object> input)
        {
            List<ItemViewModelTree> result = new List<ItemViewModelTree>();
            foreach (object itm in input)
            {
                if (itm.GetType() == typeof(CInstanceFolder))
                {
                    CInstanceFolder fld = itm as CInstanceFolder;

                    InstanceFolderTreeItemViewModel folder = new InstanceFolderTreeItemViewModel();
                    folder.Id = "FLD_" + fld.ID;
                    folder.Text = fld.Name;
                    folder.NodeType = "folder";
                    folder.NodeDescription = fld.Description;
                    // Loaded = true marks the node's children as already included, unlike the
                    // group tree, which loads on demand.
                    folder.State = new JSAttribute { Loaded = true };
                    folder.Children = new List<ItemViewModelTree>();
                    folder.Children.AddRange(ParseRecursive(fld.Items.ToList()));

                    result.Add(folder);
                    continue;
                }

                if (itm.GetType() == typeof(CInstance))
                {
                    CInstance entry = itm as CInstance;

                    FlowsterInstanceTreeItemViewModel instance = new FlowsterInstanceTreeItemViewModel();
                    instance.Id = "INST_" + entry.ID;
                    instance.Text = entry.Name;
                    instance.NodeType = "instance";
                    instance.NodeDescription = entry.Description;
                    instance.State = new JSAttribute { Loaded = true };
                    instance.APIUser = entry.APIUser;
                    instance.GUID = entry.GUID;
                    instance.URL = entry.URL;

                    try
                    {
                        // If decryption throws, for example on a value that was never encrypted,
                        // the stored value is sent as is.
                        instance.Password = RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(entry.Password, Globals.GetString(Globals.lsb));
                    }
                    catch
                    {
                        instance.Password = entry.Password;
                    }

                    result.Add(instance);
                    continue;
                }
            }
            return result;
        }


        /// <summary>
        /// Builds a deterministic id by hashing the ASCII bytes of input with MD5 and appending the
        /// 16 hash bytes as 32 lowercase hex characters after prefix. With prefix "12" the result
        /// is "12" followed by 32 hex digits. Equal inputs always give equal ids.
        /// </summary>
        private string GenerateUniqueId(string prefix, string input)
        {
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);

            // convert byte array to hex string
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("X2").ToLower());
            }


            return prefix + sb.ToString();

        }

        [HttpGet]
        public async Task<JsonResult> GetUserGroupsTree(int id, bool onlyCustom = false)
        {
            List<ItemViewModelTree> allMembers = new List<ItemViewModelTree>();


            // id -1 requests the top level: every group becomes a node with Loaded = false, so the
            // tree asks again with that group's id when it is expanded.
            if (id == -1)
            {
                List<GroupContainerDto> allGroups = await _userService.GetAllGroups();
                foreach (GroupContainerDto group in allGroups)
                {
                    ItemViewModelTree groupMember = new ItemViewModelTree(true, true);
                    groupMember.Text = group.Name;
                    groupMember.State = new JSAttribute { Loaded = false };
                    groupMember.Id = ((GroupUserBaseDto)group).Id.ToString();
                    groupMember.NodeType = group.GroupType.ToString();
                    groupMember.NodeDescription = group.Description;
                    allMembers.Add(groupMember);
                }
            }
            else
            {
                // Subgroups come from the group's Children, while members come from a separate
                // call; both parts are appended to the same reply, subgroups first.
                GroupContainerDto myGroupChildren = await _userService.GetGroupById(id);

                List<GroupChildDto> children = await _userService.GetAllChildrenInGroup(id);

                // onlyCustom filters members only; subgroups are still listed.
                if (onlyCustom) children = children.Where(x => x.IsCustomUser.GetValueOrDefault() == true).ToList();

                foreach (GroupUserBaseDto group in ((GroupUserBaseDto)myGroupChildren).Children)
                {
                    if (group is GroupContainerDto)
                    {
                        GroupContainerDto groupContainer = group as GroupContainerDto;
                        ItemViewModelTree groupMember = new ItemViewModelTree(true, true);
                        groupMember.Text = groupContainer.Name;
                        groupMember.State = new JSAttribute { Loaded = false };
                        groupMember.Id = group.Id.ToString();
                        groupMember.NodeType = groupContainer.GroupType.ToString();
                        groupMember.NodeDescription = groupContainer.Description;
                        allMembers.Add(groupMember);
                    }
                }

                // We have to be sure that collection elements are not repeated
                List<ItemViewModelTree> childrenItems = new List<ItemViewModelTree>();

                // Only members whose IdGroups contains the requested group are kept, and a member
                // appearing more than once is kept once by its Id.
                foreach (GroupChildDto child in children.Where(a => a.IdGroups.Contains(id)).DistinctBy(o => ((GroupUserBaseDto)o).Id))
                {
                    string v_Text = child.Identifier.Contains("@") ? child.Identifier : child.Identifier + " (" + child.Identifier + "@" + child.Domain + ")";
                    if (child.IsCustomUser.GetValueOrDefault())
                    {
                        v_Text = child.Identifier;
                    }

                    // External users of type User or ExternalUser with an ExternalDomain use it
                    // instead, overriding the custom-user text above.
                    if (child.IsExternalUser.GetValueOrDefault() && (child.ChildType == GroupChildTypeEnum.User || child.ChildType == GroupChildTypeEnum.ExternalUser) && child.ExternalDomain != null)
                    {
                        v_Text = child.Identifier + " (" + child.Identifier + "@" + child.ExternalDomain + ")";
                    }
                    GroupChildTreeItemViewModel childItem = new GroupChildTreeItemViewModel
                    {
                        Id = GenerateUniqueId(id.ToString(), child.Identifier + child.Domain),
                        UserId = ((GroupUserBaseDto)child).Id,
                        DisplayName = child.DisplayName,
                        Text = v_Text,
                        NodeType = child.ChildType.ToString(),
                        GroupChildId = id,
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

        #region Add New Group

        [HttpPost]
        public async Task<JsonResult> AddNewGroup()
        {
            IFormCollection form = HttpContext.Request.Form;
            string groupName = form["txtGroupName"];
            string groupDescription = form["txtNewGroupDescription"];
            int idParent = 0;

            try
            {
                // If the conversion throws, idParent stays 0.
                idParent = Convert.ToInt32(form["idParent"]);
            }
            catch
            {
                // no idParent passed
            }

            string groupType = form["radioGroupType"];

            // Only "adminGroup" selects AdminGroup; any other value, or none, creates a UserGroup.
            GroupTypeEnum groupTypeValue = groupType == "adminGroup" ? GroupTypeEnum.AdminGroup : GroupTypeEnum.UserGroup;

            await _userService.CreateGroup(new GroupContainerDto
            {
                IdParent = idParent,
                GroupType = groupTypeValue,
                Description = groupDescription,
                Name = groupName
            });

            // The reply is "OK" once CreateGroup completes; an exception from the service
            // propagates instead.
            return new JsonResult("OK");
        }

        #endregion
        #endregion
    }
}
