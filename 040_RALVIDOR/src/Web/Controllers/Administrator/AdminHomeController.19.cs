/*
 * Handles the admin requests that either update an existing workflow timestamp, check in a
 * workflow package extracted under the web root's uploads folder, or create a brand-new workflow
 * from a built-in template. Both public actions first turn JSON-encoded name and description
 * arrays into translation lists, then pick an icon from an uploaded image, a bitmap in the
 * package, or the default picture. The edit action then either rebuilds the category, display name
 * and version chain of the stored timestamp, or builds a check-in model, saves profile XML files,
 * creates the timestamp and links profiles, reporting parameters and user rights to the new id.
 * The two private helpers keep every upload path below the uploads root.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.Web.Extensions;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Linq;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.DAL.DtoLibrary;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using Newtonsoft.Json;
using System.Text;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Authorization;
using RestApi = RALVIDOR.Flowster.RestApi;



namespace Web.Controllers.Administrator
{
    public partial class AdminHomeController : Controller
    {
        /// <summary>
        /// Used to EDIT a saved timestamp to the database
        /// </summary>
        /// <param name="timestamp"></param>
        /// <returns></returns>
        public async Task<JsonResult> EditWorkflowTimestamp(WorkflowTimestampInfo timestamp)
        {
            // DisplayName and Description arrive as JSON arrays of string arrays; everything below
            // reads element [0][0] as the main text, so both must deserialize to arrays with at
            // least one non-empty inner array.
            string[][] displayNameDeserialized = Newtonsoft.Json.JsonConvert.DeserializeObject<string[][]>(timestamp.DisplayName);
            string[][] descriptionDeserialized = Newtonsoft.Json.JsonConvert.DeserializeObject<string[][]>(timestamp.Description);

            // Built once here and reused by both the update branch and the import branch further
            // down.
            List<WfDisplayNameTranslation> displayNameTranslations = await CreateDisplayNameTranslations(displayNameDeserialized, TranslationFieldTypes.Name);
            List<WfTimestampTranslation> timestampTranslations = await CreateTimestampTranslations(descriptionDeserialized, TranslationFieldTypes.Description);

            // The stored record decides the branch together with IsNewWorkflow: only a found
            // record with IsNewWorkflow false is updated, so a missing record goes to the import
            // branch even when IsNewWorkflow is false.
            var timestampGet = await _tasksService.GetWorkflowTimestamp(timestamp.Id);
            // Stays false unless the update branch reaches EditWorkflowTimestamp; the import
            // branch returns its own result and never uses this value.
            bool result = false;
            // One-byte placeholder meaning "no new icon"; the later Length > 2 checks skip it, so
            // the stored icon is kept.
            byte[] memoryIconValues = new byte[1];

            // Runs when no file was uploaded or the upload is not an image. A non-empty IconValue
            // on a new package loads the bitmap next to the XAML, or the default picture; a
            // non-empty IconValue otherwise keeps the placeholder; an empty IconValue loads the
            // default picture. A non-image upload is still resized below, which replaces whatever
            // this block chose.
            if (timestamp.Icon == null || timestamp.Icon.ContentType.Contains("image") == false)
            {
                if (timestamp.IconValue != null && timestamp.IconValue != "")
                {
                    if (!string.IsNullOrWhiteSpace(timestamp.ZipName) && timestamp.IsNewWorkflow)
                    {
                        var zipFolder = ResolveUploadFolder(timestamp.ZipName);
                        // The bitmap must share the base name of the first file whose path
                        // contains ".xaml", for example Order.xaml pairs with Order.bmp in the
                        // same folder.
                        var fName = Path.GetFileNameWithoutExtension(Directory.GetFiles(zipFolder).FirstOrDefault(a => a.Contains(".xaml")));
                        var iconPath = Path.Combine(zipFolder, fName + ".bmp");

                        if (System.IO.File.Exists(iconPath))
                        {
                            memoryIconValues = System.IO.File.ReadAllBytes(iconPath);
                        }
                        else
                        {
                            memoryIconValues = System.IO.File.ReadAllBytes(_env.WebRootPath + "/images/Administrator/Windows/default.png");
                        }

                    }
                }
                else
                {
                    memoryIconValues = System.IO.File.ReadAllBytes(_env.WebRootPath + "/images/Administrator/Windows/default.png");
                }
            }
            if (timestamp.Icon != null)
            {
                // Any uploaded file is scaled to 128 by 128 and overrides the icon picked above.
                memoryIconValues = await timestamp.Icon.OpenReadStream()?.ResizePicture(HttpContext, 128, 128, null);
            }

            // Update branch: changes the stored timestamp in place and may rename or re-create its
            // display name and version.
            if (timestampGet != null && !timestamp.IsNewWorkflow)
            {
                timestampGet.IdRuntimeGroup = timestamp.RuntimeGroupId;
                timestampGet.Comment = timestamp.Comment ?? "";
                timestampGet.Description = descriptionDeserialized[0][0];
                timestampGet.WfTimestampTranslations = timestampTranslations;
                // A null Type is stored as "action", the same default used when deciding below
                // whether user rights are saved.
                timestampGet.Type = timestamp.Type ?? "action";
                // Arrays of two bytes or fewer, including the placeholder, leave the stored icon
                // as it is.
                if (memoryIconValues.Length > 2)
                {
                    timestampGet.Icon = memoryIconValues;
                }
                // Checked after the new icon, so ClearIcon wins even when an image was uploaded in
                // the same request.
                if (timestamp.ClearIcon)
                {
                    timestampGet.Icon = System.IO.File.ReadAllBytes(_env.WebRootPath + "/images/Administrator/Windows/default.png");
                }

                // ApprovalRolesValue is decoded as ASCII bytes and deserialized by the shared
                // helper; a null list becomes an empty one, so RolesApproval is never null after
                // this.
                timestamp.ApprovalRoles =
                    RALVIDOR.Helpers.Serialization.DeserializeObject<List<ApprovalRoleInfo>>(Encoding.ASCII.GetBytes(timestamp.ApprovalRolesValue));
                var approvalRoles = timestamp.ApprovalRoles?.Select(a => new RestApi.Infrastructure.Models.ApprovalRoles.ApprovalRoleDto
                {
                    Id = a.Id,
                    Name = a.Name
                }).ToList();

                timestampGet.RolesApproval = approvalRoles ??
                                             new List<RestApi.Infrastructure.Models.ApprovalRoles.ApprovalRoleDto>();
                // Loaded now because the target category becomes the parent of the display name
                // once the chain is rebuilt.
                var category = await _tasksService.GetCategoryById(timestamp.IdCategory, -2);
                // The rename, reparenting and save all happen only when both InitialCategoryId and
                // InitialDisplayName are present; otherwise nothing is written and the response is
                // false.
                if (timestamp.InitialCategoryId.HasValue && timestamp.InitialDisplayName != null)
                {
                    bool hasNewDisplayName = false;
                    // The current display name is searched in the initial category by
                    // ActualDisplayName; when found it is renamed in place, otherwise a new one is
                    // created under the target category.
                    var names = await _tasksService.GetDisplayNamesForCategory(timestamp.InitialCategoryId.Value);
                    var displayName = names.FirstOrDefault(a => a.DisplayName == timestamp.ActualDisplayName);
                    if (displayName != null)
                    {
                        var resultDisplay = await _tasksService.EditDisplayName(
                            new RestApi.Infrastructure.Models.Workflow.WorkflowDisplayNameDto
                            {
                                IdWorkflowDisplayName = displayName.IdWorkflowDisplayName,
                                DisplayName = displayNameDeserialized[0][0],
                                WfDisplayNameTranslations = displayNameTranslations,
                            });

                        // The local copy is updated as well, so the object attached to
                        // timestampGet carries the new name when the timestamp is saved.
                        displayName.DisplayName = displayNameDeserialized[0][0];
                        timestampGet.Parent.Parent = displayName;
                    }
                    else
                    {
                        // The returned value is not read; the new entry is found again by name
                        // just below to obtain an object with its id.
                        var newId = await _tasksService.CreateWorkflowDisplayName(
                            new RestApi.Infrastructure.Models.Workflow.WorkflowDisplayNameDto()
                            {
                                DisplayName = displayNameDeserialized[0][0],
                                Parent = category,
                                WfDisplayNameTranslations = displayNameTranslations,
                            }, HttpContext.Session.GetString("domain") + "/" + HttpContext.Session.GetString("shortUsername"));

                        // The lookup must find the name just created, since
                        // displayName.IdWorkflowDisplayName is read right after it.
                        displayName = (await _tasksService.GetDisplayNamesForCategory(category.IdCategory)).FirstOrDefault(a => a.DisplayName == displayNameDeserialized[0][0]);
                        timestampGet.Parent.Parent = displayName;
                        hasNewDisplayName = true;
                    }

                    // Versions are matched by ActualVersion under the chosen display name. An
                    // existing version is renamed only when the display name already existed; a
                    // newly created display name always gets a new version.
                    var version = await _tasksService.GetVersionsForDisplayName(displayName.IdWorkflowDisplayName);

                    var versionFound =
                        version.FirstOrDefault(a => a.VersionName == timestamp.ActualVersion);
                    if (versionFound != null && !hasNewDisplayName)
                    {
                        var editVersion = new RestApi.Infrastructure.Models.Workflow.EditVersion
                        {
                            Id = versionFound.IdWorkflowVersion,
                            Name = timestamp.Version,
                            DisplayNameId = displayName.IdWorkflowDisplayName,
                        };
                        bool resultVersion = await _tasksService.EditVersionName(editVersion);
                        versionFound.VersionName = timestamp.Version;
                        timestampGet.Parent = versionFound;
                    }
                    else if (versionFound == null || hasNewDisplayName)
                    {
                        // The returned value is the new version id, used to pick the created
                        // version out of the reloaded list.
                        var c = await _tasksService.CreateWorkflowVersion(
                            new RestApi.Infrastructure.Models.Workflow.WorkflowVersionDto
                            {
                                Parent = displayName,
                                VersionName = timestamp.Version,
                            });

                        var newIdVersion = c;
                        var versionsFound = await _tasksService.GetVersionsForDisplayName(displayName.IdWorkflowDisplayName);
                        var selectedVersion =
                            versionsFound.FirstOrDefault(a => a.IdWorkflowVersion == newIdVersion);
                        timestampGet.Parent = selectedVersion;
                    }

                    // Completes the chain timestamp, version, display name, category before the
                    // record is saved.
                    timestampGet.Parent.Parent.Parent = category;
                    // Any failure here is swallowed, so the screenshot stays as loaded with the
                    // record and the save still runs.
                    try
                    {
                        timestampGet.Screenshot = await _tasksService.GetWorkflowTimestampScreenshot(timestampGet.Id);
                    }
                    catch
                    {
                    }

                    // This outcome becomes the JSON response of the update branch.
                    result = await _tasksService.EditWorkflowTimestamp(
                            timestampGet);

                    // For actions, user rights are replaced only when the client reports that the
                    // tree was initialized; UsersGroupsValue is decoded the same ASCII-and-helper
                    // way as the approval roles.
                    if ((timestamp.Type ?? "action") == "action")
                    {
                        if (timestamp.TreeWasInitialized)
                        {
                            var itemsTree =
                                RALVIDOR.Helpers.Serialization.DeserializeObject<List<GroupChildTreeItemViewModel>>(Encoding.ASCII.GetBytes(timestamp.UsersGroupsValue));
                            await SaveWorkflowUserRights(timestampGet.Id, itemsTree);
                        }
                    }
                    else
                    {
                        timestampGet.RolesApproval = approvalRoles ??
                                                     new List<RestApi.Infrastructure.Models.ApprovalRoles.ApprovalRoleDto>();
                    }
                }
            }
            else
            {
                // Import branch: builds a check-in model whose version, display name and category
                // copy come from the request ids and the loaded category.
                var checkinVM = new WorkflowCheckinVM();
                var version = new RestApi.Infrastructure.Models.Workflow.WorkflowVersionDto();
                var category = await _tasksService.GetCategoryById(timestamp.IdCategory, -2);
                version.VersionName = timestamp.Version;
                version.IdWorkflowVersion = timestamp.IdVersion;
                version.Parent = new RestApi.Infrastructure.Models.Workflow.WorkflowDisplayNameDto
                {
                    IdWorkflowDisplayName = timestamp.IdDisplayName,
                    DisplayName = displayNameDeserialized[0][0],
                    WfDisplayNameTranslations = displayNameTranslations,
                    Parent = new RestApi.Infrastructure.Models.Workflow.WorkflowCategoryDto
                    {
                        ParentId = category.ParentId,
                        IdCategory = category.IdCategory,
                        Name = category.Name,
                        CategoryTranslations = category.CategoryTranslations
                    }
                };

                // Throws ArgumentException when ZipName resolves outside the uploads root, before
                // any file is read.
                var uploadFolder = ResolveUploadFolder(timestamp.ZipName);
                // The package must contain a file whose path contains ".xaml"; its base name is
                // reused for the XAML, and all reads below fail without it.
                timestamp.FileName =
                    Path.GetFileNameWithoutExtension(
                        Directory.GetFiles(uploadFolder)
                            .FirstOrDefault(a => a.Contains(".xaml")));
                var sourceXelement = XElement.Parse(System.IO.File.ReadAllText(Path.Combine(uploadFolder, timestamp.FileName + ".xaml")));
                // The raw text becomes Source and, for legacy packages, is scanned for approval
                // activities.
                var source = System.IO.File.ReadAllText(Path.Combine(uploadFolder, timestamp.FileName + ".xaml"));
                bool isLegacyImplementation = false;
                // legacy implementation check
                var exportInfoPath = Path.Combine(uploadFolder,
                    "ExportInfo.json");
                // A package without ExportInfo.json is treated as legacy, so its persistable flag
                // is computed from the source instead of taken from IsPersistable.
                if (!System.IO.File.Exists(exportInfoPath))
                {
                    isLegacyImplementation = true;
                }
                else
                {
                    isLegacyImplementation = false;
                }

                var xamlPath = Path.Combine(uploadFolder, timestamp.FileName + ".xaml");
                string sourceContent = System.IO.File.ReadAllText(xamlPath);
                //need the cleaned source in order to check if it is a snippet or a builtin workflow XAML
                var cleanSourceContent = await _tasksService.GetCleanedSource(sourceContent);
                // The encrypted cleaned source must still parse as XML, because it is stored as an
                // XElement in CleanedSource.
                var encryptedSource = await EncryptXAMLSource.EncryptSource(cleanSourceContent, HttpContext);
                sourceXelement = XElement.Parse(encryptedSource);
                // The screenshot is read only when its path lies under the uploads folder and the
                // file exists; otherwise the one-byte placeholder is stored.
                checkinVM.Timestamp = new RestApi.Infrastructure.Models.Workflow.WorkflowTimestampDto
                {
                    Parent = version,
                    CleanedSource = sourceXelement,
                    Type = timestamp.Type ?? "",
                    Source = source,
                    Filename = timestamp.FileName ?? "",
                    Timestamp = DateTime.Now,
                    IdRuntimeGroup = timestamp.RuntimeGroupId,
                    Description = descriptionDeserialized[0][0],
                    WfTimestampTranslations = timestampTranslations,
                    Comment = "Workflow Imported",
                    IsSnippet = timestamp.IsSnippets,
                    IsEnabled = true,
                    Screenshot = IsInUploadsFolder(timestamp.ScreenshotPath) && System.IO.File.Exists(timestamp.ScreenshotPath) ? System.IO.File.ReadAllBytes(timestamp.ScreenshotPath) : new byte[1],
                    PersistableValue = isLegacyImplementation ? await _reportingService.ContainsApprovalActivity(source) : timestamp.IsPersistable,
                    IsViewAllUsersVisible = timestamp.IsViewAllUsersVisible,
                    IsFallbackVisible = timestamp.IsFallbackVisible,
                    ViewAllUsersDefaultConfig = timestamp.IsDefaultViewAllUsersVisible,
                    FallbackDefaultConfig = timestamp.IsDefaultFallbackVisible,
                    IsCommentVisible = timestamp.IsCommentVisible,
                    IsScheduleDisabled = timestamp.IsScheduleDisabled,
                    ScheduleMode = timestamp.ScheduleMode
                };
                // Same icon rules as in the update branch: a real image replaces nothing unless
                // longer than two bytes, and ClearIcon wins last.
                if (memoryIconValues.Length > 2)
                {
                    checkinVM.Timestamp.Icon = memoryIconValues;
                }
                if (timestamp.ClearIcon)
                {
                    checkinVM.Timestamp.Icon = System.IO.File.ReadAllBytes(_env.WebRootPath + "/images/Administrator/Windows/default.png");
                }

                //Check if profile files are stored before download, for storing in New DB
                string wfProfilesPathTemp = uploadFolder;

                // Every file in the upload folder is visited in the order given by
                // GetDateFromProfile, but only .xml files are saved as profiles.
                string[] filesProfiles = System.IO.Directory.GetFiles(wfProfilesPathTemp);
                IEnumerable<FileInfo> profileFilesInfos = filesProfiles.Select(a => new FileInfo(a));
                int counterProfile = 0;
                WorkflowProfileDto lastProfileWorkflow = null;
                foreach (var fileProfile in profileFilesInfos.OrderBy(a => GetDateFromProfile(a.Name, a.CreationTime)))
                {
                    if (Path.GetExtension(fileProfile.FullName) == ".xml")
                    {
                        var profileXml = Path.Combine(wfProfilesPathTemp, fileProfile.Name);
                        FileInfo fileInfo = new FileInfo(profileXml);

                        var filename = fileInfo.FullName;
                        DateTime date = DateTime.Now;
                        // The test looks at the full path, so an underscore in a folder name also
                        // enters here, while the split uses only the file name. The part after the
                        // last underscore is parsed as a DateTime binary value; a parse failure
                        // keeps the name, a date before 1754 keeps the name, and any later date
                        // removes "_" plus that part from the name, so "Profile_X.xml" becomes
                        // "Profile".
                        if (filename.Contains('_'))
                        {
                            var s = Path.GetFileNameWithoutExtension(filename)
                                .Split(new[] { '_' }).Last();
                            try
                            {
                                date = DateTime.FromBinary(long.Parse(s));
                                if (date < new DateTime(1754, 1, 1))
                                {
                                    date = DateTime.Now;
                                }
                                else
                                {
                                    // keep the date and remove from name of the file
                                    filename = filename.Replace("_" + s, "");
                                }
                            }
                            catch
                            {
                            }
                        }

                        // Each profile is saved at once, before the timestamp exists; the last one
                        // in sorted order is remembered so it can be linked to the new timestamp.
                        WorkflowProfileDto workflowProfile = new WorkflowProfileDto
                        {
                            CustomGUI = "",
                            Date = GetDateFromProfile(fileProfile.Name, fileInfo.CreationTime),
                            Name = Path.GetFileNameWithoutExtension(filename),
                            SerializedXML = System.IO.File.ReadAllText(profileXml),
                            Notes = "Created at " + fileInfo.CreationTime,
                            WorkflowName = displayNameDeserialized[0][0],
                            WorkflowVersion = timestamp.Version
                        };

                        lastProfileWorkflow = workflowProfile;
                        var res1 = await _tasksService.SaveWorkflowProfileDto(workflowProfile);
                    }
                    counterProfile++;
                }

                // The user is recorded as "domain/shortUsername" read from the session.
                checkinVM.Username = HttpContext.Session.GetString("domain") + "/" +
                                     HttpContext.Session.GetString("shortUsername");
                // Approval roles are attached only for type "approval"; other types keep whatever
                // RolesApproval the DTO starts with.
                if (timestamp.Type == "approval")
                {
                    timestamp.ApprovalRoles =
                        RALVIDOR.Helpers.Serialization.DeserializeObject<List<ApprovalRoleInfo>>(Encoding.ASCII.GetBytes(timestamp.ApprovalRolesValue));
                    var approvalRolesNew = timestamp.ApprovalRoles?.Select(a => new RestApi.Infrastructure.Models.ApprovalRoles.ApprovalRoleDto
                    {
                        Id = a.Id,
                        Name = a.Name
                    }).ToList();
                    checkinVM.Timestamp.RolesApproval = approvalRolesNew;
                }

                // The returned value is the new timestamp id; the steps below treat values above
                // zero as a created record.
                var res = await _tasksService.CreateWorkflowTimestamp(checkinVM);

                // if profile was not created before and workflow has profiles, associate workflow with timestamp in new table
                if (res > 0)
                {
                    // When the package held no XML profile, the latest stored profile for the same
                    // name and version is linked instead, if one exists.
                    if (lastProfileWorkflow == null)
                    {
                        var latestProfile = await _tasksService.GetLastProfileForWorkflow(displayNameDeserialized[0][0], timestamp.Version);
                        if (latestProfile != null)
                        {
                            latestProfile.TimestampId = res;
                            await _tasksService.ApplyProfile(latestProfile);
                        }
                    }
                    else
                    {
                        lastProfileWorkflow.TimestampId = res;
                        await _tasksService.ApplyProfile(lastProfileWorkflow);
                    }

                    // Reporting parameters are stored against the new id only after a successful
                    // create.
                    await ReportingHelper.UpdateDataTableParametersTimestampStringified
                        (_reportingService, HttpContext, res, timestamp.ReportingParametersValue);
                }

                // store for checkin for mulitple versions of workflow
                if ((timestamp.Type ?? "action") == "action")
                {
                    if (timestamp.TreeWasInitialized)
                    {
                        var itemsTree =
                            RALVIDOR.Helpers.Serialization.DeserializeObject<List<GroupChildTreeItemViewModel>>(Encoding.ASCII.GetBytes(timestamp.UsersGroupsValue));
                        await SaveWorkflowUserRights(res, itemsTree);
                    }
                }

                // Zero also counts here: with res 0 the upload is removed and the response is
                // true, although profiles and reporting parameters were skipped.
                if (res > -1)
                {
                    await RemoveUploadedFiles(new List<string> { timestamp.ZipName });
                }
                return new JsonResult(res > -1);
            }

            return new JsonResult(result);
        }
        /// <summary>
        /// Creates a new workflow from the resource template as a display name, version and
        /// timestamp chain under the given category, returning the new id or -1 when the name
        /// already exists there.
        /// </summary>
        public async Task<JsonResult> CreateWorkflowTimestamp(WorkflowTimestampInfo timestamp)
        {
            string[][] displayNameDeserialized = Newtonsoft.Json.JsonConvert.DeserializeObject<string[][]>(timestamp.DisplayName);
            string[][] descriptionDeserialized = Newtonsoft.Json.JsonConvert.DeserializeObject<string[][]>(timestamp.Description);

            List<WfDisplayNameTranslation> displayNameTranslations = await CreateDisplayNameTranslations(displayNameDeserialized, TranslationFieldTypes.Name);
            List<WfTimestampTranslation> timestampTranslations = await CreateTimestampTranslations(descriptionDeserialized, TranslationFieldTypes.Description);

            // verify if workflow already exists - don't create if it does exist
            var names = await _tasksService.GetDisplayNamesForCategory(timestamp.IdCategory);

            // The comparison is case-insensitive and uses the first translation value rather than
            // element [0][0]; a duplicate stops the method before anything is written.
            if (names.Any(x => x.DisplayName.ToLower().Equals(displayNameTranslations[0].TranslationValue?.ToLower())))
            {
                return new JsonResult(-1);
            }
            byte[] memoryIconValues = new byte[1];

            // Same icon selection as in the edit action, with the uploaded image resized last and
            // taking precedence.
            if (timestamp.Icon == null || timestamp.Icon.ContentType.Contains("image") == false)
            {
                if (timestamp.IconValue != null && timestamp.IconValue != "")
                {
                    if (!string.IsNullOrWhiteSpace(timestamp.ZipName) && timestamp.IsNewWorkflow)
                    {
                        var zipFolder = ResolveUploadFolder(timestamp.ZipName);
                        var fName = Path.GetFileNameWithoutExtension(Directory.GetFiles(zipFolder).FirstOrDefault(a => a.Contains(".xaml")));
                        var iconPath = Path.Combine(zipFolder, fName + ".bmp");

                        if (System.IO.File.Exists(iconPath))
                        {
                            memoryIconValues = System.IO.File.ReadAllBytes(iconPath);
                        }
                        else
                        {
                            memoryIconValues = System.IO.File.ReadAllBytes(_env.WebRootPath + "/images/Administrator/Windows/default.png");
                        }

                    }
                }
                else
                {
                    memoryIconValues = System.IO.File.ReadAllBytes(_env.WebRootPath + "/images/Administrator/Windows/default.png");
                }
            }
            if (timestamp.Icon != null)
            {
                memoryIconValues = await timestamp.Icon.OpenReadStream()?.ResizePicture(HttpContext, 128, 128, null);
            }

            // The template is filled with ActualDisplayName, so the generated source and Filename
            // both carry that name.
            string xmlWorkflow = string.Format(RALVIDOR.Flowster.Web.Properties.Resources.WorkflowTemplate, timestamp.ActualDisplayName);


            var cat = await _tasksService.GetCategoryById(timestamp.IdCategory, -1);
            RestApi.Infrastructure.Models.Workflow.WorkflowDisplayNameDto newDisplayName = new RestApi.Infrastructure.Models.Workflow.WorkflowDisplayNameDto
            {
                DisplayName = displayNameTranslations[0].TranslationValue,
                OrderIndex = 0,
                Parent = cat,
                WfDisplayNameTranslations = displayNameTranslations
            };
            RestApi.Infrastructure.Models.Workflow.WorkflowVersionDto newVersion = new RestApi.Infrastructure.Models.Workflow.WorkflowVersionDto
            {
                VersionName = timestamp.Version,
                Parent = newDisplayName
            };

            // Description receives the raw Description string as received, while the parsed
            // entries travel in the translation list; the type is always "action" and only
            // category id 1 is flagged as a snippet.
            RestApi.Infrastructure.Models.Workflow.WorkflowTimestampDto newWfTimespamp = new RestApi.Infrastructure.Models.Workflow.WorkflowTimestampDto
            {
                Comment = "Workflow Created",
                Description = timestamp.Description,
                Filename = timestamp.ActualDisplayName,
                IsDefault = false,
                Source = xmlWorkflow,
                Timestamp = DateTime.Now,
                Type = "action",
                IdRuntimeGroup = timestamp.RuntimeGroupId,
                IdLinuxRuntimeGroup = -1,
                Users = new List<RestApi.Infrastructure.Models.Administration.GroupChildDto>(),
                Groups = new List<RestApi.Infrastructure.Models.Administration.GroupContainerDto>(),
                RolesApproval = new List<RestApi.Infrastructure.Models.ApprovalRoles.ApprovalRoleDto>(),
                Parent = newVersion,
                Icon = memoryIconValues,
                IsEnabled = true,
                IsSnippet = timestamp.IdCategory == 1 ? true : false,
                WfTimestampTranslations = timestampTranslations
            };

            // The id from the service is returned to the client unchanged.
            int id = await _tasksService.CreateWorkflowTimestamp(new WorkflowCheckinVM(newWfTimespamp, HttpContext.Session.GetString("domain") + "/" + HttpContext.Session.GetString("shortUsername"), false));

            return new JsonResult(id);
        }

        /// <summary>
        /// Resolves an upload name to a full folder path under the web root's uploads folder.
        /// GetFullPath collapses ".." segments, and the prefix test requires a separator after the
        /// root, so "../x" resolving to the web root's x folder, an absolute path elsewhere, or the
        /// uploads root itself all throw ArgumentException; the comparison ignores case.
        /// </summary>
        private string ResolveUploadFolder(string zipName)
        {
            var uploadsRoot = Path.GetFullPath(Path.Combine(_env.WebRootPath, "uploads"));
            var folder = Path.GetFullPath(Path.Combine(uploadsRoot, zipName));
            if (!folder.StartsWith(uploadsRoot.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid upload name.", nameof(zipName));
            }
            return folder;
        }

        /// <summary>
        /// Reports whether a path resolves strictly below the uploads root using the same prefix
        /// rule; null or empty input and any exception from path resolution both give false.
        /// </summary>
        private bool IsInUploadsFolder(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            try
            {
                var uploadsRoot = Path.GetFullPath(Path.Combine(_env.WebRootPath, "uploads")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                return Path.GetFullPath(path).StartsWith(uploadsRoot, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
