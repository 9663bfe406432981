/*
 * Serves the administration screens for global variables (folders, attributes, rights, computing
 * and tree browsing), timestamp profiles created after a variable rename, client listings and
 * Active Directory domains, answering nearly every request as JSON. Most global variable actions
 * read two session values, the "IsUserSuperAdminOrMaster" flag and the "AdminGroupsForUser"
 * string, and hand them to the global variable service, which scopes what the caller may see or
 * change. Password-type values and domain passwords are AES-encrypted or decrypted here with the
 * key from Globals, so writes and reads must keep using the same key. AdDomain and EditDomain both
 * call TestADConnection first and save nothing when it fails. ParseGroupsChildren flattens a
 * nested group tree into its leaves.
 */
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Classes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace Web.Controllers.Administrator
{
    #region
    using RALVIDOR.Flowster.Web.Extensions;
    #endregion

    public partial class SettingsController : Controller
    {
        /// <summary>
        /// Builds one info record per distinct timestamp id and creates a profile named after the
        /// rename. A gvNew with a dot is read as "variable.attribute": "Server.Port" gives
        /// "GV_Attribute_Server_Port_Renamed", while "Server" gives "GV_Server_Renamed". Any
        /// exception is logged and answered with false.
        /// </summary>
        public async Task<JsonResult> CreateProfilesTimestamps(List<int> timestampIds, string gvOld="", string gvNew="")
        {
            try
            {
                // Duplicates are removed before any lookup, so [4, 4, 7] costs two service calls
                // and yields at most two entries.
                IEnumerable<int> distinctTimestamps = timestampIds.Distinct();
                List<WorkflowTimestampInfoVM> timestampsInfo = new List<WorkflowTimestampInfoVM>();
                foreach (int timestampId in distinctTimestamps)
                {
                    WorkflowTimestampDto timestamp = await _taskService.GetWorkflowTimestamp(timestampId);
                    // Ids the service cannot resolve are skipped silently, so the profile may hold
                    // fewer entries than requested, and an empty list is still passed to
                    // CreateTimestampsProfiles.
                    if (timestamp != null)
                    {
                        // The display name comes from two levels up the parent chain and the
                        // version from the direct parent, so both navigation properties must be
                        // filled by GetWorkflowTimestamp.
                        WorkflowTimestampInfoVM timestampInfo = new WorkflowTimestampInfoVM
                        {
                            DisplayName = timestamp.Parent.Parent.DisplayName,
                            Version = timestamp.Parent.VersionName,
                            TriggerOnEmpty = timestamp.TriggerDependencyOnEmpty,
                            Id = timestamp.Id,
                            Timestamp = timestamp.Timestamp
                        };
                        timestampsInfo.Add(timestampInfo);
                    }
                }

                if (!gvNew.Contains("."))
                {
                    var resultGV = await _taskService.CreateTimestampsProfiles(timestampsInfo, "GV_" + gvNew + "_Renamed", "Profile created for the global variable:" + gvOld + " which was renamed to:" + gvNew + " at " + DateTime.Now.ToString());
                    return new JsonResult(resultGV);
                }

                // Only the first two dot-separated parts are used: "A.B.C" gives variable "A" and
                // attribute "B".
                string gvAttribute = gvNew.Split(".")[1];
                string gvName = gvNew.Split(".")[0];
                bool result = await _taskService.CreateTimestampsProfiles(timestampsInfo, "GV_Attribute_" + gvName + "_" + gvAttribute + "_Renamed", "Profile created for the attribute:"+ gvOld + " which was renamed to:"+ gvNew + " at "+ DateTime.Now.ToString());
                return new JsonResult(result);
            }
            catch (Exception exception)
            {
                // After logging, control falls through to the shared false result below.
                await exception.LogFlowsterException(HttpContext);
            }
            return new JsonResult(false);
        }

        /// <summary>
        /// Any exception is turned into false, so the client cannot tell a failure apart from a
        /// folder with no assigned timestamps.
        /// </summary>
        public async Task<JsonResult> HasFolderAssignedTimestamps(int id)
        {
            try
            {
                bool isSuperAdminOrMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
                string groupIds = HttpContext.Session.GetString("AdminGroupsForUser");
                bool result = await _gvService.HasFolderAssignedTimestampsAsync(id, isSuperAdminOrMaster, groupIds);
                return new JsonResult(result);
            }
            catch
            {
                return new JsonResult(false);
            }
        }

        public async Task<JsonResult> DeleteFolder(int id)
        {
            try
            {
                bool isSuperAdminOrMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
                string groupIds = HttpContext.Session.GetString("AdminGroupsForUser");
                bool result = await _gvService.DeleteGVFolder(id, isSuperAdminOrMaster, groupIds);
                return new JsonResult(result);
            }
            catch
            {
                // On failure this returns an empty string rather than false, so callers must
                // accept either a boolean or a string.
                return new JsonResult("");
            }
        }

        public async Task<JsonResult> DeleteAttribute(int id)
        {
            try
            {
                bool isSuperAdminOrMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
                string groupIds = HttpContext.Session.GetString("AdminGroupsForUser");
                bool result = await _gvService.DeleteGVAttribute(id, isSuperAdminOrMaster, groupIds);
                return new JsonResult(result);
            }
            catch
            {
                return new JsonResult("");
            }
        }

        public async Task<JsonResult> GetAttributes(int id)
        {
            try
            {
                bool isSuperAdminOrMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
                string groupIds = HttpContext.Session.GetString("AdminGroupsForUser");
                // The attribute list is scoped by the same session flag and group string as the
                // folder actions.
                List<VariableAttributeDto> result = await _gvService.GetGVAttributes(id, isSuperAdminOrMaster, groupIds);
                return new JsonResult(result);
            }
            catch
            {
                return new JsonResult("");
            }
        }

        /// <summary>
        /// An Id of -1 marks a new attribute and routes to AddGVAttribute; any other Id edits that
        /// attribute in place. A thrown exception is reported as false.
        /// </summary>
        public async Task<JsonResult> AddOrUpdateGVAttribute(GVAttributeDto attribute)
        {
            try
            {
                // Encryption happens before the service call so only ciphertext reaches storage;
                // GetGlobalVariables decrypts with the same key for display.
                if (attribute.Type == GlobalVariableType.Password)
                    attribute.Value = Encrypt.WithAES(attribute.Value, Globals.GetString(Globals.lsb));
                bool isSuperAdminOrMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
                string groupIds = HttpContext.Session.GetString("AdminGroupsForUser");
                if (attribute.Id == -1)
                {
                    bool result = await _gvService.AddGVAttribute(attribute, isSuperAdminOrMaster, groupIds);
                }
                else
                {
                    bool edited = await _gvService.EditGVAttribute(attribute.Id, attribute, isSuperAdminOrMaster, groupIds);
                }
            }
            catch
            {
                return new JsonResult(false);
            }
            return new JsonResult(true);
        }

        /// <summary>
        /// Receives a multipart form with an uploaded file. Only the Binary type is handled: for
        /// any other type the service is never called and false is returned.
        /// </summary>
        public async Task<JsonResult> AddOrUpdateGVAttributeBinary(IFormFile file, string name, string description, GlobalVariableType type, string value, int idGlobalVariable, int id)
        {
            bool result = false;
            GVAttributeDto attribute = new GVAttributeDto();
            attribute.Name = name;
            attribute.Description = description;
            attribute.Type = type;
            attribute.IdGlobalVariable = idGlobalVariable;
            attribute.Id = id;

            if (attribute.Type == GlobalVariableType.Binary)
            {
                try
                {
                    using (var ms = new MemoryStream())
                    {
                        await file.CopyToAsync(ms);
                        // The uploaded bytes are copied into memory and turned into a string with
                        // ASCII encoding so they fit the string Value field of the attribute.
                        attribute.Value = Encoding.ASCII.GetString(ms.ToArray());
                    }
                    bool isSuperAdminOrMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
                    string groupIds = HttpContext.Session.GetString("AdminGroupsForUser");
                    if (attribute.Id == -1)
                    {
                        result = await _gvService.AddGVAttribute(attribute, isSuperAdminOrMaster, groupIds);
                    }
                    else
                    {
                        result = await _gvService.EditGVAttribute(attribute.Id, attribute, isSuperAdminOrMaster, groupIds);
                    }
                }
                catch (Exception) { }
            }

            // result stays false unless the add or edit call completes and returns true.
            return new JsonResult(result);
        }

        /// <summary>
        /// Always creates a new attribute, whatever the Id, with the same password encryption as
        /// AddOrUpdateGVAttribute; failure is answered with an empty string.
        /// </summary>
        public async Task<JsonResult> AddAttribute(GVAttributeDto attribute)
        {
            try
            {
                if (attribute.Type == GlobalVariableType.Password)
                    attribute.Value = Encrypt.WithAES(attribute.Value, Globals.GetString(Globals.lsb));
                bool isSuperAdminOrMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
                string groupIds = HttpContext.Session.GetString("AdminGroupsForUser");
                bool result = await _gvService.AddGVAttribute(attribute, isSuperAdminOrMaster, groupIds);
                return new JsonResult(result);
            }
            catch
            {
                return new JsonResult("");
            }
        }

        public async Task<JsonResult> EditFolder(int id, GVFolderVM folder)
        {
            try
            {
                bool isSuperAdminOrMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
                string groupIds = HttpContext.Session.GetString("AdminGroupsForUser");
                // The folder view model is passed through unchanged; the service applies the
                // rights check using the session values.
                bool result = await _gvService.EditGVFolder(id, folder, isSuperAdminOrMaster, groupIds);
                return new JsonResult(result);
            }
            catch
            {
                return new JsonResult("");
            }
        }

        public async Task<JsonResult> GetGVFolderRights(int id)
        {
            try
            {
                bool isSuperMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
                // Only the super admin flag is passed here, not the group string.
                List<int> result = await _gvService.GetGVFolderRights(id, isSuperMaster);
                return new JsonResult(result);
            }
            catch
            {
                return new JsonResult("");
            }
        }

        public IActionResult ShowComputeGlobalVariablesModal()
        {
            return PartialView("ComputeGlobalVariablesModal");
        }

        public async Task<JsonResult> GetGVRights(int id)
        {
            try
            {
                // Uses neither session value; the rights list is requested by id alone.
                List<int> result = await _gvService.GetGVRights(id);
                return new JsonResult(result);
            }
            catch
            {
                return new JsonResult("");
            }
        }

        public async Task<JsonResult> GetAllGlobalVariables()
        {
            try
            {
                // Missing session values become empty strings so the service always receives
                // non-null user and domain names.
                string username = HttpContext.Session.GetString("shortUsername") ?? "";
                string domain = HttpContext.Session.GetString("domain") ?? "";
                List<CVariableDto> globalVariables = await _gvService.GetAllVariablesForUserAndDomain(username, domain);
                return new JsonResult(globalVariables);
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);
                return new JsonResult("");
            }
        }

        public async Task<JsonResult> ComputeGlobalVariable(string name,int gvId)
        {
            try
            {
                // The result is whatever the service reports; exceptions are logged and answered
                // with false.
                bool result = await _gvService.ComputeGlobalVariable(name, gvId);
                return new JsonResult(result);
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);
                return new JsonResult(false);
            }
        }
        /// <summary>
        /// Produces tree nodes for a lazily loaded folder tree. The string "-1" asks for root
        /// folders, which are returned without children. Any other id loads that folder plus one
        /// level below it: subfolders marked not loaded, so the client fetches them later, followed
        /// by variables marked loaded.
        /// </summary>
        public async Task<JsonResult> GetGlobalVariables(string folderId)
        {
            bool isSuperMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
            string groupIds = HttpContext.Session.GetString("AdminGroupsForUser");
            List<CFolderDto> allFolders = new List<CFolderDto>();
            if (folderId != "-1")
            {
                int fid = -1;
                try
                {
                    // A folderId that is not a valid integer leaves fid at -1, and that value is
                    // still sent to GetGVFoldersById.
                    fid = Convert.ToInt32(folderId);
                }
                catch { }
                allFolders = await _gvService.GetGVFoldersById(fid, isSuperMaster, groupIds);
            }
            else
            {
                allFolders = await _gvService.GetGVRootFolders(isSuperMaster, groupIds);
            }
            List<GVFolderTreeItem> allMembers = new List<GVFolderTreeItem>();
            foreach (CFolderDto folder in allFolders)
            {
                GVFolderTreeItem folderItem = new GVFolderTreeItem()
                {
                    Text = folder.Name,
                    Id = folder.ID.ToString() ?? "",
                    State = new JSAttribute(),
                    Name = folder.Name,
                    Description = folder.Description,
                    ParentName = folder.ParentName,
                    ParentId = folder.ParentID,
                    IsFolder = true
                };

                // Children are filled only for a specific folder request; root folders keep
                // Children unset so the client expands them on demand.
                if (folderId != "-1")
                {
                    // Variables are looked up by folder name, not by id.
                    List<CVariableDto> children = await _gvService.GetGlobalVariablesForFolderName(folder.Name, isSuperMaster, groupIds);
                    List<GVBaseTreeItem> childrenItems = new List<GVBaseTreeItem>();
                    foreach (CVariableDto child in children)
                    {
                        // Variable ids carry a "GV_" prefix so they cannot clash with numeric
                        // folder ids in the same tree: variable 12 becomes "GV_12" beside folder
                        // "12".
                        GVItemTree childItem = new GVItemTree()
                        {
                            State = new JSAttribute() { Loaded = true },
                            Id = "GV_" + child.Id,
                            Text = child.Name
                        };
                        childItem.Description = child.Description;

                        // Text, Integer and Double expose the stored value, Password exposes its
                        // decrypted value, and Binary exposes only the file name. Any other type
                        // leaves Value unset.
                        switch (child.Type)
                        {
                            case GlobalVariableType.Text:
                                childItem.Value = child.Value;
                                break;
                            case GlobalVariableType.Password:
                                try
                                {
                                    // If decryption fails the item keeps no value instead of
                                    // failing the whole tree response.
                                    childItem.Value = Decrypt.WithAES(child.Value, Globals.GetString(Globals.lsb));
                                }
                                catch { }
                                break;
                            case GlobalVariableType.Binary:
                                childItem.FileName = child.FileName;
                                break;
                            case GlobalVariableType.Integer:
                                childItem.Value = child.Value;
                                break;
                            case GlobalVariableType.Double:
                                childItem.Value = child.Value;
                                break;
                        }

                        childItem.FolderName = child.FolderName;
                        childItem.Name = child.Name;
                        childItem.IsFolder = false;
                        // The type is sent as the enum's underlying integer written as text.
                        childItem.Type = ((int)child.Type).ToString();
                        childItem.Description = child.Description;
                        childrenItems.Add(childItem);
                    }

                    // Subfolders are also found by folder name, like the variables above.
                    List<CFolderDto> childrenFolders = await _gvService.GetGVSubFolders(folder.Name, isSuperMaster, groupIds);
                    List<GVBaseTreeItem> childrenFolderItems = new List<GVBaseTreeItem>();
                    foreach (CFolderDto child in childrenFolders)
                    {
                        GVFolderTreeItem childItem = new GVFolderTreeItem()
                        {
                            State = new JSAttribute() { Loaded = false },
                            Id = child.ID.ToString() ?? "",
                            Text = child.Name
                        };
                        childItem.Description = child.Description;
                        childItem.ParentId = child.ParentID;
                        childItem.ParentName = child.ParentName;
                        childItem.Name = child.Name;
                        childItem.IsFolder = true;
                        childItem.Description = child.Description;
                        childrenFolderItems.Add(childItem);
                    }

                    // Subfolders are added before variables, so folders always list first under
                    // their parent.
                    folderItem.Children = new List<GVBaseTreeItem>();
                    folderItem.Children.AddRange(childrenFolderItems);
                    folderItem.Children.AddRange(childrenItems);
                }
                allMembers.Add(folderItem);
            }
            return new JsonResult(allMembers);
        }

        public async Task<JsonResult> GetClients()
        {
            var result = await _taskService.GetClientsData(false);
            return new JsonResult(result);
        }

        public async Task<JsonResult> GetClientAppConfiguration(int clientId)
        {
            List<Client> clients = await _taskService.GetClientsData(false);
            // The client is found by ID in the full list returned by GetClientsData.
            Client client = clients.FirstOrDefault(a => a.ID == clientId);
            if (client.ImgArray != null)
            {
                // An image made only of zero bytes is sent as null so the page treats it as no
                // image: [0, 0, 0] becomes null, [0, 1] is kept. An empty array also becomes null,
                // because a count of 0 equals a length of 0.
                int imgBytesCount = client.ImgArray.Count(a => a == 0);
                if (imgBytesCount == client.ImgArray.Length)
                {
                    client.ImgArray = null;
                }
            }
            return new JsonResult(client);
        }

        public async Task<JsonResult> GetADSites(string name, string username, string password)
        {
            try
            {
                // The password may arrive encrypted; if AES decryption throws, it is used exactly
                // as received.
                password = Decrypt.WithAES(password, Globals.GetString(Globals.lsb));
            }
            catch { }

            List<string> result = await _userService.GetADSites(name, username, password);
            return new JsonResult(result);
        }

        public async Task<bool> TestADConnection(AdDomainViewModel domain)
        {
            if (!domain.LDAP.ToLower().StartsWith("ldap://"))
                return false;

            try
            {
                LdapConnectionVM ldapConnection = new LdapConnectionVM();
                ldapConnection.FQDN = domain.FQDN;
                ldapConnection.LdapPath = domain.LDAP;
                ldapConnection.SearchScope = domain.SearchScope;
                // Host is the lowercased path with the scheme removed, so any port and
                // distinguished name still follow it at this point.
                string host = domain.LDAP.ToLower().Replace("ldap://", "");
                ldapConnection.Host = domain.LDAP.ToLower().Replace("ldap://", "");
                string portSSL = "636";
                if ((domain?.UseSSL ?? "") == "on" && host.Contains(':'))
                {
                    portSSL = host.Split(':').Last();
                    if (portSSL.Contains('/'))
                    {
                        int index = portSSL.IndexOf("/");
                        if (index > 0)
                        {
                            portSSL = portSSL.Substring(0, index);
                        }
                    }
                }

                try
                {
                    // A password that fails to decrypt is treated as plain text.
                    ldapConnection.Password = Decrypt.WithAES(domain.Password, Globals.GetString(Globals.lsb));
                }
                catch
                {
                    ldapConnection.Password = domain.Password;
                }

                ldapConnection.UseSSL = (domain?.UseSSL ?? "") == "on";
                ldapConnection.Username = domain.Username;
                // A non-numeric port such as "abc" makes int.Parse throw, and the outer catch
                // turns that into false.
                ldapConnection.Port = int.Parse(portSSL);
                // Removing ":" plus the port strips it from the host: the earlier example leaves
                // "dc1.corp/dc=corp".
                ldapConnection.Host = ldapConnection.Host.Replace(":" + portSSL, "");
                if (!await _userService.TestLDAPConnection(ldapConnection))
                    return false;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Saves a new domain only after a successful connection test. The password is stored as
        /// received, and ShortName is filled from FQDN.
        /// </summary>
        public async Task<JsonResult> AdDomain(AdDomainViewModel domain)
        {
            if (!await TestADConnection(domain))
                return new JsonResult(false);
            var result = await _userService.AdDomain(new AdDomainDto
            {
                FQDN = domain.FQDN,
                ID = domain.Id,
                LDAP = domain.LDAP,
                Password = domain.Password,
                ShortName = domain.FQDN,
                SiteName = domain.SiteName,
                Username = domain.Username,
                SearchScope = domain.SearchScope,
                UseSSL = (domain.UseSSL ?? "") == "on"
            });

            return new JsonResult(result);
        }
        public async Task<JsonResult> DeleteDomain(int id)
        {
            // Deletes without a connection test.
            var result = await _userService.DeleteDomain(id);
            return new JsonResult(result);
        }
        /// <summary>
        /// Edits only after a successful connection test. Unlike AdDomain, the password is
        /// AES-decrypted here with no fallback, so a decryption failure throws out of the action,
        /// and null strings are replaced with empty ones.
        /// </summary>
        public async Task<JsonResult> EditDomain(AdDomainViewModel domain)
        {
            if (!await TestADConnection(domain))
                return new JsonResult(false);

            var adDomain = new AdDomainDto
            {
                FQDN = domain.FQDN,
                ID = domain.Id,
                IsMachineDomain = domain.IsMachineDomain,
                LDAP = domain.LDAP ?? "",
                Password = Decrypt.WithAES(domain.Password, Globals.GetString(Globals.lsb)),
                ShortName = domain.FQDN ?? "",
                SiteName = domain.SiteName ?? "",
                Username = domain.Username ?? "",
                SearchScope = domain.SearchScope ?? "",
                UseSSL = (domain.UseSSL ?? "") == "on"
            };

            var result = await _userService.EditDomain(adDomain);
            return new JsonResult(result);
        }

        /// <summary>
        /// Recursively flattens a group tree depth first, keeping only GroupChildDto leaves;
        /// containers contribute just their descendants, and any other type yields an empty list. A
        /// container holding child A and a nested container with child B gives [A, B], in the
        /// original order.
        /// </summary>
        private List<GroupUserBaseDto> ParseGroupsChildren(GroupUserBaseDto groupUser)
        {
            if (groupUser is GroupChildDto)
                return new List<GroupUserBaseDto> { groupUser };
            else if (groupUser is GroupContainerDto)
            {
                var group = groupUser as GroupContainerDto;
                List<GroupUserBaseDto> result = new List<GroupUserBaseDto>();
                foreach (GroupUserBaseDto child in group.Children)
                {
                    var resultGroups = ParseGroupsChildren(child);
                    result.AddRange(resultGroups);
                }
                return result;
            }
            return new List<GroupUserBaseDto>();
        }
    }
}
