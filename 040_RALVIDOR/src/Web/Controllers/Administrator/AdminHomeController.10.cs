/*
 * Administrator endpoints that browse Active Directory, save the data sources of workflow
 * parameter pickers, and query hypervisors, all returning JSON. The directory actions resolve a
 * domain through _userService, decrypt its stored password, and build a tree of ADPickerObjectNode
 * values one level at a time. The client asks LoadDirectory for the root and then calls
 * LoadADFromPath for each node it expands. The Save actions wrap one or more data-source DTOs in a
 * WorkflowParameterEditVM and hand it to _tasksService.SaveWorkflowParameterValues, returning a
 * short status string or "-1". The VM actions resolve host values through ReplaceGVariables and
 * pass an AES-encrypted password to _tasksService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.VMWare;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Models.EditParametersModals;
using RALVIDOR.Flowster.Web.Models.ScriptTreeModels.ADPicker;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using Infrastructure = RALVIDOR.Flowster.RestApi.Infrastructure;

namespace Web.Controllers.Administrator
{
    public partial class AdminHomeController : Controller
    {
        #region actionresults


        //build tree main node
        public async Task<JsonResult> LoadDirectory(string domain, int type = 1)
        {
            // LDAP filter that keeps only organizational units and containers, so this tree level
            // lists folders and never users or groups.
            var filters = new[] { "(|(objectClass=organizationalunit)(objectClass=container))" };
            var entry = new CustomDirectoryEntryDto();
            // Connection settings come from the stored domain record, not from the request: its
            // LDAP root, username, SSL flag and encrypted password.
            var adDomain = await _userService.GetLDAPValue(domain);

            entry.EntryRoot = adDomain.LDAP;
            entry.EntryUsername = adDomain.Username;
            entry.UseSSL = adDomain.UseSSL;
            // The stored password is AES-encrypted, so it is decrypted with the key returned by
            // Globals.GetString before the entry is used to bind.
            entry.EntryPassword = Decrypt.WithAES(adDomain.Password, Globals.GetString(Globals.lsb));
            var entryLoaded = await _userService.LoadDirectoryEntryProperties(entry);
            // Reads the root's direct children with scope value 1, so deeper levels are only
            // fetched later by LoadADFromPath when the client expands a node.
            var entries = await _userService.GetDirectoryEntriesByEntry(new ADEntrySearchVM { DirectoryEntry = entry, Filter = filters[0], SearchScope = 1 });
            var rootNode = new ADPickerObjectNode();
            rootNode.Children = new List<ADPickerObjectNode>();
            rootNode.Description = entryLoaded.Description;
            // The distinguished name doubles as the node id, so LoadADFromPath receives it back as
            // the key of the expanded node; a missing value becomes an empty string.
            rootNode.ObjectId = entryLoaded.DistinguishedName ?? "";
            rootNode.DisplayName = entryLoaded.DisplayName ?? "";
            rootNode.DistinguishedName = entryLoaded.DistinguishedName ?? "";
            rootNode.Type = entryLoaded.SchemaClassName ?? "";
            rootNode.Name = entryLoaded.Name ?? "";
            rootNode.Path = entryLoaded.Path ?? "";
            rootNode.EntryRoot = entryLoaded.EntryRoot ?? "";

            var childrenNodes = new List<ADPickerObjectNode>();
            foreach (CustomDirectoryEntryDto entryChild in entries)
            {
                var childNode = new ADPickerObjectNode();
                childNode.Description = entryChild.Description ?? "";
                childNode.DisplayName = entryChild.DisplayName ?? "";
                childNode.DistinguishedName = entryChild.DistinguishedName ?? "";
                childNode.ObjectId = entryChild.DistinguishedName ?? "";
                childNode.Type = entryChild.SchemaClassName ?? "";
                childNode.Path = entryChild.Path ?? "";
                childNode.EntryRoot = entryChild.EntryRoot ?? "";
                // Loaded = false marks each container as not yet expanded, so the client tree asks
                // for its children on demand.
                childNode.State = new JSAttribute { Loaded = false };
                childNode.Name = entryChild.Name ?? "";
                childrenNodes.Add(childNode);

            }
            rootNode.Children.AddRange(childrenNodes);

            return new JsonResult(rootNode);
        }
        /// <summary>
        /// Returns the children of one expanded container as a flat list. When showUsers is set,
        /// users and groups are appended after the containers. Unlike LoadDirectory, the bind root
        /// and path come from the caller's node, and only the credentials come from the domain
        /// record.
        /// </summary>
        public async Task<JsonResult> LoadADFromPath(string path, string domain, string sc, string entryRoot, string distinguishedName, string name, bool showUsers = false, int type = 1, string customFilterName = "", string customFilterValue = "")
        {
            var filters = new[] { "(|(objectClass=organizationalunit)(objectClass=container))" };
            var entry = new CustomDirectoryEntryDto();
            var adDomain = await _userService.GetLDAPValue(domain);
            // entryRoot, path, sc, distinguishedName and name are the values LoadDirectory or an
            // earlier call put on the node; nulls are turned into empty strings before binding.
            entry.EntryRoot = entryRoot ?? "";
            entry.EntryUsername = adDomain.Username ?? "";
            entry.UseSSL = adDomain.UseSSL;
            entry.EntryPassword = Decrypt.WithAES(adDomain.Password, Globals.GetString(Globals.lsb));
            entry.Path = path ?? "";
            entry.SchemaClassName = sc ?? "";
            entry.DistinguishedName = distinguishedName ?? "";
            entry.Name = name ?? "";

            var entryLoaded = await _userService.LoadDirectoryEntryProperties(entry);
            var entries = await _userService.GetDirectoryEntriesByEntry(new ADEntrySearchVM { DirectoryEntry = entry, Filter = filters[0], SearchScope = 1 });
            var childrenNodes = new List<ADPickerObjectNode>();
            foreach (CustomDirectoryEntryDto entryChild in entries)
            {
                var childNode = new ADPickerObjectNode();
                childNode.Description = entryChild.Description ?? "";
                childNode.State = new JSAttribute { Loaded = false };
                childNode.DisplayName = entryChild.DisplayName ?? "";
                childNode.DistinguishedName = entryChild.DistinguishedName ?? "";
                childNode.ObjectId = entryChild.DistinguishedName ?? "";
                childNode.Type = entryChild.SchemaClassName ?? "";
                childNode.Path = entryChild.Path ?? "";
                childNode.Name = entryChild.Name ?? "";
                childNode.EntryRoot = entryChild.EntryRoot ?? "";
                childrenNodes.Add(childNode);
            }
            // Leaf objects are added only on request, after the container children, so folders
            // always come first in the returned list.
            if (showUsers)
            {
                var filter = "";
                if (!string.IsNullOrEmpty(customFilterName) && !string.IsNullOrEmpty(customFilterValue))
                {
                    // Builds a substring match from the caller's filter, for example name "mail"
                    // and value "jo" give "(mail=*jo*)". The value passes through
                    // EscapeLdapFilterValue, but the attribute name is used as given. If either
                    // part is empty, the filter stays empty.
                    filter = "(" + customFilterName + "=*" + EscapeLdapFilterValue(customFilterValue) + "*)";
                }
                // Each result is a tuple: Item1 is the display name, Item2 is the identifier used
                // as distinguished name, id and name, and Item3 is the object class.
                var results = await _tasksService.PreviewADValuesBrowser(entryRoot, filter, "", "name", "sAMAccountName");
                // type 1 keeps users, 2 keeps groups and 3 keeps both. For any other value nothing
                // is filtered here, but the loop below still adds only users and groups.
                if (type == 1)
                    results = results.Where(a => a.Item3 == "user").ToList();
                else if (type == 2)
                    results = results.Where(a => a.Item3 == "group").ToList();
                else if (type == 3)
                    results = results.Where(a => a.Item3 == "user" || a.Item3 == "group").ToList();
                foreach (var result in results)
                {
                    if (result.Item3 == "user")
                    {
                        var childNode = new ADPickerObjectNode();
                        childNode.Description = "";
                        childNode.State = new JSAttribute { Loaded = true };
                        childNode.DisplayName = result.Item1;
                        childNode.DistinguishedName = result.Item2;
                        childNode.ObjectId = result.Item2;
                        childNode.Type = result.Item3;
                        childNode.Path = path;
                        childNode.Name = result.Item2;
                        childNode.EntryRoot = entryRoot;
                        // Text is HTML that the client renders as the node label. The item-ad-user
                        // and item-ad-display attributes carry the identifier and display name,
                        // and every value is HTML-encoded so quotes or angle brackets in a
                        // directory name cannot break the markup. Loaded = true marks the node as
                        // a leaf with nothing to fetch.
                        childNode.Text = "<i class='fa fa-user notselected-ad-user' item-ad-user='" + WebUtility.HtmlEncode(result.Item2) +
                                           "' item-ad-display='" + WebUtility.HtmlEncode(result.Item1) + "'></i> " + WebUtility.HtmlEncode(result.Item1);
                        childrenNodes.Add(childNode);
                    }
                    else if (result.Item3 == "group")
                    {
                        var childNode = new ADPickerObjectNode();
                        childNode.Description = "";
                        childNode.State = new JSAttribute { Loaded = true };
                        childNode.DisplayName = result.Item1;
                        childNode.DistinguishedName = result.Item2;
                        childNode.ObjectId = result.Item2;
                        childNode.Type = result.Item3;
                        childNode.Path = path;
                        childNode.Name = result.Item2;
                        childNode.EntryRoot = entryRoot;
                        childNode.Text = "<i class='fa fa-group notselected-ad-group' item-ad-group='" + WebUtility.HtmlEncode(result.Item2) +
                                              "' item-ad-display='" + WebUtility.HtmlEncode(result.Item1) + "'></i> " + WebUtility.HtmlEncode(result.Item1);
                        childrenNodes.Add(childNode);
                    }

                }
            }

            return new JsonResult(childrenNodes);
        }

        #endregion actionresults


        #region "Save parameters configs events"

        /// <summary>
        /// Saves the Active Directory advanced picker
        /// </summary>
        /// <param name="advancedAdPickerStringified"></param>
        /// <returns></returns>
        public async Task<JsonResult> SaveAdvancedPickerParameter(string advancedAdPickerStringified)
        {
            // The advanced picker arrives as a JSON string rather than a bound model and is
            // deserialized into AdvancedAdPicker here.
            var modal = JsonConvert.DeserializeObject<AdvancedAdPicker>(advancedAdPickerStringified);
            var paramADPicker = new WorkflowParameterEditVM();

            paramADPicker.SelectedParameterId = modal.Id;
            paramADPicker.IdCustomControlType = 3; // ActiveDirectoryPicker selection
            paramADPicker.DataSourceType = 2;  // Active Directory for Selection
            paramADPicker.Configs = new List<Infrastructure.Models.Workflow.WfParameterConfigDto>();
            paramADPicker.ADDataSource = new List<Infrastructure.Models.Workflow.Parameters.WfParameterADDatasourceDto>();

            // Writes one AD data-source row per picked item. Every row shares the parameter id and
            // object type, and only the display value, domain path and default flag vary. An empty
            // Items list saves no rows, but the IsStandard config below is still saved.
            foreach (var item in modal.Items)
            {
                var adDataSource = new Infrastructure.Models.Workflow.Parameters.WfParameterADDatasourceDto();
                adDataSource.ID_Control_Type = 3;
                adDataSource.ID_DataSourceType = 2;
                adDataSource.ID_WF_Parameter = modal.Id;
                adDataSource.ADObjectType = modal.ObjectType;
                 
                adDataSource.LDAP_DisplayName = item.DisplayValue;
                adDataSource.LDAP = item.DomainPath;

                adDataSource.IsDefault = item.IsDefault;
                paramADPicker.ADDataSource.Add(adDataSource);
            }

            // IsStandard is stored as the string "false", which tells this advanced,
            // multi-location setup apart from SaveStandardADPicker, which writes "true".
            var configAdvanced = new Infrastructure.Models.Workflow.WfParameterConfigDto();
            configAdvanced.IdWfParameter = modal.Id;
            configAdvanced.Name = "IsStandard";
            configAdvanced.Value = "false";
            paramADPicker.Configs.Add(configAdvanced);

            var result = await _tasksService.SaveWorkflowParameterValues(paramADPicker);
            if (result)
            {
                // Success returns "OK", while the standard picker returns "1", so the client must
                // check each action's own success value.
                return new JsonResult("OK");
            }
            return new JsonResult("-1");
        }

        /// <summary>
        /// Saves the Active Directory standard picker
        /// </summary>
        /// <param name="modal"></param>
        /// <returns></returns>
        public async Task<JsonResult> SaveStandardADPicker(ADPickerStandard modal)
        {
            // The standard picker saves exactly one data-source row with the same control type 3
            // and data source type 2 as the advanced picker.
            var paramADPicker = new WorkflowParameterEditVM();

            paramADPicker.SelectedParameterId = modal.Id;
            paramADPicker.IdCustomControlType = 3; // ActiveDirectoryPicker selection
            paramADPicker.DataSourceType = 2;  // Active Directory for Selection
            paramADPicker.Configs = new List<Infrastructure.Models.Workflow.WfParameterConfigDto>();
            paramADPicker.ADDataSource = new List<Infrastructure.Models.Workflow.Parameters.WfParameterADDatasourceDto>();

            var adDataSource = new Infrastructure.Models.Workflow.Parameters.WfParameterADDatasourceDto();
            adDataSource.ID_Control_Type = 3;
            adDataSource.ID_DataSourceType = 2;
            adDataSource.ID_WF_Parameter = modal.Id;
            adDataSource.ADObjectType = modal.ObjectType;
            // A null display name is stored as an empty string, but Location is stored as given.
            adDataSource.LDAP_DisplayName = modal.LocationDisplayName ?? string.Empty;
            adDataSource.LDAP = modal.Location;
            paramADPicker.ADDataSource.Add(adDataSource);

            var configStandard = new Infrastructure.Models.Workflow.WfParameterConfigDto();
            configStandard.IdWfParameter = modal.Id;
            configStandard.Name = "IsStandard";
            configStandard.Value = "true";
            paramADPicker.Configs.Add(configStandard);

            var result = await _tasksService.SaveWorkflowParameterValues(paramADPicker);
            if (result)
            {
                // "1" means saved; "-1" means SaveWorkflowParameterValues returned false.
                return new JsonResult("1");
            }
            return new JsonResult("-1");
        }
        /// <summary>
        /// Saves a XenServer VM picker with the same VMPicker control type and VM data source type
        /// as the VMware VM picker, so the two differ only in the fields they fill. Success returns
        /// "3".
        /// </summary>
        public async Task<JsonResult> SaveXENServerVMPickerParameter(XENServerModal modal)
        {
            var paramVMPicker = new WorkflowParameterEditVM();

            paramVMPicker.SelectedParameterId = modal.Id;
            paramVMPicker.IdCustomControlType = (int)Infrastructure.Enums.CustomControlTypeEnum.VMPicker;
            paramVMPicker.DataSourceType = (int)Infrastructure.Enums.DataSourceTypeEnum.VM;
            paramVMPicker.Configs = new List<Infrastructure.Models.Workflow.WfParameterConfigDto>();
            paramVMPicker.VMPickerDataSource = new List<Infrastructure.Models.Workflow.Parameters.WfParameterVMPickerDataSourceDto>();

            var vmPickerParameterDataSource = new Infrastructure.Models.Workflow.Parameters.WfParameterVMPickerDataSourceDto();
            vmPickerParameterDataSource.ID_Control_Type = (int)Infrastructure.Enums.CustomControlTypeEnum.VMPicker;
            vmPickerParameterDataSource.ID_DataSourceType = (int)Infrastructure.Enums.DataSourceTypeEnum.VM;
            vmPickerParameterDataSource.IdDataSourceType = (int)Infrastructure.Enums.DataSourceTypeEnum.VM;
            vmPickerParameterDataSource.ID_WF_Parameter = modal.Id;

            // Host, username and full path pass through ReplaceGVariables before saving, so the
            // stored row holds the values this method resolved.
            vmPickerParameterDataSource.Server = await ReplaceGVariables(modal.Host,false);
            vmPickerParameterDataSource.User = await ReplaceGVariables(modal.Username,false);
            // The password is stored AES-encrypted with the same key used for decryption in the
            // directory actions.
            vmPickerParameterDataSource.Pass = Encrypt.WithAES(modal.Password, Globals.GetString(Globals.lsb));
            vmPickerParameterDataSource.Port = modal.Port;
            vmPickerParameterDataSource.Secure = modal.HasHttps;
            vmPickerParameterDataSource.FullPath = await ReplaceGVariables(modal.FullPath, false);

            paramVMPicker.VMPickerDataSource.Add(vmPickerParameterDataSource);

            var result = await _tasksService.SaveWorkflowParameterValues(paramVMPicker);
            if (result)
            {
                return new JsonResult("3");
            }
            return new JsonResult("-1");
        }
        /// <summary>
        /// Lists datacenters for a VMware endpoint. The connection string is the scheme, the
        /// resolved url, the port string exactly as sent and "/sdk", joined with no separator
        /// added.
        /// </summary>
        public async Task<JsonResult> GetDataCenters(string url, string user, string password, string port, bool secure = false)
        {
            url = await ReplaceGVariables(url, false);
            user = await ReplaceGVariables(user, false);
            var connectionString = (secure ? "https://" : "http://") + url + port + "/sdk";
            password = await ReplaceGVariables(password, false);
            // Accepts a password that is either plain or already encrypted. If it decrypts, the
            // original (encrypted) string is kept. If decryption throws, it is treated as plain
            // text and encrypted. Either way, _tasksService receives the encrypted form.
            try
            {
                Decrypt.WithAES(password, Globals.GetString(Globals.lsb));
            }
            catch
            {
                password = Encrypt.WithAES(password, Globals.GetString(Globals.lsb));
            }

            var result = await _tasksService.GetDatacenters(connectionString, user, password);
            return new JsonResult(result);

        }
        /// <summary>
        /// Saves a VMware host picker with control type 11 and data source type 9, written both as
        /// the enum-typed fields and as the integer id fields of the DTO.
        /// </summary>
        public async Task<JsonResult> SaveVMWareHostPicker(VMWareModal modal)
        {
            var paramHostPicker = new WorkflowParameterEditVM();

            paramHostPicker.SelectedParameterId = modal.Id;
            // Server, username and password are stored as sent, without ReplaceGVariables, unlike
            // the XenServer picker.
            paramHostPicker.IdCustomControlType = 11;
            paramHostPicker.DataSourceType = 9;
            paramHostPicker.Configs = new List<Infrastructure.Models.Workflow.WfParameterConfigDto>();
            paramHostPicker.VMwareHostPickerDataSource = new List<Infrastructure.Models.Workflow.Parameters.WfParameterVMwareHostPickerDataSourceDto>();

            var hostPickerDataSource = new Infrastructure.Models.Workflow.Parameters.WfParameterVMwareHostPickerDataSourceDto();
            hostPickerDataSource.CustomControlType = (Infrastructure.Enums.CustomControlTypeEnum)11;
            hostPickerDataSource.DataSourceType = (Infrastructure.Enums.DataSourceTypeEnum)9;

            hostPickerDataSource.IdControlType = 11;
            hostPickerDataSource.IdDataSourceType = 9;

            hostPickerDataSource.IdWfParameter = modal.Id;
            hostPickerDataSource.Server = modal.URL;
            // Secure is set only when HTTPS is chosen, and Port only when it is positive.
            // Otherwise the DTO keeps whatever value it starts with.
            if (modal.HasHttps)
            {
                hostPickerDataSource.Secure = true;
            }
            if (modal.Port > 0)
            {
                hostPickerDataSource.Port = modal.Port;
            }
            hostPickerDataSource.User = modal.Username;
            // Success returns "1" once the encrypted password and datacenter are saved with the
            // host.
            hostPickerDataSource.Pass = Encrypt.WithAES(modal.Password, Globals.GetString(Globals.lsb));
            hostPickerDataSource.Datacenter = modal.Datacenter;
            
            paramHostPicker.VMwareHostPickerDataSource.Add(hostPickerDataSource);


            var result = await _tasksService.SaveWorkflowParameterValues(paramHostPicker);
            if (result)
            {
                return new JsonResult("1"); // VMAWare-host 
            }
            return new JsonResult("-1");
        }

        /// <summary>
        /// Saves the VMAWare VM Picker.
        /// </summary>
        /// <param name="modal"></param>
        /// <returns></returns>
        public async Task<JsonResult> SaveVMWareVMPicker(VMWareModal modal)
        {
            // Saves a VMware VM picker. It stores the server, port, HTTPS flag, search options,
            // attributes and encrypted password, with nulls in the URL, attributes and username
            // stored as empty strings.
            var paramVMPicker = new WorkflowParameterEditVM();

            paramVMPicker.SelectedParameterId = modal.Id;
            paramVMPicker.IdCustomControlType = (int)Infrastructure.Enums.CustomControlTypeEnum.VMPicker;
            paramVMPicker.DataSourceType = (int)Infrastructure.Enums.DataSourceTypeEnum.VM;
            paramVMPicker.Configs = new List<Infrastructure.Models.Workflow.WfParameterConfigDto>();
            paramVMPicker.VMPickerDataSource = new List<Infrastructure.Models.Workflow.Parameters.WfParameterVMPickerDataSourceDto>();

            modal.FullPathValue = modal.FullPathValue;
            modal.Username = modal.Username;


            var vmPickerParameterDataSource = new Infrastructure.Models.Workflow.Parameters.WfParameterVMPickerDataSourceDto();
            vmPickerParameterDataSource.ID_Control_Type = (int)Infrastructure.Enums.CustomControlTypeEnum.VMPicker;
            vmPickerParameterDataSource.ID_DataSourceType = (int)Infrastructure.Enums.DataSourceTypeEnum.VM;
            vmPickerParameterDataSource.IdDataSourceType = (int)Infrastructure.Enums.DataSourceTypeEnum.VM;
            vmPickerParameterDataSource.ID_WF_Parameter = modal.Id;
            // Server takes the URL as the client sent it, before the URL is rebuilt below.
            vmPickerParameterDataSource.Server = modal.URL ?? "";
            vmPickerParameterDataSource.Attributes = modal.Attributes ?? "";
            var hasHttps = modal.HasHttps;
            var protocolType = "http://";
            if (modal.HasHttps)
            {
                hasHttps = true;
                protocolType = "https://";
            }
            var portValue = ":" + modal.Port;
            modal.URL = modal.URL;
            modal.URL = protocolType + modal.URL + portValue + "/sdk";
            
            vmPickerParameterDataSource.Secure = hasHttps;
            vmPickerParameterDataSource.Port = modal.Port;
            vmPickerParameterDataSource.Recursive = modal.HasRecursiveSearch;
            vmPickerParameterDataSource.Templates = modal.HasTemplates;
            vmPickerParameterDataSource.User = modal.Username ?? "";
            vmPickerParameterDataSource.Pass = Encrypt.WithAES(modal.Password, Globals.GetString(Globals.lsb));
            // FullPathValue is one input used two ways: HasFullPath stores it as FullPath and
            // HasFolderID stores it as FolderID. If both flags are set, it is stored in both
            // fields; if neither is set, it is stored in neither.
            if (modal.HasFullPath)
            {
                vmPickerParameterDataSource.FullPath = modal.FullPathValue;
            }
            if (modal.HasFolderID)
            {
                vmPickerParameterDataSource.FolderID = modal.FullPathValue;
            } 
            paramVMPicker.VMPickerDataSource.Add(vmPickerParameterDataSource);

            // "1" means saved and "-1" means the service reported failure.
            var result = await _tasksService.SaveWorkflowParameterValues(paramVMPicker);
            if (result)
            {
                return new JsonResult("1"); // VMAWare-vm
            }
            return new JsonResult("-1");
        }
        #endregion"Save parameters configs events"

        /// <summary>
        /// Fetches attribute names for one VM and returns them as a single comma-separated string,
        /// for example keys Owner and Env give "Owner,Env". An empty result gives "".
        /// </summary>
        public async Task<JsonResult> GetVMAttributes(string url, string user, string password, string id)
        {
            password = await ReplaceGVariables(password, false);
            url = await ReplaceGVariables(url, false);
            user = await ReplaceGVariables(user, false);

            // Unlike GetDataCenters, this password is always encrypted here, so the caller must
            // send it in plain text.
            password = Encrypt.WithAES(password, Globals.GetString(Globals.lsb));

            var vmAttributes = await _tasksService.GetVMAttributes(url, user, password, id, new List<string>());
            // An empty list is passed as the attribute selection, and only the keys of the
            // returned pairs are kept.
            var listAttributes = String.Join(",", vmAttributes.Select(a => a.Key));
            return new JsonResult(listAttributes);
        }
        /// <summary>
        /// Lists VMware VMs for the picker preview, using the same FullPathValue rules as
        /// SaveVMWareVMPicker.
        /// </summary>
        public async Task<JsonResult> GetVMList(VMWareModal modal)
        {
            var folderID = "";
            var folderValue = "";
            // FullPathValue is resolved once for each flag that is set, becoming the folder id,
            // the folder path, or both. Each stays empty when its flag is off.
            if(modal.HasFolderID)
                folderID = await ReplaceGVariables(modal.FullPathValue, false);
            if(modal.HasFullPath)
                folderValue = await ReplaceGVariables(modal.FullPathValue, false);

            var protocolType = "http://";
            if (modal.HasHttps)
            {
                protocolType = "https://";
            }
            var portValue = "";
            if(modal.Port > 0)
                portValue = ":" + modal.Port;
            modal.URL = await ReplaceGVariables(modal.URL, false);
            modal.Username = await ReplaceGVariables(modal.Username, false);
            modal.URL = protocolType + modal.URL + portValue + "/sdk";
            
            var password = await ReplaceGVariables(modal.Password, false);

            // If the password decrypts, the plain value replaces it. Otherwise the exception is
            // ignored and the value is kept as plain text, so a saved or a freshly typed password
            // both work.
            try
            {
                var pass = Decrypt.WithAES(password, Globals.GetString(Globals.lsb));
                password = pass;
            }
            catch
            {

            }

            modal.Password = password;
            // The now-plain password is encrypted again for the call, so the service always
            // receives the encrypted form.
            var result = await _tasksService.GetVMList(modal.URL, modal.Username,
                Encrypt.WithAES(modal.Password, Globals.GetString(Globals.lsb)),
                folderID, folderValue, modal.HasRecursiveSearch, modal.HasTemplates);

            return new JsonResult(result);
        }
        /// <summary>
        /// Lists XenServer VMs. Only the host passes through ReplaceGVariables; the username and
        /// password are used as sent.
        /// </summary>
        public async Task<JsonResult> GetXENVMList(XENServerModal modal)
        {
            var protocolType = "http://";
            if (modal.HasHttps)
            {
                protocolType = "https://";
            }
            // getting the values
            modal.Host = await ReplaceGVariables(modal.Host,false);
            var portValue = "";
            if (modal.Port > 0)
                portValue = ":" + modal.Port;
            modal.Host = protocolType + modal.Host + portValue + "/sdk";

            // The port is also passed on its own, with empty folder values and both search flags
            // set to false.
            var result = await _tasksService.GetXENVMList(modal.Host, modal.Username,
                Encrypt.WithAES(modal.Password, Globals.GetString(Globals.lsb)),
                modal.Port, "", "", false, false);

            return new JsonResult(result);
        }
        /// <summary>
        /// Lists Hyper-V VMs through a WMI namespace path on the resolved host.
        /// </summary>
        public async Task<JsonResult> GetHyperVVMList(HyperVV2Modal modal)
        {
            var hostName = await ReplaceGVariables(modal.Host, false);
            var username = await ReplaceGVariables(modal.Username, false);
            // The literal "\\\\" yields two backslashes, so host "hv01" gives
            // \\hv01\root\virtualization\v2. The password is encrypted as sent, without
            // ReplaceGVariables.
            var result = await _tasksService.GetHVVMList("\\\\" + hostName + "\\root\\virtualization\\v2", username,
                Encrypt.WithAES(modal.Password, Globals.GetString(Globals.lsb)),
                "", "", false, false);
            return new JsonResult(result);
        }
    }
}
