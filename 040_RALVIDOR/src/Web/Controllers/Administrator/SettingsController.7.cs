/*
 * Serves administrative JSON endpoints for client applications: reading and changing a client's
 * settings, agents, security rights and session configuration, mostly by handing the request to
 * _taskService and wrapping its result in Json. The read endpoints load the whole client list
 * through GetClientsData and pick one client by ID or name, answering with an empty string or
 * empty array when none matches. SaveSecurityClientApp takes posted tree nodes, sorts them by
 * NodeType into members and group containers, and passes both lists to UpdateClientRights.
 * GetSessionConfigurationUserGroupsTree builds such nodes, giving containers Ids like "gr_12"
 * whose numeric tail SaveSecurityClientApp parses back.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Classes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace Web.Controllers.Administrator
{
    public partial class SettingsController : Controller
    {

        /// <summary>
        /// Returns the client's users followed by its groups as one array; an unknown clientId
        /// yields an empty JSON array rather than the empty string used by
        /// GetSecurityTreeByClientId.
        /// </summary>
        public async Task<JsonResult> GetSecurityByClientId(int clientId)
        {
            var taskClient = await _taskService.GetClientsData(true);
            var client = taskClient.FirstOrDefault(a => a.ID == clientId);

            List<GroupUserBaseDto> children = new List<GroupUserBaseDto>();

            if (client != null)
            {
                // Grouping by Id and keeping each group's first entry removes duplicates, so users
                // with Ids 3, 3, 7 become 3, 7 in their first-seen order.
                List<GroupUserBaseDto> users = client.Users
                    .GroupBy(a => a.Id)
                    .Select(a => a.First())
                    .ToList() ?? new List<GroupUserBaseDto>();

                List<GroupUserBaseDto> groups = client.Groups
                    .GroupBy(a => a.Id)
                    .Select(a => a.First())
                    .ToList() ?? new List<GroupUserBaseDto>();

                users.AddRange(groups);

                return Json(users);
            }

            return Json(children);
        }

        /// <summary>
        /// Same deduplicated data as GetSecurityByClientId, but groups come before users, and an
        /// unknown client yields a JSON empty string.
        /// </summary>
        public async Task<JsonResult> GetSecurityTreeByClientId(int clientId)
        {
            var taskClient = await _taskService.GetClientsData(true);
            var client = taskClient.FirstOrDefault(a => a.ID == clientId);
            if (client != null)
            {
                List<GroupUserBaseDto> users = client.Users
                .GroupBy(a => a.Id)
                .Select(a => a.First())
                .ToList() ?? new List<GroupUserBaseDto>();

                List<GroupUserBaseDto> groups = client.Groups
                .GroupBy(a => a.Id)
                .Select(a => a.First())
                .ToList() ?? new List<GroupUserBaseDto>();

                groups.AddRange(users);

                return Json(groups);
            }

            return Json("");
        }

        /// <summary>
        /// Answers with the matched client's Settings, or a JSON empty string when no client has
        /// that ID.
        /// </summary>
        public async Task<JsonResult> GetClientSettingsById(int id)
        {
            var clients = await _taskService.GetClientsData(false);

            var client = clients.FirstOrDefault(a => a.ID == id);

            if (client != null)
            {
                return Json(client.Settings);
            }

            return Json("");
        }

        public async Task<JsonResult> RemoveSetting(int clientId, string settingName)
        {
            var result = await _taskService.DeleteSetting(clientId, settingName);

            return Json(result);
        }

        public async Task<JsonResult> SaveAppSetting(SettingInfoVM setting)
        {
            var result = await _taskService.InsertNewSetting(setting);
            return Json(result);
        }

        public async Task<JsonResult> UpdateClientApp(ClientInfoVM clientInfo)
        {
            var result = await _taskService.UpdateClient(clientInfo);

            return Json(result);
        }

        public async Task<JsonResult> EditAppSetting(UpdateSettingVM setting)
        {
            var result = await _taskService.UpdateSetting(setting);
            return Json(result);
        }

        public async Task<JsonResult> SaveClientApp(ClientInfoVM clientVM)
        {
            var result = await _taskService.InsertNewClient(clientVM);
            return Json(result);
        }

        /// <summary>
        /// Turns the posted security tree into two lists, leaf members and group containers, and
        /// sends them to UpdateClientRights for client id.
        /// </summary>
        public async Task<JsonResult> SaveSecurityClientApp(int id, List<GroupChildTreeItemViewModel> modelTree)
        {
            // User and LocalUser nodes both become ChildType User, so the local flag is not passed
            // on; GroupChildId becomes Id and Text becomes Identifier.
            var users = modelTree
                .Where(a => a.NodeType == GroupChildTypeEnum.User.ToString() || a.NodeType == GroupChildTypeEnum.LocalUser.ToString())
                .Select(a => new GroupChildDto()
                {
                    Id = a.GroupChildId,
                    Identifier = a.Text,
                    DisplayName = a.DisplayName,
                    Domain = a.Domain,
                    ChildType = GroupChildTypeEnum.User
                });

            // Group and LocalGroup nodes both become ChildType Group; users are added to
            // completeList before these groups.
            var adGroups = modelTree
                .Where(a => a.NodeType == GroupChildTypeEnum.Group.ToString() || a.NodeType == GroupChildTypeEnum.LocalGroup.ToString())
                .Select(a => new GroupChildDto()
                {
                    Id = a.GroupChildId,
                    Identifier = a.Text,
                    DisplayName = a.DisplayName,
                    Domain = a.Domain,
                    ChildType = GroupChildTypeEnum.Group
                });

            List<GroupChildDto> completeList = new List<GroupChildDto>();

            completeList.AddRange(users.ToList());

            completeList.AddRange(adGroups.ToList());

            // Container nodes are those whose NodeType is UserGroup or AdminGroup; the Id is the
            // text after the last underscore, so "gr_12" gives 12, and a non-numeric tail makes
            // Convert.ToInt32 throw FormatException. Both kinds are sent with GroupType UserGroup.
            var groups = modelTree
                .Where(a => a.NodeType.ToString() == GroupTypeEnum.UserGroup.ToString() || a.NodeType.ToString() == GroupTypeEnum.AdminGroup.ToString())
                .Select(a => new GroupContainerDto()
                {
                    Id = Convert.ToInt32(a.Id.Split('_').LastOrDefault()),
                    Description = a.NodeDescription,
                    GroupType = GroupTypeEnum.UserGroup,
                    Name = a.DisplayName
                });

            // Both lists are cast to the shared base type GroupUserBaseDto; the lazy groups query
            // is enumerated here. The endpoint answers "OK" whatever hasUpdated holds.
            var hasUpdated = await _taskService.UpdateClientRights(id, completeList?.Cast<GroupUserBaseDto>().ToList(), groups?.Cast<GroupUserBaseDto>().ToList());

            return Json("OK");
        }
        
        public async Task<JsonResult> RemoveAgent(int agentId, int clientId)
        {
            var result = await _taskService.DeleteAgent(agentId, clientId);

            return Json(result);
        }

        /// <summary>
        /// A fresh random Hash is set before insertion, so any Hash posted with the agent is
        /// replaced and the name does not shape the value.
        /// </summary>
        public async Task<JsonResult> AddAgent(AgentInfoVM agent)
        {
            agent.Hash = GenerateHash(agent.Name);

            var result = await _taskService.InsertAgent(agent);

            return Json(result);
        }

        /// <summary>
        /// The lookup compares ClientName with ordinal, case-sensitive equality and returns that
        /// client's Agents, or an empty string.
        /// </summary>
        public async Task<JsonResult> GetClientAgents(string clientName)
        {
            var listClients = await  _taskService.GetClientsData(false);

            var client = listClients.FirstOrDefault(a => a.ClientName == clientName);

            if (client != null)
            {
                var agents = client.Agents;

                return Json(agents);
            }

            return Json("");
        }

        public async Task<JsonResult> DeleteClient(string clientName)
        {
            var result = await _taskService.DeleteClient(clientName);

            return Json(result);
        }

        /// <summary>
        /// No hashing takes place: 16 bytes from the cryptographic random generator are written as
        /// two uppercase hex digits each, giving a 32-character string (byte 10 becomes "0A"); the
        /// name argument does not affect the result.
        /// </summary>
        private string GenerateHash(string name)
        {
            byte[] computedHash = new byte[16];

            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(computedHash);
            }

            StringBuilder sBuilder = new StringBuilder();

            for (int i = 0; i < computedHash.Length; i++)
            {
                sBuilder.Append(computedHash[i].ToString("X2"));
            }

            return sBuilder.ToString();
        }

        /// <summary>
        /// Each call yields a new random value, so two calls with the same clientName return
        /// different strings.
        /// </summary>
        public JsonResult GetHashValue(string clientName)
        {
            var hash = GenerateHash(clientName);

            return Json(hash);
        }

        /// <summary>
        /// With id -1 returns every group as a top-level node; otherwise returns the group's direct
        /// container children followed by its member users and groups.
        /// </summary>
        [HttpGet]
        public async Task<JsonResult> GetSessionConfigurationUserGroupsTree(int id)
        {
            List<ItemViewModelTree> allMembers = new List<ItemViewModelTree>();

            if (id == -1)
            {
                List<GroupContainerDto> allGroups = await _userService.GetAllGroups();

                foreach (GroupContainerDto group in allGroups)
                {
                    // Top-level group nodes use the "gr_" prefix and carry the group type name as
                    // NodeType, and they are marked not loaded.
                    ItemViewModelTree groupMember = new ItemViewModelTree(true, false)
                    {
                        Text = group.Name,
                        State = new JSAttribute() { Loaded = false },
                        Id = "gr_" + group.Id,
                        NodeType = group.GroupType.ToString(),
                        NodeDescription = group.Description
                    };

                    allMembers.Add(groupMember);
                }
            }
            else
            {
                GroupContainerDto myGroupChildren = await _userService.GetGroupById(id);
                List<GroupChildDto> children = await _userService.GetAllChildrenInGroup(id);

                // Only children that are GroupContainerDto become nodes here; members come from
                // the separate GetAllChildrenInGroup call below.
                foreach (GroupUserBaseDto group in myGroupChildren.Children)
                {
                    if (group is GroupContainerDto)
                    {
                        var groupContainer = group as GroupContainerDto;

                        ItemViewModelTree groupMember = new ItemViewModelTree(true, false)
                        {
                            Text = groupContainer.Name,
                            State = new JSAttribute() { Loaded = false },
                            Id = "gr_" + groupContainer.Id,
                            NodeType = groupContainer.GroupType.ToString(),
                            NodeDescription = groupContainer.Description
                        };

                        allMembers.Add(groupMember);
                    }
                }

                List<ItemViewModelTree> childrenItems = new List<ItemViewModelTree>();

                // Keeps only children whose IdGroups lists this group id.
                IEnumerable<GroupChildDto> childList = children.Where(a => a.IdGroups.Contains(id));

                foreach (GroupChildDto child in childList)
                {
                    // Group and LocalGroup children get "usrGr", all others "usr", so a LocalUser
                    // with Id 9 gets the node Id "usr_9".
                    var prefix = (child.ChildType == GroupChildTypeEnum.Group || child.ChildType == GroupChildTypeEnum.LocalGroup) ? "usrGr" : "usr";

                    var childItem = new GroupChildTreeItemViewModel
                    {
                        Id = string.Format("{0}_{1}", prefix, child.Id),
                        DisplayName = child.DisplayName ?? child.Identifier,
                        Text = child.DisplayName ?? child.Identifier,
                        NodeType = child.ChildType.ToString(),
                        GroupChildId = child.Id,
                        FQDN = child.Domain,
                        Identifier = child.Identifier
                    };

                    childrenItems.Add(childItem);

                    // Each member adds an awaited delay of about 2 ms, so 50 members lengthen the
                    // response by at least about 100 ms.
                    await Task.Delay(2);
                }

                // Container nodes come first in the response, then member nodes.
                allMembers.AddRange(childrenItems);
            }

            return Json(allMembers);
        }

        /// <summary>
        /// Returns the service's HideSessionOptionVM as it is, without wrapping it in Json.
        /// </summary>
        public async Task<HideSessionOptionVM> GetSessionConfiguration(int clientId)
        {
            var result = await _taskService.GetSessionConfiguration(clientId);
            return result;
        }
    }
}
