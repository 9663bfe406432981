/*
 * Builds history permissions from posted form fields, runs maintenance tasks, searches directory
 * domains over LDAP and returns the results to the page as JSON, booleans or strings. The form
 * handlers turn posted id strings into ints. They match user ids against one list fetched from
 * `_userService`, then pass the assembled `HistoryPermission` to `_permissionsService`. Directory
 * search picks a path and credentials for the domain and builds an LDAP filter through
 * `CreateFilter`, which checks the attribute name and escapes the search value. It then maps each
 * entry to a tree item, sorted by its text. The three service fields are shared by every action
 * here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.Web.Services;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;

namespace Web.Controllers.Administrator
{
    public partial class SettingsController : Controller
    {
        #region GroupPermission handling

        /// <summary>
        /// Creates a permission from a name, a description and four multi-select lists, and returns
        /// true only when the service reports a positive result.
        /// </summary>
        [HttpPost]
        public async Task<bool> SaveHistoryPermission(IFormCollection form)
        {
            var permName = form["txtPermName"];
            var permDescription = form["txtPermDescr"];
            // `ToList` on the posted values gives one string per selected option, or an empty list
            // when the field was not posted, so that loop adds nothing.
            var userFor = form["selUserFor"].ToList();
            var usersWith = form["selUsersWith"].ToList();
            var wfsFilter = form["selWorkflowFilter"].ToList();
            var catFilter = form["selCategoryFilter"].ToList();
            var permission = new HistoryPermission()
            {
                Name = permName,
                Description = permDescription
            };

            // The user list is fetched once and reused for both owner and assigned-user lookups.
            var users = await _userService.GetAllChildrenAsync();

            permission.Owners = new List<GroupChildDto>();
            foreach (var item in userFor)
            {
                // `int.Parse` throws `FormatException` on a non-numeric option value. An id not
                // present in the fetched list adds a null entry through `FirstOrDefault`.
                permission.Owners.Add(users.FirstOrDefault(x => x.Id == int.Parse(item)));
            }

            permission.AssignedUsers = new List<GroupChildDto>();
            foreach (var item in usersWith)
            {
                permission.AssignedUsers.Add(users.FirstOrDefault(x => x.Id == int.Parse(item)));
            }

            permission.Workflows = new List<int>();
            foreach (var item in wfsFilter)
            {
                // Workflow and category ids are stored as plain ints, without checking that they
                // exist.
                permission.Workflows.Add(int.Parse(item));
            }

            permission.Categories = new List<int>();
            foreach (var item in catFilter)
            {
                permission.Categories.Add(int.Parse(item));
            }

            // The service result is a number, and only values above zero count as success.
            var res = await _permissionsService.AddHistoryPermission(permission);
            return res > 0;
        }


        /// <summary>
        /// Does the same as `SaveHistoryPermission` but reads the Edit-suffixed field names and
        /// carries the permission id, so the service updates an existing record.
        /// </summary>
        [HttpPost]
        public async Task<bool> EditHistoryPermission(IFormCollection form)
        {
            var idPermEdit = form["permissionIdEdit"];
            var permName = form["txtPermNameEdit"];
            var permDesc = form["txtPermDescrEdit"];
            var userFor = form["selUserForEdit"].ToList();
            var usersWith = form["selUsersWithEdit"].ToList();
            var wfsFilter = form["selWorkflowFilterEdit"].ToList();
            var catFilter = form["selCategoryFilterEdit"].ToList();

            // `int.Parse` on `permissionIdEdit` throws when the field is missing or not numeric,
            // before any service call is made.
            var permission = new HistoryPermission
            {
                Name = permName,
                Id = int.Parse(idPermEdit),
                Description = permDesc
            };

            var users = await _userService.GetAllChildrenAsync();

            permission.Owners = new List<GroupChildDto>();
            foreach (var item in userFor)
            {
                permission.Owners.Add(users.FirstOrDefault(x => x.Id == int.Parse(item)));
            }

            permission.AssignedUsers = new List<GroupChildDto>();
            foreach (var item in usersWith)
            {
                permission.AssignedUsers.Add(users.FirstOrDefault(x => x.Id == int.Parse(item)));
            }

            permission.Workflows = new List<int>();
            foreach (var item in wfsFilter)
            {
                permission.Workflows.Add(int.Parse(item));
            }

            permission.Categories = new List<int>();
            foreach (var item in catFilter)
            {
                permission.Categories.Add(int.Parse(item));
            }

            var res = await _permissionsService.EditHistoryPermission(permission);

            return res > 0;
        }


        /// <summary>
        /// Returns the service's boolean unchanged.
        /// </summary>
        [HttpPost]
        public async Task<bool> DeletePermission(int id)
        {
            var res = await _permissionsService.DeleteHistoryPermission(id);

            return res;
        }



        #endregion

        #region tasks

        /// <summary>
        /// Both task actions return whatever boolean the task service reports.
        /// </summary>
        public async Task<bool> UpdateCacheForUsers()
        {
            var result = await _taskService.CreateCacheForUsers();
            return result;
        }

        public async Task<bool> UpdateGroupChildNames()
        {
            var result = await _taskService.UpdateGroupChildNames();
            return result;
        }
        #endregion

        /// <summary>
        /// Flattens a category tree into one list: the category itself, then every expanded
        /// descendant found below its children, then its direct children. For example, root R with
        /// children A (child A1) and B gives [R, A1, A, B]. Every category reached must have a
        /// non-null `WorkflowSubCategories`, since `Count` is read on each.
        /// </summary>
        public List<WorkflowCategoryDto> IterateCategory(WorkflowCategoryDto categ)
        {
            var cats = new List<WorkflowCategoryDto>();
            cats.Add(categ);
            if (categ.WorkflowSubCategories.Count > 0)
            {
                foreach (var item in categ.WorkflowSubCategories)
                {
                    if (item.WorkflowSubCategories.Count > 0)
                    {
                        foreach (var item1 in item.WorkflowSubCategories)
                        {
                            cats.AddRange(IterateCategory(item1));
                        }
                    }
                }
                cats.AddRange(categ.WorkflowSubCategories);
            }
            return cats;
        }


        #region GroupPermission handling v2

        /// <summary>
        /// Projects each permission to short keys: d for the name, id, descr and group, which the
        /// page reads by these names.
        /// </summary>
        [HttpGet]
        public async Task<JsonResult> GetPermissionNames()
        {
            var permissions = await _permissionsService.GetPermissions();
            var permissionNames = permissions.Select(a => new { d = a.Name, id = a.Id, descr = a.Description, group = a.IdGroup })
                .ToList();
            return new JsonResult(permissionNames);
        }

        #endregion

        #region AD Search

        /// <summary>
        /// The domain argument is not read; only the partial view is returned.
        /// </summary>
        public IActionResult Authentication(string domain)
        {
            return PartialView();
        }

        [HttpPost]
        public JsonResult AddNewPermission()
        {
            return new JsonResult(null);
        }

        private string RemoveDomain(string fullUsername)
        {
            if (fullUsername.Contains(@"\"))
            {
                string[] logondetails = fullUsername.Split(@"\", StringSplitOptions.RemoveEmptyEntries);
                var cont = logondetails.Count() - 1;
                return logondetails[cont];
            }
            else if (fullUsername.Contains("@"))
            {
                var logondetails = fullUsername.Split("@", StringSplitOptions.RemoveEmptyEntries);
                return logondetails[0];
            }
            return fullUsername;
        }

        /// <summary>
        /// Returns the configured domains with short keys. With `showLocal` set, the entry whose
        /// FQDN is "MACHINE" is stored through `AdDomain` under its short name, with empty
        /// credentials and no SSL. This happens only when `GetLDAPValue` finds nothing under that
        /// name, so repeated calls do not store it again.
        /// </summary>
        [HttpGet]
        public async Task<JsonResult> GetADDomains(bool showLocal = false)
        {
            var domains = await _userService.GetADDomains(showLocal);
            if (showLocal)
            {
                var machineDomain = domains.FirstOrDefault(x => x.FQDN == "MACHINE");
                if (machineDomain != null)
                {
                    var exists = await _userService.GetLDAPValue(machineDomain.ShortName);
                    if (exists == null)
                    {
                        await _userService.AdDomain(new AdDomainDto() { FQDN = machineDomain.ShortName, LDAP = machineDomain.LDAP, IsMachineDomain = true, Username = "", Password = "", UseSSL = false, ShortName = machineDomain.ShortName });

                    }
                }
            }
            return new JsonResult(domains.Select(a => new { d = a.ID, shortN = a.ShortName, dco = a.FQDN, l = a.LDAP, p = a.Password, u = (RemoveDomain(a.Username)), useSSL = a.UseSSL, site = a.SiteName }));
        }

        /// <summary>
        /// Encrypts with the AES helper and the key string taken from Globals, the same call
        /// `EncryptValue` makes, but wrapped in a JSON result.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> SetPassword(string password)
        {
            var valueCrypted = RALVIDOR.Helpers.Cryptography.Encrypt.WithAES(password, Globals.GetString(Globals.lsb));
            return new JsonResult(valueCrypted);
        }

        [HttpPost]
        public string EncryptValue(string value)
        {
            var valueCrypted = RALVIDOR.Helpers.Cryptography.Encrypt.WithAES(value, Globals.GetString(Globals.lsb));
            return valueCrypted;
        }

        /// <summary>
        /// Reverses `EncryptValue` with the same key string, so only values encrypted with that key
        /// decrypt.
        /// </summary>
        [HttpPost]
        public string DecryptValue(string value)
        {
            var valueCrypted = RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(value, Globals.GetString(Globals.lsb));
            return valueCrypted;
        }

        /// <summary>
        /// Searches one directory domain and returns tree items sorted by text. The "MACHINE"
        /// branch uses the local machine domain's LDAP path. It sends the raw value as the filter
        /// and the search type as text in the `Username` field. Every other domain is looked up by
        /// name, and its stored credentials and SSL flag are sent with a filter built by
        /// `CreateFilter`.
        /// </summary>
        [HttpGet]
        public async Task<JsonResult> SearchAD(string domain, string value, int searchType, string attribute)
        {
            if (domain == "MACHINE")
            {
                var domains = await _userService.GetADDomains(true);
                // The list fetched with `showLocal` true is expected to contain the "MACHINE"
                // entry; if it doesn't, `adDomain` is null and reading `LDAP` throws.
                var dom = domains.FirstOrDefault(x => x.FQDN == "MACHINE");
                var adDomain = dom;
                var entryVM = new RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels.DirectoryEntryVM();
                entryVM.Path = adDomain.LDAP;
                entryVM.Filter = value;
                entryVM.Username = searchType.ToString();
                var entries = await _userService.GetDirectoryEntries(entryVM);

                // Local entries are identified by name, and their node type gets a "Local" prefix.
                // The text is the name followed by the display name in parentheses when one
                // exists, e.g. "svc1(Service One)".
                IEnumerable<GroupChildTreeItemViewModel> items = entries.Select(a => new GroupChildTreeItemViewModel()
                {
                    Identifier = a.Name,
                    Domain = dom.ShortName,
                    DisplayName = a.Name,
                    Text = a.Name + (!string.IsNullOrWhiteSpace(a.DisplayName) ? "(" + a.DisplayName + ")" : ""),
                    NodeType = "Local" + a.SchemaClassName,
                });
                // `ToList` runs the projection and sort before the result is serialized.
                items = items.OrderBy(o => o.Text).ToList();
                return new JsonResult(items);
            }
            else
            {
                var dom = await _userService.GetLDAPValue(domain);
                // A search scope narrows the search to a sub-path: the path becomes the LDAP root,
                // "/", then the scope.
                if (dom.SearchScope != string.Empty && dom.SearchScope != null)
                {
                    var entryVM = new RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels.DirectoryEntryVM();
                    entryVM.Path = dom.LDAP + "/" + dom.SearchScope;
                    entryVM.Username = dom.Username;
                    entryVM.UseSSL = dom.UseSSL;
                    entryVM.Password = dom.Password;
                    entryVM.Filter = CreateFilter(isSearch: true, searchType: searchType, attribute: attribute, value: value);

                    var entries = await _userService.GetDirectoryEntries(entryVM);

                    // When the display name is blank it is appended as is, so "user1" with a null
                    // display name gives "user1".
                    IEnumerable<GroupChildTreeItemViewModel> items = entries.Select(a => new GroupChildTreeItemViewModel()
                    {
                        Identifier = a.SAMAccountName,
                        Domain = domain,
                        DisplayName = a.DisplayName,
                        Text = a.SAMAccountName + (!string.IsNullOrWhiteSpace(a.DisplayName) ? "(" + a.DisplayName + ")" : a.DisplayName),
                        NodeType = a.SchemaClassName
                    });
                    items = items.OrderBy(o => o.Text).ToList();
                    return new JsonResult(items);
                }
                else
                {
                    // With no search scope set, the search starts at the domain's LDAP root with
                    // the same credentials and filter.
                    var entryVM = new RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels.DirectoryEntryVM();
                    entryVM.Path = dom.LDAP;
                    entryVM.Username = dom.Username;
                    entryVM.UseSSL = dom.UseSSL;
                    entryVM.Password = dom.Password;
                    entryVM.Filter = CreateFilter(isSearch: true, searchType: searchType, attribute: attribute, value: value);

                    var entries = await _userService.GetDirectoryEntries(entryVM);

                    IEnumerable<GroupChildTreeItemViewModel> items = entries.Select(a => new GroupChildTreeItemViewModel()
                    {
                        Identifier = a.SAMAccountName,
                        Domain = domain,
                        DisplayName = a.DisplayName,
                        Text = a.SAMAccountName + (!string.IsNullOrWhiteSpace(a.DisplayName) ? "(" + a.DisplayName + ")" : a.DisplayName),
                        NodeType = a.SchemaClassName
                    });
                    items = items.OrderBy(o => o.Text).ToList();
                    return new JsonResult(items);
                }
            }

        }

        /// <summary>
        /// Builds an LDAP filter string. Search types 1, 2 and 3 select users, groups, or both,
        /// excluding computers. Any other type leaves the class part empty. For type 1 with
        /// attribute "cn" and value "ab", the result is
        /// "(&amp;(|(&amp;(objectClass=user)(!(objectClass=computer))))(cn=*ab*))".
        /// </summary>
        private string CreateFilter(bool isSearch, int searchType, String attribute, string value)
        {
            String classFilter = "";
            String finalFilter;
            if (searchType == 1)
            {
                classFilter = "(&(objectClass=user)(!(objectClass=computer)))";
            }
            if (searchType == 2)
            {
                classFilter = "(&(objectClass=group)(!(objectClass=computer)))";
            }
            if (searchType == 3)
            {
                classFilter = "(&(objectClass=user)(!(objectClass=computer)))(&(objectClass=group)(!(objectClass=computer)))";
            }
            // Outside search mode, organizational units and containers are also matched, so a tree
            // can be browsed through them.
            if (!isSearch && !String.IsNullOrEmpty(classFilter))
            {
                classFilter += "(objectClass=organizationalunit)(objectClass=container)";
            }

            // Any non-empty class filter here contains more than one '(' and so gets wrapped in an
            // OR "(|...)". An empty one splits into a single piece and stays empty.
            if (classFilter.Split('(').Length > 2)
            {
                classFilter = classFilter.Insert(0, "(|");
                classFilter += ")";
            }

            var valueFilter = string.Empty;
            if (!String.IsNullOrEmpty(value))
            {
                // The attribute is checked before it is put into the filter unescaped, and a bad
                // name throws `ArgumentException` instead of producing a filter.
                if (!IsLdapAttributeDescription(attribute))
                {
                    throw new ArgumentException("Invalid LDAP attribute name.", nameof(attribute));
                }
                valueFilter = String.Format("({0}=*{1}*)", attribute, EscapeLdapValue(value));
                // Only literal '*' characters are removed; asterisks typed by the user were
                // already escaped to \2a and stay.
                if ("distinguishedName" == attribute)
                {
                    // Suppression de '*' car filtre 'equals' sur un objet unique
                    valueFilter = valueFilter.Replace("*", "");
                }
            }

            // Without a value filter, the class filter alone is returned, or an empty string when
            // it equals the literal compared here.
            if (String.IsNullOrEmpty(valueFilter))
            {
                if (classFilter == "(objectClass = organizationalunit)(objectClass = container)")
                {
                    finalFilter = string.Empty;
                }
                else
                {
                    finalFilter = classFilter;
                }
            }

            else
            {
                // With a value, the class and value filters are joined under AND.
                finalFilter = String.Format("(&{0}{1})", classFilter, valueFilter);
            }

            return finalFilter;
        }

        private static bool IsLdapAttributeDescription(string attribute)
        {
            return !String.IsNullOrEmpty(attribute)
                && System.Text.RegularExpressions.Regex.IsMatch(attribute, @"\A(?:[A-Za-z][A-Za-z0-9-]*|[0-9]+(?:\.[0-9]+)*)(?:;[A-Za-z0-9-]+)*\z");
        }

        /// <summary>
        /// Escapes the five characters that carry meaning in an LDAP filter value as a backslash
        /// and two hex digits. For example, "a*(b" becomes "a\2a\28b". Each character is handled
        /// once, so a backslash added here is never escaped again.
        /// </summary>
        private static string EscapeLdapValue(string value)
        {
            var escaped = new System.Text.StringBuilder();
            foreach (var ch in value)
            {
                switch (ch)
                {
                    case '\\': escaped.Append(@"\5c"); break;
                    case '*': escaped.Append(@"\2a"); break;
                    case '(': escaped.Append(@"\28"); break;
                    case ')': escaped.Append(@"\29"); break;
                    case '\0': escaped.Append(@"\00"); break;
                    default: escaped.Append(ch); break;
                }
            }
            return escaped.ToString();
        }

        /// <summary>
        /// Both lookup actions below pass the service result straight to JSON.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> GetPermissionById(int permissionId)
        {
            var permission = await _permissionsService.GetPermissionById(permissionId);
            return new JsonResult(permission);
        }

        [HttpPost]
        public async Task<JsonResult> GetMappedCategoriesForPermission(int permissionId)
        {
            var permission = await _permissionsService.GetMappedCategoriesForPermission(permissionId);
            return new JsonResult(permission);
        }

        [HttpPost]
        public async Task<JsonResult> GetMappedDisplayNamesForPermission(int permissionId)
        {
            // Flattens each mapping's second value into one string list. A null value adds "-1",
            // and otherwise its string form is split on commas with empty pieces dropped, so "3,5"
            // adds "3" and "5".
            var permission = await _permissionsService.GetMappedDisplayNamesForPermission(permissionId);

            var stringList = new List<string>();
            foreach (var item in permission)
            {
                var strlist = new[] { "-1" };
                if (item.Item2 != null)
                    strlist = item.Item2.ToString().Split(new[] { ',' }, item.Item2.Count(), StringSplitOptions.RemoveEmptyEntries);
                stringList.AddRange(strlist);
            }

            return new JsonResult(stringList);
        }


        #endregion

        /// <summary>
        /// Lists all runtime groups as f (value), v (key) and c, which is "checked" when the group
        /// with `groupId` already has that key assigned.
        /// </summary>
        [HttpGet]
        public async Task<JsonResult> GetRuntimeGroups(int groupId)
        {
            var shortUserName = HttpContext.Session.GetString("shortUsername");
            var domain = HttpContext.Session.GetString("domain");
            // Both service calls start before either is awaited, so the two requests overlap.
            var runtimeGroupsTask = _taskService.GetRuntimeGroupsPair();
            var assignedToGroupTask = _userService.GetRuntimeGroupsAssignedToGroup(groupId);
            var assignedGroups = await assignedToGroupTask;
            var assignedGroupsId = assignedGroups.Select(a => a.Key);
            var runtimeGroups = await runtimeGroupsTask;
            return new JsonResult(runtimeGroups.Select(a => new { f = a.Value, v = a.Key, c = assignedGroupsId.Contains(a.Key) ? "checked" : "" }));
        }
    }
}
