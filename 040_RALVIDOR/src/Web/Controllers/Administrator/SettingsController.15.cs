/*
 * Serves, stores and resets CSS themes for the login form, approval pages and admin panel, manages
 * execution runtimes and runtime groups, keeps two discovery flags and the engine address in
 * session, and lists, exports and manages certificates. A theme read first asks the settings
 * service for a stored style for the session "userID" and falls back to a bundled stylesheet under
 * the web root; the file actions wrap that text as text/css. Theme setters build a CustomThemeVM
 * from either a bundled default or posted CSS and pass it to the settings service, tagged with the
 * user id for "user" scope or after a clear for "tenant" scope. Folder-based methods build
 * CustomTheme/User_<id>/Tenant_<id> paths from session ids and copy site.css files into the live
 * stylesheet. Certificate actions decrypt each stored password with AES and load the bytes as
 * X509Certificate2.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Infrastructure.Models;
using RALVIDOR.Flowster.Web.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using RALVIDOR.Helpers.Cryptography;

namespace Web.Controllers.Administrator
{
    public partial class SettingsController : Controller
    {
        #region Private fields

        #endregion

        /// <summary>
        /// Set Custom theme
        /// </summary>
        /// <param name="themeType"></param>
        /// <param name="content"></param>
        /// <param name="isCustom"></param>
        /// <returns></returns>
        public async Task<bool> SetLoginformAppearanceTheme(string themeType, string content, bool isCustom = false)
        {
            // Any failure is logged and reported to the client as false, so nothing is thrown.
            // Failures include a missing default file, a missing session or a service error.
            try
            {
                // A null id when the session lacks "userID" leaves UserId null even for "user"
                // scope.
                int? userId = HttpContext.Session.GetInt32("userID");
                string currentStylePath = Path.Combine(_env.WebRootPath, "css");
                string defaultCSSPath = Path.Combine(_env.WebRootPath, "css", "LoginformAppearance.css");
                // The bundled default is read even when isCustom is true, so a missing
                // LoginformAppearance.css makes every call return false whatever the posted
                // content.
                string currentCSSContent = System.IO.File.ReadAllText(defaultCSSPath);
                string userPath = Path.Combine(currentStylePath, "user_" + userId);

                // isCustom swaps the default for the posted CSS. Without it the bundled default is
                // stored, which acts as a reset to the stock look.
                if (isCustom) currentCSSContent = content;

                CustomThemeVM theme = new CustomThemeVM
                {
                    Style = currentCSSContent,
                    Type = CustomThemeType.Loginform
                };

                // ToLower makes the scope check case-insensitive, so "User" and "USER" match. A
                // value other than "user" or "tenant" stores nothing yet still returns true. A
                // null themeType throws and is caught, giving false.
                if (themeType.ToLower() == "user")
                {
                    theme.UserId = userId;
                    await _settingsService.SetCustomTheme(theme);
                }
                else if (themeType.ToLower() == "tenant")
                {
                    // Tenant scope leaves UserId unset and clears the existing Loginform theme for
                    // this user id before saving the new one. The clear must come before the save.
                    await _settingsService.ClearCustomTheme(userId, CustomThemeType.Loginform);
                    await _settingsService.SetCustomTheme(theme);
                }

                return true;
            }
            catch (Exception e)
            {
               // Logging is awaited before false is returned.
               await e.LogFlowsterException(HttpContext);

                return false;
            }
        }

        public IActionResult ApprovalAppearance(string domain)
        {
            // The view name is given explicitly and the domain argument plays no part in the
            // result.
            return PartialView("ApprovalAppearance");
        }

        public async Task<string> GetApprovalDefaultTheme()
        {
            try
            {
                // Returns the raw text of the bundled approval.css. An empty string means the file
                // is absent or could not be read.
                var defaultTheme = Path.Combine(_env.WebRootPath, "css", "approval.css");

                if (System.IO.File.Exists(defaultTheme))
                {
                    string fileContent = System.IO.File.ReadAllText(defaultTheme);

                    return fileContent;
                }
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);
                
                return string.Empty;
            }
            // Reached only when approval.css does not exist.
            return string.Empty;
        }

        /// <summary>
        /// Get Current Approval style file in tenant
        /// </summary>
        /// <returns></returns>
        public async Task<string> GetCurrentApprovalStyleContent()
        {
            // Starting empty means an exception in either lookup yields an empty stylesheet, never
            // null.
            string cssContent = string.Empty;

            try
            {
                int? userId = HttpContext.Session.GetInt32("userID");
                // Two service calls run in order: an existence check, then the fetch, both scoped
                // by the session user id and the Approval type.
                bool hasCustomTheme = await _settingsService.HasCustomThemeStyle(userId, CustomThemeType.Approval);

                if (hasCustomTheme)
                {
                    string customStyleContent = await _settingsService.GetCustomThemeStyle(userId, CustomThemeType.Approval);

                    // A stored style that is null, empty or whitespace counts as absent and falls
                    // through to the bundled default.
                    if (!string.IsNullOrWhiteSpace(customStyleContent)) cssContent = customStyleContent;
                }

                // cssContent can only be empty here, so the bundled approval.css is loaded. If
                // that read throws, the catch leaves the result empty.
                if (string.IsNullOrWhiteSpace(cssContent))
                {
                    var defaultCSSPath = Path.Combine(_env.WebRootPath, "css", "approval.css");
                    cssContent = System.IO.File.ReadAllText(defaultCSSPath);
                }
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);
            }

            return cssContent;
        }

        /// <summary>
        /// Return to the client the Current theme File
        /// </summary>
        /// <returns></returns>
        public async Task<FileResult> GetCurrentApprovalStyle()
        {
            string cssContent = string.Empty;
            try
            {
                // GetCurrentApprovalStyleContent catches its own errors, so this handler covers
                // only failures outside it.
                cssContent = await GetCurrentApprovalStyleContent();
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);
            }
            
            // The text is encoded as UTF-8 and served as a stylesheet. An empty result becomes a
            // zero-length CSS file.
            return File(Encoding.UTF8.GetBytes(cssContent), "text/css ; charset=utf8");
        }

        /// <summary>
        /// Used to get Approval Custom Theme Section Color
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public async Task<string> GetApprovalCustomColorTheme(string color, bool isCurrentTheme = false)
        {
            try
            {
                // With isCurrentTheme the color is ignored and the current approval stylesheet is
                // returned, stored or default.
                if (isCurrentTheme)
                {
                    var customThemeContent = await GetCurrentApprovalStyleContent();
                    return customThemeContent;
                }

                // Every "[[color]]" token in approval_template.css is replaced verbatim. For
                // example "color: [[color]];" with color "#336699" becomes "color: #336699;", and
                // a null color removes the tokens.
                var colorsPath = Path.Combine(_env.WebRootPath, "css", "approval_template.css");
                var content = System.IO.File.ReadAllText(colorsPath);
                content = content.Replace("[[color]]", color);
                return content;
            }
            catch (Exception e)
            {
                // On failure the bundled approval.css is returned instead, which is itself empty
                // if that file is unavailable.
                await e.LogFlowsterException(HttpContext);

                var approvalDefaultTheme = await GetApprovalDefaultTheme();
                return approvalDefaultTheme;
            }

        }

        /// <summary>
        /// Follows the same flow as SetLoginformAppearanceTheme, but uses approval.css as the
        /// default and CustomThemeType.Approval as the stored type.
        /// </summary>
        public async Task<bool> SetApprovalTheme(string themeType, string content, bool isCustom = false)
        {
            try
            {
                int? userId = HttpContext.Session.GetInt32("userID");
                string currentStylePath = Path.Combine(_env.WebRootPath, "css");
                string defaultCSSPath = Path.Combine(_env.WebRootPath, "css", "approval.css");
                // The default file is read before isCustom is checked, so a missing approval.css
                // fails the call even for posted CSS.
                string currentCSSContent = System.IO.File.ReadAllText(defaultCSSPath);
                string userPath = Path.Combine(currentStylePath, "user_" + userId);
                if (isCustom) currentCSSContent = content;
                CustomThemeVM theme = new CustomThemeVM
                {
                    Style = currentCSSContent,
                    Type = CustomThemeType.Approval
                };
                if (themeType.ToLower() == "user")
                {
                    theme.UserId = userId;
                    await _settingsService.SetCustomTheme(theme);
                }
                else if (themeType.ToLower() == "tenant")
                {
                    // Tenant scope clears this user's Approval theme before saving one without a
                    // UserId.
                    await _settingsService.ClearCustomTheme(userId, CustomThemeType.Approval);
                    await _settingsService.SetCustomTheme(theme);
                }
                return true;
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);

                return false;
            }
        }

        public IActionResult Appearance(string domain)
        {
            // Returns the partial view named after this action.
            return PartialView();
        }

        /// <summary>
        /// Check if tenant has a custom theme stylesheet for Advanced Admin Panel Theme
        /// </summary>
        /// <returns></returns>
        public async Task<string> GetCurrentAdminStyleContent()
        {
            // Follows the same lookup as the approval version but with the Administrator type. The
            // fallback is the bundled admin skins stylesheet.
            string cssContent = string.Empty;
            try
            {
                int? userId = HttpContext.Session.GetInt32("userID");
                bool hasCustomTheme = await _settingsService.HasCustomThemeStyle(userId, CustomThemeType.Administrator);

                if (hasCustomTheme)
                {
                    string customStyleContent = await _settingsService.GetCustomThemeStyle(userId, CustomThemeType.Administrator);

                    if (!String.IsNullOrWhiteSpace(customStyleContent))
                        cssContent = customStyleContent;
                }

                if (String.IsNullOrWhiteSpace(cssContent))
                {
                    // This path is shared with GetDefaultTheme, so both return identical default
                    // text.
                    string defaultTheme = Path.Combine(_env.WebRootPath, "admin", "dist", "css", "skins", "_all-skins.css");
                    cssContent = System.IO.File.ReadAllText(defaultTheme);
                }
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);
            }
            return cssContent;
        }

        /// <summary>
        /// Return to the client the Current theme File
        /// </summary>
        /// <returns></returns>
        public async Task<FileResult> GetAdminTheme()
        {
            string cssContent = string.Empty;

            try
            {
                // The admin content method logs and swallows its own errors, so the response is at
                // worst an empty stylesheet.
                cssContent = await GetCurrentAdminStyleContent();
            }
            catch (Exception e)
            {
               await e.LogFlowsterException(HttpContext);
            }

            // Served as UTF-8 text/css so the browser can link it directly as a stylesheet.
            return File(Encoding.UTF8.GetBytes(cssContent), "text/css ; charset=utf8");
        }

        /// <summary>
        /// Get Default theme file from server folder
        /// </summary>
        /// <returns></returns>
        public string GetDefaultTheme(bool restore = false)
        {
            try
            {
                // Before reading the default, SetDefaultTheme ensures the
                // CustomTheme/User_<id>/Tenant_<id> folders exist. When restore is true it also
                // deletes that tenant folder.
                string defaultTheme = Path.Combine(_env.WebRootPath, "admin", "dist", "css", "skins", "_all-skins.css");

                SetDefaultTheme(restore);
                if (System.IO.File.Exists(defaultTheme))
                {
                    string fileContent = System.IO.File.ReadAllText(defaultTheme);

                    return fileContent;
                }

                // An empty string signals that the bundled skins file is missing.
                return "";
            }
            catch (Exception)
            {
                // Exceptions here are not logged and simply produce an empty string.
                return "";
            }
        }

        /// <summary>
        /// Get Current theme file from tenant folder
        /// </summary>
        /// <returns></returns>
        public async Task<string> GetCustomTheme()
        {
            try
            {
                // Returns the stored Administrator style for the session user, or the bundled
                // skins file when none is stored.
                var cssContent = await GetCurrentAdminStyleContent();

                return cssContent;
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);

                // The fallback passes restore false, so folders are created if needed but nothing
                // is deleted.
                return GetDefaultTheme(false);
            }
        }

        public bool RemoveReadonly(string path)
        {
            try
            {
                // File.Exists is false for a directory, so a directory path returns false and its
                // attributes are not changed.
                if (!System.IO.File.Exists(path))
                {
                    return false;
                }
                FileAttributes att = System.IO.File.GetAttributes(path);
                // Only the ReadOnly bit is cleared and other flags are kept; for example
                // ReadOnly|Archive becomes Archive. A file that is already writable returns true
                // without a write.
                if ((att & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    att &= ~FileAttributes.ReadOnly;
                    System.IO.File.SetAttributes(path, att);
                }
                return true;
            }
            catch (Exception)
            {
                // Any I/O or permission error is reported as false instead of being thrown.
                return false;
            }

        }

        /// <summary>
        /// Used to Apply Theme on HTML controls
        /// </summary>
        /// <param name="isCustom"></param>
        /// <returns></returns>
        public bool ApplyTheme(bool isCustom)
        {
            try
            {
                // The live site.css under wwwroot/css is overwritten in both branches.
                var destPath = Path.Combine(_env.WebRootPath, "css", "site.css");
                if (isCustom)
                {
                    int? userId = HttpContext.Session.GetInt32("userID");
                    string userPath = "User_" + userId;
                    var customPath = Path.Combine(_env.WebRootPath, "CustomTheme", userPath, "site.css");
                    // If the user has no saved custom site.css, nothing is copied and the live
                    // file stays as it was.
                    if (System.IO.File.Exists(customPath))
                    {
                        string content = System.IO.File.ReadAllText(customPath);
                        // The read-only flag is cleared first so WriteAllText can overwrite the
                        // file. If destPath does not exist, RemoveReadonly returns false and
                        // WriteAllText creates it.
                        RemoveReadonly(destPath);
                        System.IO.File.WriteAllText(destPath, content);
                    }
                }
                else
                {
                    var CustomThemePath = Path.Combine(_env.WebRootPath, "CustomTheme");
                    int? userId = HttpContext.Session.GetInt32("userID");
                    string userPath = "User_" + userId;
                    var customPath = Path.Combine(CustomThemePath, userPath, "site.css");
                    if (System.IO.File.Exists(customPath))
                    {

                        // The non-custom branch first deletes the user's saved custom site.css, so
                        // choosing the default discards it.
                        System.IO.File.Delete(customPath);
                    }
                    // The live file is restored from DefaultTheme/site.css, and only when that
                    // source exists.
                    var defaultPath = Path.Combine(_env.WebRootPath, "DefaultTheme", "site.css");
                    if (System.IO.File.Exists(defaultPath))
                    {
                        string content = System.IO.File.ReadAllText(defaultPath);
                        RemoveReadonly(destPath);
                        System.IO.File.WriteAllText(destPath, content);
                    }

                }
                return true;
            }
            catch (Exception e)
            {
                // Unlike the other theme methods, errors here reach the caller instead of becoming
                // false.
                throw e;
            }

        }

        /// <summary>
        /// creates custom theme folders
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        private string CreateCustomThemePaths(string content)
        {
            // Builds CustomTheme/User_<userId>/Tenant_<tenantId> under the web root, creating each
            // missing level, and returns the innermost path. For example userId 7 and tenantId 3
            // give CustomTheme/User_7/Tenant_3, while a null id leaves the bare prefix "User_" or
            // "Tenant_".
            int? tenantId = HttpContext.Session.GetInt32("TenantId");
            var CustomThemePath = Path.Combine(_env.WebRootPath, "CustomTheme");
            if (!Directory.Exists(CustomThemePath))
            {
                Directory.CreateDirectory(CustomThemePath);
            }
            int? userId = HttpContext.Session.GetInt32("userID");
            String userPath = "User_" + userId;
            var userImagePath = Path.Combine(CustomThemePath, userPath);
            if (!Directory.Exists(userImagePath))
            {
                Directory.CreateDirectory(userImagePath);
            }

            String tenantPath = "Tenant_" + tenantId;
            var tenantImagePath = Path.Combine(userImagePath, tenantPath);
            if (!Directory.Exists(tenantImagePath))
            {
                Directory.CreateDirectory(tenantImagePath);
            }

            return tenantImagePath;
        }

        /// <summary>
        /// used to get all timestamps associated to user Role
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public async Task<List<WorkflowTimestampInfoVM>> GetAssignedTimestampsFromRoleId(int roleId)
        {
            // The approval service's list is returned as is.
            var wfInfos = await _approvalService.GetTimestampsMappingsByRoleId(roleId);
            return wfInfos;
        }

        /// <summary>
        /// Create custom file
        /// </summary>
        /// <param name="themeType"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public async Task<bool> SetCustomTheme(string content, string themeType)
        {
            try
            {
                // The posted content is stored directly with no bundled default involved, always
                // as the Administrator type.
                var customTheme = new CustomThemeVM
                {
                    Style = content,
                    Type = CustomThemeType.Administrator
                };
                var result = false;
                int? userId = HttpContext.Session.GetInt32("userID");
                // The comparison is exact and case-sensitive, unlike the other setters. Any other
                // value, including null, is treated as tenant scope: the user's Administrator
                // theme is cleared and the new one is saved without a UserId.
                if (themeType == "user")
                {
                    customTheme.UserId = userId;
                }
                else
                {
                    await _settingsService.ClearCustomTheme(userId, CustomThemeType.Administrator);
                }

                // The service's own success flag is returned, so false can mean either a service
                // rejection or a caught exception.
                result = await _settingsService.SetCustomTheme(customTheme);

                return result;
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);
            }
            return false;
        }

        /// <summary>
        /// Set default theme and clear custom theme
        /// </summary>
        /// <param name="restore"></param>
        /// <returns></returns>
        public bool SetDefaultTheme(bool restore = false)
        {
            try
            {
                // Repeats the folder layout of CreateCustomThemePaths, so the tenant folder always
                // exists once the creation steps finish.
                int? tenantId = HttpContext.Session.GetInt32("TenantId");
                var CustomThemePath = Path.Combine(_env.WebRootPath, "CustomTheme");
                if (!Directory.Exists(CustomThemePath))
                {
                    Directory.CreateDirectory(CustomThemePath);
                }
                int? userId = HttpContext.Session.GetInt32("userID");
                String userPath = "User_" + userId;
                var userImagePath = Path.Combine(CustomThemePath, userPath);
                if (!Directory.Exists(userImagePath))
                {
                    Directory.CreateDirectory(userImagePath);
                }

                String tenantPath = "Tenant_" + tenantId;
                var tenantImagePath = Path.Combine(userImagePath, tenantPath);
                if (!Directory.Exists(tenantImagePath))
                {
                    Directory.CreateDirectory(tenantImagePath);
                }
                // The tenant folder was just created, so restore always finds it and deletes it
                // recursively with all its contents. Without restore the call only ensures the
                // folders exist.
                if (restore)
                {
                    if (Directory.Exists(tenantImagePath))
                    {
                        RemoveReadonly(tenantImagePath);
                        Directory.Delete(tenantImagePath, true);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                // Failures are swallowed and reported as false; GetDefaultTheme does not inspect
                // this result.
                return false;
            }

        }

        /// <summary>
        /// Used to get Theme Section Color
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public string GetStyles(string color)
        {
            // Both paths are normalized with GetFullPath so ".." segments are resolved before the
            // check. For example "blue" maps to skins/skin-blue.css.
            var skinsPath = Path.GetFullPath(Path.Combine(_env.WebRootPath, "admin", "dist", "css", "skins"));
            var colorsPath = Path.GetFullPath(Path.Combine(skinsPath, "skin-" + color + ".css"));
            // The resolved file must sit directly in the skins folder, ignoring case. For example
            // "a/../../x" resolves to css/x.css and is rejected. Trimming trailing separators
            // keeps a root path ending in a slash from failing the comparison.
            if (!string.Equals(Path.GetDirectoryName(colorsPath), skinsPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid color name.", nameof(color));
            }
            // A valid name whose file does not exist throws from ReadAllText to the caller.
            string content = System.IO.File.ReadAllText(colorsPath);
            return content;
        }

        /// <summary>
        /// Used to get Custom Theme Section Color
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public string GetCustomColorTheme(string color)
        {
            // Works like the approval template: every "[[color]]" in skin-custom-color.css is
            // replaced verbatim. Nothing is caught here, so a missing template throws.
            var colorsPath = Path.Combine(_env.WebRootPath, "admin", "dist", "css", "skins", "skin-custom-color.css");
            var content = System.IO.File.ReadAllText(colorsPath);
            content = content.Replace("[[color]]", color);
            return content;
        }

        /// <summary>
        /// Used to load Execution Agents/Groups
        /// </summary>
        /// <param name="domain"></param>
        /// <returns></returns>
        public IActionResult ExecutionAgentsGroups(string domain)
        {
            return PartialView("ExecutionAgentsGroups");
        }

        /// <summary>
        /// used to get all groups
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public async Task<JsonResult> GetAllRuntimeGroups()
        {
            // The task service's groups are serialized to JSON unchanged.
            var allGroups = await _taskService.GetRuntimeGroups();
            return new JsonResult(allGroups);
        }

        /// <summary>
        /// used to get all agents from a group id
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        [HttpGet]
        public async Task<JsonResult> GetAgentsByGroupId(int groupId)
        {
            // All runtimes are fetched and then filtered in memory by IdRuntimeGroup. An unknown
            // groupId yields an empty array rather than an error.
            var allGroups = await _taskService.GetRuntimes();
            allGroups = allGroups.Where(a => a.IdRuntimeGroup == groupId).ToList();
            return new JsonResult(allGroups);
        }


        /// <summary>
        /// used to add a new runtime (agent)
        /// </summary>
        /// <param name="runtime"></param>
        /// <returns></returns>
        [HttpPost]
        public async Task<JsonResult> AddRuntime(RuntimeBindingDto runtime)
        {

            // Force to TrustedAgent becouse it is the only one available 
            runtime.IdRuntimeType = 1;

            // The service result is returned as JSON with no success check.
            var addRuntimeResult = await _taskService.AddRuntime(runtime);
            return new JsonResult(addRuntimeResult);
        }

        /// <summary>
        /// Add new runtimegroup
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        [HttpPost]
        public async Task<JsonResult> AddRuntimeGroup(RuntimeGroupDto group)
        {
            // The service result is returned to the client as JSON.
            var addRuntimeResult = await _taskService.AddRuntimeGroup(group);
            return new JsonResult(addRuntimeResult);
        }

        /// <summary>
        /// Edit runtime group
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        [HttpPost]
        public async Task<JsonResult> EditRuntimeGroup(RuntimeGroupDto group)
        {
            // The edit result is serialized as is.
            var addRuntimeResult = await _taskService.EditRuntimeGroup(group);
            return new JsonResult(addRuntimeResult);
        }

        /// <summary>
        /// Without a verb attribute, MVC routes any HTTP method to this action. The service decides
        /// whether the group name is already taken.
        /// </summary>
        public async Task<JsonResult> CheckRuntimeGroupNameExists(RuntimeGroupDto group)
        {
            var result = await _taskService.CheckRuntimeGroupNameExists(group);

            return new JsonResult(result);
        }

        /// <summary>
        /// Edit runtime
        /// </summary>
        /// <param name="runtime"></param>
        /// <returns></returns>
        [HttpPost]
        public async Task<JsonResult> EditRuntime(RuntimeBindingDto runtime)
        {
            // The edit result is returned unchanged as JSON.
            var addRuntimeResult = await _taskService.EditRuntime(runtime);
            return new JsonResult(addRuntimeResult);
        }

        /// <summary>
        /// Remove a runtime (agent) by runtimeId
        /// </summary>
        /// <param name="runtimeId"></param>
        /// <returns></returns>
        public async Task<JsonResult> RemoveRuntime(int runtimeId)
        {
            // Like the other remove action, this has no verb attribute, so a GET also reaches it.
            var result = await _taskService.RemoveRuntime(runtimeId);
            return new JsonResult(result);
        }

        /// <summary>
        /// Remove a runtime group by groupId
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public async Task<JsonResult> RemoveRuntimeGroup(int groupId)
        {
            // The service's result for the group removal is returned unchanged.
            var result = await _taskService.RemoveRuntimeGroup(groupId);
            return new JsonResult(result);
        }

        /// <summary>
        /// Check AutoDiscover change
        /// </summary>
        /// <param name="autoDiscover"></param>
        /// <returns></returns>
        [HttpPost]
        public async Task<JsonResult> AutoDiscoverChanged(bool autoDiscover)
        {
            // The flag is kept in the session through the session service, and the response is
            // always true.
            _sessionService.SetValueForKey<bool>("AutoDiscover", autoDiscover);

            return new JsonResult(true);
        }

        /// <summary>
        /// Check MatchGuid change
        /// </summary>
        /// <param name="matchGuid"></param>
        /// <returns></returns>
        [HttpPost]
        public async Task<JsonResult> MatchGuidChanged(bool matchGuid)
        {
            // Stored the same way as AutoDiscover, under the "MatchGuid" session key.
            _sessionService.SetValueForKey<bool>("MatchGuid", matchGuid);

            return new JsonResult(true);
        }
        
        /// <summary>
        /// Get current engine address
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public async Task<string> GetCurrentEngineAddress()
        {
            // Returns the session AppSettings address as is, even when it is null.
            // GetRestApiAddress adds a configuration fallback.
            AppSettings appSettings = _sessionService.GetValueForKey<AppSettings>("AppSettings") as AppSettings;

            return appSettings.RestApiAddress;
        }

        [HttpGet]
        public async Task<string> GetRestApiAddress()
        {
            AppSettings appSettings = _sessionService.GetValueForKey<AppSettings>("AppSettings") as AppSettings;

            // Only null triggers the fallback, so an empty string from the session is returned
            // unchanged.
            if (appSettings.RestApiAddress != null)
                return appSettings.RestApiAddress;
            
            // The configuration value RestApiOptions:BaseAddress is used when the session holds no
            // address.
            var address = _configuration.GetValue<string>("RestApiOptions:BaseAddress");
            return address;
        }

        /// <summary>
        /// Save a new self signed certificate
        /// </summary>
        /// <param name="form">Form data containing: certificate name, certificate password, certificate days</param>
        /// <returns></returns>
        [HttpPost]
        public async Task<int> SaveSelfSignedCert(IFormCollection form)
        {
            // Each field's first value is used. A missing field yields empty StringValues, and
            // indexing [0] then throws.
            string certName = form["certificate-name"][0];
            string certPassword = form["certificate-password"][0];
            string certDays = form["certificate-days"][0];

            // int.Parse throws on a non-numeric day count. The name, password and day count go to
            // the certificate service as one tuple, and its returned id is passed back.
            int certId = await _certService.SaveCertificate(new Tuple<string, string, int>(certName, certPassword, int.Parse(certDays)));

            return certId;
        }

        /// <summary>
        /// Method used to retrieve all the certificate store certdata. Results need to be custom serialized again inside each function
        /// in order to match Kendo UI DataSource model
        /// </summary>
        /// <param name="options"></param>
        /// <returns></returns>
        [HttpPost]
        public async Task<ActionResult> GetAllCertData(ReportingLogsOptionsVM options)
        {
            // Every stored certificate is fetched; the options argument does not filter the list.
            var certData = await _certService.GetCertificatesList();

            #region Alternative decryonm result
            var result = new List<X509Certificate2>();
            foreach (var data in certData)
            {
                // Each record's stored password is decrypted with AES, using a key string taken
                // from Globals, before the certificate can be opened.
                string certPasswordDecrypted = Decrypt.WithAES(data.CertPassword, Globals.GetString(Globals.lsb));
                // Certificates are loaded with the Exportable flag so their keys can be exported
                // later.
                var cert = new X509Certificate2(data.CertContent, certPasswordDecrypted, X509KeyStorageFlags.Exportable);
                result.Add(cert);
            }
            #endregion

            // The response is wrapped as length, total and data, with both counts equal to the
            // number of certificates loaded.
            return new OkObjectResult(new { length = result.Count, total = result.Count, data = result  });
        }

        /// <summary>
        /// Method used to import a new certificate from local file system to the local windows store. Once the local certificate is
        /// sucessfully imported in the local Windows Certificate Store, the corresponding tenant certificate store will be enriched as well.
        /// </summary>
        /// <param name="thumbprint"></param>
        /// <returns></returns>
        [HttpPost]
        public async Task<bool> ImportCertificateToStore(string thumbprint)
        {
            // The certificate service does the import, and its success flag is returned.
            var res = await _certService.ImportCertificateToStore(thumbprint);

            return res;
        }
            
        /// <summary>
        /// Method used to generate RSA keys and save them to the tenant RestApi instance
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public async Task<bool> GenerateKeys()
        {
            // RSA key generation and saving are delegated to the settings service, and its result
            // is returned.
            bool res = await _settingsService.ChangeRSAKeys();

            return res;
        }

        /// <summary>
        /// Method used to delete a certificate from the local Windows Certificate Store, and also remove it from the tenant instance
        /// </summary>
        /// <param name="thumbprint"></param>
        /// <returns></returns>
        [HttpPost]
        public async Task<bool> DeleteCertificate(string thumbprint)
        {
            // The certificate service handles the removal, and its success flag is returned.
            var res = await _certService.DeleteCertificate(thumbprint);

            return res;
        }

        /// <summary>
        /// Method used to extract the certificate and download it to the client
        /// </summary>
        /// <param name="thumbprint"></param>
        /// <returns></returns>
        [HttpGet]
        public async Task<IActionResult> ExportCertificate(string thumbprint)
        {
            // Every stored certificate is decrypted and loaded only so its thumbprint can be
            // compared with the requested one.
            var certData = await _certService.GetCertificatesList();

            var result = new List<Tuple<X509Certificate2, RALVIDOR.Flowster.DAL.DtoLibrary.Database.CertificateStore>>();
            foreach (var data in certData)
            {
                string certPasswordDecrypted = Decrypt.WithAES(data.CertPassword, Globals.GetString(Globals.lsb));
                var cert = new X509Certificate2(data.CertContent, certPasswordDecrypted, X509KeyStorageFlags.Exportable);
                // Each loaded certificate is paired with its stored record, so the original bytes
                // and name stay available for the download.
                result.Add(new Tuple<X509Certificate2, RALVIDOR.Flowster.DAL.DtoLibrary.Database.CertificateStore>(cert, data));
            }

            // The match is exact and case-sensitive. X509Certificate2.Thumbprint is uppercase hex,
            // so a lowercase thumbprint finds nothing.
            var selectedCert = result.FirstOrDefault(x => x.Item1.Thumbprint == thumbprint);

            if (selectedCert != null)
            {
                // The stored bytes are sent unchanged with the PKCS#12 media type. A blank stored
                // password names the download <CertName>.cer, and otherwise it is named
                // <CertName>.pfx.
                if(string.IsNullOrWhiteSpace(selectedCert.Item2.CertPassword))
                    return File(selectedCert.Item2.CertContent, "application/x-pkcs12", selectedCert.Item2.CertName + ".cer");
                    else return File(selectedCert.Item2.CertContent, "application/x-pkcs12", selectedCert.Item2.CertName + ".pfx");
            }
            // An unknown thumbprint returns 400 Bad Request.
            return BadRequest();
        }
    }
}
