/*
 * Imports script folders, single scripts or single script versions from an uploaded file into the
 * script service, and serves and stores CSS themes for the portal and the login form.
 * ImportScriptsAll reads the upload as UTF-8 JSON. For folders and scripts it falls back to
 * reading a ZIP whose first entry holds a legacy-format object, which AddSubFolders and inline
 * projections map to the current DTOs. Saving goes top-down: a folder is added first, its returned
 * id is written into each script, each new script id into its versions, and ImportSubfolders
 * repeats this for nested folders. The theme methods read default and template CSS files under the
 * web root's css folder and stored custom themes from the settings service, and the
 * Current...Content methods are shared by the file-returning endpoints and the color-theme
 * methods.
 */
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Administration.DataContracts;
using RALVIDOR.Flowster.Web.Infrastructure.Enums;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Extensions;

namespace Web.Controllers.Administrator
{
    public partial class SettingsController : Controller
    {

        /// <summary>
        /// Returns true only when every add call for the chosen item type returned a positive id.
        /// Any exception is logged and turns into false, including the one thrown when id is null
        /// for a Script or Version import. For Folder imports id is the parent folder (null means
        /// top level), for Script imports it is the target folder, and for Version imports it is
        /// the target script.
        /// </summary>
        public async Task<JsonResult> ImportScriptsAll(IFormFile file, int? id, ImportItemType importItemType)
        {
            try
            {
                //Get Group by Group Type for User
                bool isSuperAdminOrMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
                // Stays null for super admins or master users, and also for a user with no group
                // of AdminGroup type. A null value later gives every imported folder and version
                // empty group lists instead of the user's admin group.
                GroupContainerDto adminGroupForUser = null;
                if (!isSuperAdminOrMaster)
                {
                    var shortUserName = HttpContext.Session.GetString("shortUsername");
                    string domain = HttpContext.Session.GetString("domain");
                    var userGroups = await _userService.GetGroupsForUser(shortUserName, true, domain);
                    // Only the first group of AdminGroup type is used, so a user in several admin
                    // groups has all imports assigned to just that one.
                    adminGroupForUser = userGroups.FirstOrDefault(x => x.GroupType == RALVIDOR.Flowster.RestApi.Infrastructure.Enums.GroupTypeEnum.AdminGroup);
                }

                //Convert file to text
                using (var output = new MemoryStream())
                {
                    await file.CopyToAsync(output);
                    // The whole upload is decoded once here. The Folder and Script cases try this
                    // text as JSON first, while the Version case uses it with no fallback.
                    string utf8Value = Encoding.UTF8.GetString(output.GetBuffer());
                    switch (importItemType)
                    {
                        case ImportItemType.Folder:
                            List<CScriptFolderDto> scriptFoldersToImport = new List<CScriptFolderDto>();
                            try
                            {
                                // A JSON upload is an array of folders in the current format, each
                                // carrying its own Scripts, ScriptVersions and SubFolders. Any
                                // deserialization failure, including non-JSON bytes such as a ZIP,
                                // lands in the catch.
                                scriptFoldersToImport = JsonConvert.DeserializeObject<List<CScriptFolderDto>>(utf8Value);
                            }
                            catch
                            {
                                // The same buffer is reread as a ZIP archive and only its first
                                // entry is used. An archive with no entries leaves the folder list
                                // empty, so the save loop below does nothing and true is returned.
                                using (var archive = new ZipArchive(output))
                                {
                                    ZipArchiveEntry innerFile = archive.Entries.FirstOrDefault();
                                    if (innerFile != null)
                                    {
                                        // The entry is copied into its own MemoryStream so its
                                        // full content can be decoded as one string.
                                        using (Stream innerFileStream = innerFile.Open())
                                        using (var memo = new MemoryStream())
                                        {
                                            await innerFileStream.CopyToAsync(memo);
                                            // The legacy entry is decoded with Encoding.Default
                                            // rather than UTF-8. Every occurrence of the text
                                            // ExtensionData is renamed before the JSON is
                                            // deserialized into the legacy CScriptFolder type.
                                            string utf8Valuee = Encoding.Default.GetString(memo.GetBuffer());
                                            CScriptFolder oldFolder =
                                                JsonConvert.DeserializeObject<CScriptFolder>(utf8Valuee.Replace("ExtensionData", "CScriptFolder"));

                                            // A legacy folder whose Scripts collection has any
                                            // entry is rejected with false before anything is
                                            // saved.
                                            if (oldFolder.Scripts.Any())
                                            { return new JsonResult(false); }

                                            // In the legacy model the folder's ScriptVersions list
                                            // holds the scripts, and each script's Scripts list
                                            // holds its versions, so the projection maps them into
                                            // Scripts and ScriptVersions. Version values are
                                            // decrypted with AES using the key string from
                                            // Globals. The copied ids and groups are overwritten
                                            // again in the save loop.
                                            CScriptFolderDto newFolder = new CScriptFolderDto
                                            {
                                                Name = oldFolder.Name,
                                                Description = oldFolder.Description,
                                                ParentId = oldFolder.ParentID,
                                                AssignedAdminGroups = oldFolder.AssignedAdminGroups,
                                                Scripts = oldFolder.ScriptVersions.Select(s => new CScriptDto
                                                {
                                                    Description = s.Description,
                                                    FolderId = s.FolderID,
                                                    Name = s.Name,
                                                    ScriptVersions = s.Scripts.Select(x => new CScriptVersionDto
                                                    {
                                                        Description = x.Description,
                                                        Timestamp = x.Timestamp,
                                                        Name = x.Name,
                                                        VersionName = x.VersionName,
                                                        Type = x.Type,
                                                        Value = Decrypt.WithAES(x.Value, Globals.GetString(Globals.lsb)),
                                                        IsActive = x.IsActive,
                                                        ScriptId = x.VersionID,
                                                        AssignedGroupAdmins = x.AssignedGroupAdmins,
                                                        FolderId = x.FolderID
                                                    }).ToList()
                                                }).ToList(),
                                                SubFolders = AddSubFolders(oldFolder.SubFolders)
                                            };
                                            // A ZIP upload therefore yields at most one top-level
                                            // folder, unlike the JSON array.
                                            scriptFoldersToImport.Add(newFolder);
                                        }
                                    }
                                }
                            }
                            {
                                // Failures do not stop the import: res only records them, so
                                // earlier saves stay in place. For example, with a folder holding
                                // two scripts where the second AddScript returns 0, the first
                                // script and its versions are stored, the subfolders are still
                                // imported, and the result is false.
                                bool res = true;
                                foreach (CScriptFolderDto item in scriptFoldersToImport)
                                {
                                    // Group assignment is replaced, not merged. Whatever groups
                                    // the file listed are discarded in favour of the user's admin
                                    // group, or both the id list and the object list are emptied.
                                    if (adminGroupForUser != null)
                                    {
                                        item.AssignedAdminGroups = new List<int>();
                                        item.AssignedAdminGroups.Add(adminGroupForUser.Id);
                                    }
                                    else
                                    {
                                        item.AssignedAdminGroups = new List<int>();
                                        item.AssignedAdminGroupsObj = new List<GroupContainerDto>();
                                    }
                                    // A null id gives an empty ParentId, which is what the service
                                    // receives for a top-level folder.
                                    item.ParentId = id.HasValue ? id.Value.ToString() : "";
                                    int newFolderId = await _scriptsService.AddScriptFolder(item);
                                    // A non-positive id means the folder was not created. Its
                                    // scripts and subfolders are then skipped entirely.
                                    if (newFolderId > 0)
                                    {
                                        foreach (CScriptDto script in item.Scripts)
                                        {
                                            // Each script is pointed at the newly created folder
                                            // before saving, so folder ids from the file are never
                                            // reused.
                                            script.FolderId = newFolderId;
                                            int newScriptId = await _scriptsService.AddScript(script);
                                            if (newScriptId > 0)
                                            {
                                                foreach (CScriptVersionDto version in script.ScriptVersions)
                                                {
                                                    if (adminGroupForUser != null)
                                                    {
                                                        version.AssignedGroupAdmins = new List<int>();
                                                        version.AssignedGroupAdmins.Add(adminGroupForUser.Id);
                                                    }
                                                    else
                                                    {
                                                        version.AssignedGroupAdmins = new List<int>();
                                                        version.AssignedAdminGroupsObj = new List<GroupContainerDto>();
                                                    }
                                                    //Add custom property to have correct rules
                                                    version.ScriptId = newScriptId;
                                                    // ScriptId and FolderId are overwritten with the new
                                                    // ids, even when the legacy mapping filled ScriptId
                                                    // from VersionID.
                                                    version.FolderId = newFolderId;

                                                    int scriptVersionId = await _scriptsService.AddScriptVersion(version);
                                                    if (!(scriptVersionId > 0))
                                                    { res = false; }
                                                }
                                            }
                                            else
                                            { res = false; }
                                        }
                                        // Nested folders go through the same save rules, with the
                                        // new folder as their parent.
                                        var results = await ImportSubfolders(newFolderId, item.SubFolders, adminGroupForUser);
                                        if (!results)
                                        {
                                            res = false;
                                        }
                                    }
                                    else
                                    { res = false; }
                                }
                                // All top-level folders are processed before the combined result
                                // is returned.
                                return new JsonResult(res);
                            }
                        case ImportItemType.Script:
                            CScriptDto scriptToImport = null;
                            try
                            {
                                scriptToImport = JsonConvert.DeserializeObject<CScriptDto>(utf8Value);
                                // The exported script Id is reset to 0 before AddScript. The
                                // legacy ZIP path builds a new DTO whose Id keeps its default.
                                scriptToImport.Id = 0;
                            }
                            catch
                            {
                                using (var archive = new ZipArchive(output))
                                {
                                    ZipArchiveEntry innerFile = archive.Entries.FirstOrDefault();
                                    // If the archive has no entries, scriptToImport stays null and
                                    // the first access below throws, which the outer catch reports
                                    // as false.
                                    if (innerFile != null)
                                    {
                                        using (Stream innerFileStream = innerFile.Open())
                                        using (var memo = new MemoryStream())
                                        {
                                            await innerFileStream.CopyToAsync(memo);
                                            // As with folders, the legacy entry is read with
                                            // Encoding.Default and ExtensionData is renamed, here
                                            // to CScriptVersion, before deserializing. The legacy
                                            // object's Scripts list becomes the DTO's
                                            // ScriptVersions.
                                            string utf8Valuee = Encoding.Default.GetString(memo.GetBuffer());
                                            CScriptVersion oldScript =
                                                JsonConvert.DeserializeObject<CScriptVersion>(utf8Valuee.Replace("ExtensionData", "CScriptVersion"));
                                            oldScript.ID = 0;
                                            scriptToImport = new CScriptDto()
                                            {
                                                Description = oldScript.Description,
                                                FolderId = oldScript.FolderID,
                                                Name = oldScript.Name,
                                                ScriptVersions = oldScript.Scripts.Select(x => new CScriptVersionDto
                                                {
                                                    Description = x.Description,
                                                    Timestamp = x.Timestamp,
                                                    Name = x.Name,
                                                    VersionName = x.VersionName,
                                                    Type = x.Type,
                                                    Value = Decrypt.WithAES(x.Value, Globals.GetString(Globals.lsb)),
                                                    IsActive = x.IsActive,
                                                    ScriptId = x.VersionID,
                                                    AssignedGroupAdmins = x.AssignedGroupAdmins,
                                                    FolderId = x.FolderID
                                                }).ToList(),
                                            };
                                        }
                                    }
                                }
                            }
                            {
                                // Results are collected per version. An AddScript failure adds a
                                // single false, and then no versions are saved.
                                List<bool> res = new List<bool>();
                                // The target folder comes from id and overrides any FolderId in
                                // the file. A null id throws here, and the import returns false.
                                scriptToImport.FolderId = id.Value;
                                int newScriptId = await _scriptsService.AddScript(scriptToImport);
                                if (newScriptId > 0)
                                {
                                    foreach (CScriptVersionDto version in scriptToImport.ScriptVersions)
                                    {
                                        if (adminGroupForUser != null)
                                        {
                                            version.AssignedGroupAdmins = new List<int>();
                                            version.AssignedGroupAdmins.Add(adminGroupForUser.Id);
                                        }
                                        else
                                        {
                                            version.AssignedGroupAdmins = new List<int>();
                                            version.AssignedAdminGroupsObj = new List<GroupContainerDto>();
                                        }
                                        //Add custom property to have correct rules
                                        version.ScriptId = newScriptId;
                                        // Versions are tied to the request's folder id, matching
                                        // the folder set on the script above.
                                        version.FolderId = id.Value;

                                        int scriptVersionId = await _scriptsService.AddScriptVersion(version);
                                        if (scriptVersionId > 0)
                                        { res.Add(true); }
                                        else
                                        { res.Add(false); }
                                    }
                                }
                                else
                                { res.Add(false); }
                                // All returns true on an empty list, so a script that saves
                                // successfully but has no versions reports true.
                                return new JsonResult(res.All(x => x == true));
                            }
                        case ImportItemType.Version:
                            // Version imports accept only plain JSON for a single
                            // CScriptVersionDto. There is no ZIP fallback here.
                            CScriptVersionDto scriptVersion = JsonConvert.DeserializeObject<CScriptVersionDto>(utf8Value);
                            if (adminGroupForUser != null)
                            {
                                scriptVersion.AssignedGroupAdmins = new List<int>();
                                scriptVersion.AssignedGroupAdmins.Add(adminGroupForUser.Id);
                            }
                            else
                            {
                                scriptVersion.AssignedGroupAdmins = new List<int>();
                                scriptVersion.AssignedAdminGroupsObj = new List<GroupContainerDto>();
                            }
                            scriptVersion.ScriptId = id.Value; //Version don't have folder id 
                            // The target script is loaded only to copy its FolderId onto the
                            // version before saving.
                            var scr = await _scriptsService.GetScript(id.Value);
                            scriptVersion.FolderId = scr.FolderId;
                            var result = await _scriptsService.AddScriptVersion(scriptVersion);
                            return new JsonResult(result > 0);
                        default:
                            // Any other import type saves nothing and reports false.
                            return new JsonResult(false);
                    }

                }
            }
            catch (Exception ex)
            {
                // Exceptions from JSON, ZIP, decryption and service calls in every case end here.
                // Items already saved before the failure are not removed.
                await ex.LogFlowsterException(HttpContext);
                return new JsonResult(false);
            }
        }

        /// <summary>
        /// Saves each folder in subFolders under parentFolderId with the same group, script and
        /// version rules as the top-level loop in ImportScriptsAll, then recurses into each saved
        /// folder's own SubFolders. It returns false if any folder, script or version add anywhere
        /// below returned a non-positive id, but keeps going after failures. subFolders must not be
        /// null: leaf folders need an empty list, because a null list makes foreach throw and the
        /// caller's catch return false.
        /// </summary>
        private async Task<bool> ImportSubfolders(int parentFolderId, List<CScriptFolderDto> subFolders, GroupContainerDto adminGroupForUser)
        {
            bool res = true;
            foreach (CScriptFolderDto item in subFolders)
            {
                if (adminGroupForUser != null)
                {
                    item.AssignedAdminGroups = new List<int>();
                    item.AssignedAdminGroups.Add(adminGroupForUser.Id);
                }
                else
                {
                    item.AssignedAdminGroups = new List<int>();
                    item.AssignedAdminGroupsObj = new List<GroupContainerDto>();
                }
                // Here the parent is always a real folder id, so for example 42 is stored as "42".
                item.ParentId = parentFolderId.ToString();
                int newFolderId = await _scriptsService.AddScriptFolder(item);
                if (newFolderId > 0)
                {
                    foreach (CScriptDto script in item.Scripts)
                    {
                        script.FolderId = newFolderId;
                        int newScriptId = await _scriptsService.AddScript(script);
                        if (newScriptId > 0)
                        {
                            foreach (CScriptVersionDto version in script.ScriptVersions)
                            {
                                if (adminGroupForUser != null)
                                {
                                    version.AssignedGroupAdmins = new List<int>();
                                    version.AssignedGroupAdmins.Add(adminGroupForUser.Id);
                                }
                                else
                                {
                                    version.AssignedGroupAdmins = new List<int>();
                                    version.AssignedAdminGroupsObj = new List<GroupContainerDto>();
                                }
                                //Add custom property to have correct rules
                                version.ScriptId = newScriptId;
                                version.FolderId = newFolderId;

                                int scriptVersionId = await _scriptsService.AddScriptVersion(version);
                                if (!(scriptVersionId > 0))
                                { res = false; }
                            }
                        }
                        else
                        { res = false; }
                    }
                    // Recursion depth equals the nesting depth of the imported tree. Children of a
                    // folder that failed to save are never visited, because this call sits inside
                    // the success branch.
                    var results = await ImportSubfolders(newFolderId, item.SubFolders, adminGroupForUser);
                    if (!results)
                    {
                        res = false;
                    }
                }
                else
                { res = false; }
            }
            return res;
        }

        /// <summary>
        /// Recursively maps a legacy folder list to DTOs the same way as the inline top-level
        /// projection, swapping ScriptVersions and Scripts and decrypting each version value. Every
        /// legacy folder must carry a non-null SubFolders list, since Select on null throws; an
        /// empty list ends the recursion.
        /// </summary>
        private List<CScriptFolderDto> AddSubFolders(List<CScriptFolder> subFolders)
        {
            // ToList at each level runs the whole tree, decryption included, at once. It is called
            // before any save, so a value that fails to decrypt aborts the import before any
            // folder is stored.
            return subFolders.Select(oldFolder => new CScriptFolderDto
            {
                Name = oldFolder.Name,
                Description = oldFolder.Description,
                ParentId = oldFolder.ParentID,
                AssignedAdminGroups = oldFolder.AssignedAdminGroups,
                Scripts = oldFolder.ScriptVersions.Select(s => new CScriptDto
                {
                    Description = s.Description,
                    FolderId = s.FolderID,
                    Name = s.Name,
                    ScriptVersions = s.Scripts.Select(x => new CScriptVersionDto
                    {
                        Description = x.Description,
                        Timestamp = x.Timestamp,
                        Name = x.Name,
                        VersionName = x.VersionName,
                        Type = x.Type,
                        Value = Decrypt.WithAES(x.Value, Globals.GetString(Globals.lsb)),
                        IsActive = x.IsActive,
                        ScriptId = x.VersionID,
                        AssignedGroupAdmins = x.AssignedGroupAdmins,
                        FolderId = x.FolderID
                    }).ToList()
                }).ToList(),
                SubFolders = AddSubFolders(oldFolder.SubFolders)
            }).ToList();
        }
        /// <summary>
        /// Reports whether input consists only of letters, digits, underscores, spaces and the
        /// punctuation -^&amp;'@{}[],$=!#().%+~, with at least one character. For example "Report
        /// (v2).txt" matches, while "a/b" and "" do not. A null input makes Regex.Match throw,
        /// which is logged and answered with false.
        /// </summary>
        public async Task<JsonResult> CheckRegex(string input)
        {
            try
            {
                var pattern = @"^[-\w^&'@{}[\],$=!#().%+~ ]+$";
                Match m = Regex.Match(input, pattern, RegexOptions.IgnoreCase);

                return new JsonResult(m.Success);
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(HttpContext);
            }

            return new JsonResult(false);
        }
        public IActionResult PortalAppearance(string domain)
        {
            return PartialView("PortalAppearance");
        }
        /// <summary>
        /// Returns the raw text of css/site.css under the web root, or an empty string if the file
        /// is missing or cannot be read, with read errors logged. GetPortalCustomColorTheme uses it
        /// as its fallback.
        /// </summary>
        public async Task<string> GetPortalDefaultTheme()
        {
            try
            {
                string defaultTheme = Path.Combine(_env.WebRootPath, "css", "site.css");

                if (System.IO.File.Exists(defaultTheme))
                {
                    var fileContent = System.IO.File.ReadAllText(defaultTheme);
                    return fileContent;
                }
            }
            catch (Exception exception)
            {
                await exception.LogFlowsterException(HttpContext);
                return string.Empty;
            }
            return string.Empty;
        }
        /// <summary>
        /// Resolves the portal CSS for the session user. It uses a stored custom portal theme when
        /// the settings service reports one and it is not blank, and otherwise css/site.css. Errors
        /// are logged and whatever was resolved so far is returned, which is an empty string if the
        /// default file read failed.
        /// </summary>
        public async Task<string> GetCurrentPortalStyleContent()
        {
            string cssContent = string.Empty;
            try
            {
                // GetInt32 returns null when the session holds no userID, and that null is passed
                // to the settings service as is.
                var userId = HttpContext.Session.GetInt32("userID");
                var hasCustomTheme = await _settingsService.HasCustomThemeStyle(userId, CustomThemeType.Portal);

                if (hasCustomTheme)
                {
                    var customStyleContent = await _settingsService.GetCustomThemeStyle(userId, CustomThemeType.Portal);

                    if (!string.IsNullOrWhiteSpace(customStyleContent))
                    {
                        cssContent = customStyleContent;
                    }
                }

                // A custom theme that exists but is empty or whitespace-only also falls through to
                // the default file.
                if (string.IsNullOrWhiteSpace(cssContent))
                {
                    string defaultCSSPath = Path.Combine(_env.WebRootPath, "css", "site.css");
                    cssContent = System.IO.File.ReadAllText(defaultCSSPath);
                }
            }
            catch (Exception exception)
            {
                await exception.LogFlowsterException(HttpContext);
            }

            return cssContent;
        }
        /// <summary>
        /// Serves the resolved portal CSS as a UTF-8 text/css file. The inner method already
        /// catches its own errors, so failures show up as an empty stylesheet rather than an error
        /// response.
        /// </summary>
        public async Task<FileResult> GetCurrentPortalStyle()
        {
            string cssContent = string.Empty;
            try
            {
                cssContent = await GetCurrentPortalStyleContent();
            }
            catch (Exception exception)
            {
                await exception.LogFlowsterException(HttpContext);
            }
            return File(Encoding.UTF8.GetBytes(cssContent), "text/css ; charset=utf8");
        }

        /// <summary>
        /// Builds a preview stylesheet. With isCurrentTheme it returns the user's current portal
        /// CSS and ignores color. Otherwise it fills site_template.css by replacing every [[color]]
        /// with color, so "#1a73e8" turns "background:[[color]]" into "background:#1a73e8", and a
        /// null color removes the placeholders. If the template cannot be read, the error is logged
        /// and site.css is returned instead.
        /// </summary>
        public async Task<string> GetPortalCustomColorTheme(string color, bool isCurrentTheme = false)
        {
            try
            {
                if (isCurrentTheme)
                {
                    var customThemeContent = await GetCurrentPortalStyleContent();
                    return customThemeContent;
                }

                string colorsPath = Path.Combine(_env.WebRootPath, "css", "site_template.css");
                string content = System.IO.File.ReadAllText(colorsPath);
                content = content.Replace("[[color]]", color);
                return content;
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);

                string portalDefaultTheme = await GetPortalDefaultTheme();
                return portalDefaultTheme;
            }
        }

        /// <summary>
        /// Stores a portal theme built from css/site.css, or from content when isCustom is true.
        /// The lower-cased themeType "user" stores it with the session user's id. "tenant" first
        /// clears the session user's custom portal theme and then stores the theme without a user
        /// id. Any other value stores nothing but still returns true, and false is returned only
        /// when an exception occurs.
        /// </summary>
        public async Task<bool> SetPortalTheme(string themeType, string content, bool isCustom = false)
        {
            try
            {
                var userId = HttpContext.Session.GetInt32("userID");
                var currentStylePath = Path.Combine(_env.WebRootPath, "css");
                string defaultCSSPath = Path.Combine(_env.WebRootPath, "css", "site.css");
                // The default stylesheet is read even when isCustom replaces it, so a missing
                // site.css makes the method return false for custom themes too.
                var currentCSSContent = System.IO.File.ReadAllText(defaultCSSPath);
                var userPath = Path.Combine(currentStylePath, "user_" + userId);

                if (isCustom)
                {
                    currentCSSContent = content;
                }

                var theme = new CustomThemeVM
                {
                    Style = currentCSSContent,
                    Type = CustomThemeType.Portal,
                };

                // A null themeType throws here, and the method returns false.
                if (themeType.ToLower() == "user")
                {
                    // Only the user branch sets UserId; the tenant branch leaves it unset.
                    theme.UserId = userId;

                    await _settingsService.SetCustomTheme(theme);
                }
                else if (themeType.ToLower() == "tenant")
                {
                    await _settingsService.ClearCustomTheme(userId, CustomThemeType.Portal);
                    await _settingsService.SetCustomTheme(theme);
                }

                return true;
            }
            catch (Exception exception)
            {
                await exception.LogFlowsterException(HttpContext);
                return false;
            }
        }

        public IActionResult LoginformAppearance(string domain)
        {
            return PartialView("LoginformAppearance");
        }

        /// <summary>
        /// Login form counterpart of GetPortalDefaultTheme. It reads css/LoginformAppearance.css
        /// and returns an empty string when that file is missing or unreadable.
        /// </summary>
        public async Task<string> GetLoginformAppearanceDefaultTheme()
        {
            try
            {
                string defaultTheme = Path.Combine(_env.WebRootPath, "css", "LoginformAppearance.css");

                if (System.IO.File.Exists(defaultTheme))
                {
                    var fileContent = System.IO.File.ReadAllText(defaultTheme);
                    return fileContent;
                }
            }
            catch (Exception exception)
            {
                await exception.LogFlowsterException(HttpContext);
                return string.Empty;
            }
            return string.Empty;
        }
        /// <summary>
        /// Resolves the login form CSS the same way as the portal version, but against the
        /// Loginform theme type. It uses a fixed user id instead of the session, so every caller,
        /// including signed-out visitors, gets the same stylesheet.
        /// </summary>
        public async Task<string> GetCurrentLoginformAppearanceStyleContent()
        {
            string cssContent = string.Empty;
            try
            {
                int userId = 1; // anonymous user fo equal stored themes
                var hasCustomTheme = await _settingsService.HasCustomThemeStyle(userId, CustomThemeType.Loginform);

                if (hasCustomTheme)
                {
                    var customStyleContent = await _settingsService.GetCustomThemeStyle(userId, CustomThemeType.Loginform);

                    if (!string.IsNullOrWhiteSpace(customStyleContent))
                    {
                        cssContent = customStyleContent;
                    }
                }

                if (string.IsNullOrWhiteSpace(cssContent))
                {
                    string defaultCSSPath = Path.Combine(_env.WebRootPath, "css", "LoginformAppearance.css");
                    cssContent = System.IO.File.ReadAllText(defaultCSSPath);
                }
            }
            catch (Exception exception)
            {
                await exception.LogFlowsterException(HttpContext);
            }

            return cssContent;
        }
        /// <summary>
        /// Serves the resolved login form CSS as a UTF-8 text/css file. Errors surface as an empty
        /// stylesheet.
        /// </summary>
        public async Task<FileResult> GetCurrentLoginformAppearanceStyle()
        {
            string cssContent = string.Empty;
            try
            {
                cssContent = await GetCurrentLoginformAppearanceStyleContent();
            }
            catch (Exception exception)
            {
                await exception.LogFlowsterException(HttpContext);
            }
            return File(Encoding.UTF8.GetBytes(cssContent), "text/css ; charset=utf8");
        }

        /// <summary>
        /// Same preview logic as GetPortalCustomColorTheme, applied to the login form. It returns
        /// the current login form CSS when isCurrentTheme is set, and otherwise the login form
        /// template with each [[color]] replaced. On any error it falls back to the default login
        /// form CSS.
        /// </summary>
        public async Task<string> GetLoginformAppearanceCustomColorTheme(string color, bool isCurrentTheme = false)
        {
            try
            {
                if (isCurrentTheme)
                {
                    var customThemeContent = await GetCurrentLoginformAppearanceStyleContent();
                    return customThemeContent;
                }

                // The template path must match a file under css exactly. A failed read goes to the
                // catch, which returns the default login form CSS.
                string colorsPath = Path.Combine(_env.WebRootPath, "css", "LoginformAppearance_template .css");
                string content = System.IO.File.ReadAllText(colorsPath);
                content = content.Replace("[[color]]", color);
                return content;
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);

                string portalDefaultTheme = await GetLoginformAppearanceDefaultTheme();
                return portalDefaultTheme;
            }
        }
    }
}
