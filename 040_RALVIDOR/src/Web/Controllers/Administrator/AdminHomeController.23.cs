/*
 * Imports workflow archives into the category tree and finds which categories to expand for a
 * workflow search. The upload actions copy the file into uploads and extract it. ImportWorkflow
 * then returns a preview model, while ImportWorkflows passes the '/'-split upload path to
 * CreateWorkflowAtImport, which picks the flat or nested branch of CreateWfFromFiles.
 * CreateWfFromFiles reads metadata from ExportInfo.json or a legacy Details.txt and resolves or
 * creates the target categories. It then reuses or builds a version, stores profiles, creates the
 * timestamp and finally applies the latest profile, the default flag and the reporting parameters.
 * The search actions return "c_"-prefixed ids of categories holding matching workflows plus their
 * ancestors, gathered through GetParentIds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using System.Transactions;
using System.Xml.Linq;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Infrastructure.Models;
using RALVIDOR.Flowster.Web.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using RALVIDOR.Flowster.Web.Infrastructure;
using RALVIDOR.Flowster.Web.Extensions;

namespace Web.Controllers.Administrator
{
    public partial class AdminHomeController : Controller
    {
        /// <summary>
        /// Builds one workflow timestamp from an extracted archive folder and returns its new id,
        /// or -1 when anything throws, after logging it. The order matters: metadata is read first,
        /// then the target category is resolved, then profiles are stored, and only then is the
        /// timestamp created, so that the latest stored profile can be applied to it.
        /// </summary>
        private async Task<int> CreateWfFromFiles(UnzipWfResponse wfUnzip, int categoryId, string[] initialUploadPaths, bool isSubcategory = false, bool isSnippets = false)
        {
            try
            {
                var wfUnzipFolder = new DirectoryInfo(wfUnzip.UnzipFolderPath);
                var detailsPath = Path.Combine(wfUnzip.UnzipFolderPath, "Details.txt");

                string displayName = "";
                var displayNameTranslations = new List<WfDisplayNameTranslation>();
                string versionName = "";
                string timestampDescription = "";
                var timestampTranslations = new List<WfTimestampTranslation>();
                string fileName = "";
                // Only the first .xaml file in the folder is used, and its name without extension
                // also names the icon and screenshot files looked for below. With no .xaml file,
                // fileName stays empty and the later File.ReadAllText(null) throws, which ends in
                // the -1 return.
                var xamlFile = Directory.EnumerateFiles(wfUnzip.UnzipFolderPath).FirstOrDefault(a => Path.GetExtension(a) == ".xaml");
                if (xamlFile != null)
                {
                    fileName = Path.GetFileNameWithoutExtension(xamlFile);
                }

                bool isNewExportImportImplementation = false;
                WorkflowExportInfo wfInfo = new WorkflowExportInfo();
                var exportInfoJsonFile = Path.Combine(wfUnzip.UnzipFolderPath, "ExportInfo.json");
                // The export info is read whether or not Details.txt exists, because its category
                // list, flags and reporting parameters are used further down in both formats.
                WorkflowExportInfo workflowInfo = await SerializeHelper
                    .GetWorkflowExportInfo(exportInfoJsonFile, this.HttpContext);
                // A missing Details.txt marks the newer export format, in which names,
                // translations and the description all come from ExportInfo.json.
                if (!System.IO.File.Exists(detailsPath))
                {
                    isNewExportImportImplementation = true;
                    displayName = workflowInfo.Version.DisplayName.Name;
                    displayNameTranslations = workflowInfo.Version.DisplayName.WfDisplayNameTranslations;
                    versionName = workflowInfo.Version.Name;
                    timestampDescription = workflowInfo.Description;
                    timestampTranslations = workflowInfo.WfTimestampTranslations;
                }
                else
                {
                    // In the older format the version name is the name of the folder two levels
                    // above the extraction folder, the display name is the first line of
                    // Details.txt and the description is parsed from all its lines; no
                    // translations are set. An empty Details.txt makes lines[0] throw, so the
                    // method returns -1.
                    versionName = wfUnzipFolder.Parent.Parent.Name;
                    var lines = System.IO.File.ReadAllLines(detailsPath);
                    displayName = lines[0];
                    timestampDescription = StringHelper.ParseDetailsDescription(lines);
                }

                if (isSubcategory)
                {
                    // Skip(1).Take(Length - 5) picks the middle path segments as nested
                    // subcategory names. For a 7-segment path the segments at index 1 and 2 are
                    // taken, and for 6 segments only index 1. The first segment and the last four
                    // never become subcategories here.
                    var categoryNamesToBeCreated = initialUploadPaths.Skip(1).Take(initialUploadPaths.Length - 5).ToList();
                    // Each name is looked up under the current categoryId and created there if
                    // absent. categoryId then moves to that child, so the loop walks down the tree
                    // and ends at the deepest subcategory.
                    foreach (var categoryNameToBeCreated in categoryNamesToBeCreated)
                    {
                        var subcategoryName = "";
                        var subcategoryTranslations = new List<CategoryTranslation>();
                        // In the newer format the name and translations are taken only from an
                        // export-info category whose Name equals the segment; the older format
                        // uses the segment text directly.
                        if (isNewExportImportImplementation)
                        {
                            WorkflowExportInfoCategory
                                subcategoryInfo = workflowInfo.AllIntermediateCategories.FirstOrDefault(o => o.Name == categoryNameToBeCreated);
                            if (subcategoryInfo != null)
                            {
                                subcategoryName = subcategoryInfo.Name;
                                subcategoryTranslations = subcategoryInfo.CategoryTranslations;
                            }
                        }
                        else
                        {
                            subcategoryName = categoryNameToBeCreated;
                        }

                        var existingCategId = await _tasksService.CategoryExists(subcategoryName, categoryId);
                        // CategoryExists returns -1 when no child with that name exists under
                        // categoryId. Only then are a description, an icon and translations
                        // gathered, and a new category is created with them.
                        if (existingCategId == -1)
                        {
                            var description = workflowInfo.AllIntermediateCategories.FirstOrDefault(o => o.Name == categoryNameToBeCreated)?.Description;
                            var icon = await GetCategoryIconBytes(initialUploadPaths, false, categoryNameToBeCreated);
                            var newCategId = await _tasksService.CreateWorkflowCategory(
                                new WorkflowCategoryDto
                                {
                                    ParentId = categoryId,
                                    Name = subcategoryName,
                                    Description = description,
                                    IsSnippetCategory = isSnippets,
                                    CategoryTranslations = subcategoryTranslations,
                                    Icon = icon
                                });
                            // The new category is added to the category permissions before it
                            // becomes the parent for the next segment.
                            await AddToCategoryPermissions(newCategId);

                            categoryId = newCategId;
                        }
                        else
                        {
                            categoryId = existingCategId;
                        }
                    }
                }
                else
                {
                    // On the flat branch, a categoryId of -1 means no target was chosen, so the
                    // first path segment names a top-level category, which is looked up with
                    // parent -1.
                    if (categoryId == -1)
                    {
                        var rootCategoryName = initialUploadPaths.FirstOrDefault();
                        var rootCategoryTranslations = new List<CategoryTranslation>();
                        WorkflowExportInfoCategory
                            rootCategoryInfo = workflowInfo.AllIntermediateCategories.FirstOrDefault(o => o.Name == rootCategoryName);
                        if (rootCategoryInfo != null)
                        {
                            rootCategoryName = rootCategoryInfo.Name;
                            rootCategoryTranslations = rootCategoryInfo.CategoryTranslations;
                        }

                        var existingCategId = await _tasksService.CategoryExists(rootCategoryName, -1);
                        // When that top-level category is missing, it is created with ParentId -1
                        // and an icon fetched with an empty category name, and its id becomes the
                        // target.
                        if (existingCategId == -1)
                        {
                            var description = workflowInfo.AllIntermediateCategories
                                .FirstOrDefault(o => o.Name == rootCategoryName)?.Description;
                            var icon = await GetCategoryIconBytes(initialUploadPaths, false, "");
                            var newCategId = await _tasksService.CreateWorkflowCategory(
                                new WorkflowCategoryDto
                                {
                                    ParentId = categoryId,
                                    Name = rootCategoryName,
                                    Description = description,
                                    IsSnippetCategory = isSnippets,
                                    CategoryTranslations = rootCategoryTranslations,
                                    Icon = icon
                                });

                            await AddToCategoryPermissions(newCategId);

                            categoryId = newCategId;
                        }
                    }
                }


                var category = await _tasksService.GetCategoryById(categoryId, -2);

                var version = new WorkflowVersionDto();
                bool versionFound = false;
                // An existing version is reused only when the display name matches exactly within
                // this category and the version name also matches under that display name.
                // Otherwise a new version is built, with ids of 0 and a new display-name parent
                // attached to the fetched category.
                var displayNameExistsInDb = (await _tasksService.GetDisplayNamesForCategory(categoryId))
                    .FirstOrDefault(x => x.DisplayName == displayName);
                if (displayNameExistsInDb != null)
                {
                    var versionExistsInDb = (await _tasksService.GetVersionsForDisplayName(displayNameExistsInDb.IdWorkflowDisplayName))
                        .FirstOrDefault(x => x.VersionName == versionName);
                    if (versionExistsInDb != null)
                    {
                        versionFound = true;
                        version = versionExistsInDb;
                    }
                }

                if (!versionFound)
                {
                    version.VersionName = versionName;
                    version.IdWorkflowVersion = 0;
                    version.Parent = new WorkflowDisplayNameDto
                    {
                        IdWorkflowDisplayName = 0,
                        DisplayName = displayName,
                        Parent = category,
                        WfDisplayNameTranslations = displayNameTranslations
                    };
                }

                var screenShotNamePath = Path.Combine(wfUnzip.UnzipFolderPath, fileName + "Screenshot.bmp");
                var iconPath = Path.Combine(wfUnzip.UnzipFolderPath, fileName + ".bmp");

                byte[] memoryIconValues = new byte[1];
                // The icon is the .bmp named after the .xaml file; when it is missing, default.png
                // under the web root is read instead.
                if (System.IO.File.Exists(iconPath))
                {
                    memoryIconValues = System.IO.File.ReadAllBytes(iconPath);
                }
                else
                {
                    memoryIconValues = System.IO.File.ReadAllBytes(_env.WebRootPath + "/images/Administrator/Windows/default.png");
                }

                var checkinVM = new WorkflowCheckinVM();

                // The raw source is kept as Source, while its cleaned and encrypted form must
                // parse as XML to become CleanedSource. A parse failure throws and the method
                // returns -1.
                var source = System.IO.File.ReadAllText(xamlFile);
                var cleanSourceContent = await _tasksService.GetCleanedSource(source);
                var encryptedSource = await EncryptXAMLSource.EncryptSource(cleanSourceContent, HttpContext);
                XElement sourceXelement = XElement.Parse(encryptedSource);

                // PersistableValue comes from the export info in the newer format; in the older
                // format it is worked out by checking the raw source for an approval activity. A
                // missing screenshot becomes a one-byte array. The visibility, comment, schedule
                // and translation values are taken from the export info in both formats.
                checkinVM.Timestamp = new WorkflowTimestampDto
                {
                    Parent = version,
                    CleanedSource = sourceXelement,
                    Type = "action",
                    Source = source,
                    Filename = fileName,
                    Timestamp = DateTime.Now,
                    IdRuntimeGroup = -1,
                    Description = timestampDescription ?? "",
                    Icon = memoryIconValues,
                    IsEnabled = true,
                    PersistableValue = isNewExportImportImplementation 
                                     ? workflowInfo.IsPersistable
                                     : await _reportingService.ContainsApprovalActivity(source),
                    IsSnippet = isSnippets,
                    Comment = "Workflow Imported",
                    Screenshot = System.IO.File.Exists(screenShotNamePath)
                        ? System.IO.File.ReadAllBytes(screenShotNamePath)
                        : new byte[1],
                    IsViewAllUsersVisible = workflowInfo.IsViewAllUsersVisible,
                    IsFallbackVisible = workflowInfo.IsFallbackVisible,
                    ViewAllUsersDefaultConfig = workflowInfo.IsDefaultViewAllUsersVisible,
                    FallbackDefaultConfig = workflowInfo.IsDefaultFallbackVisible,
                    IsCommentVisible = workflowInfo.IsCommentVisible,
                    WfTimestampTranslations = timestampTranslations,
                    ScheduleMode = workflowInfo.ScheduleMode,
                    IsScheduleDisabled = workflowInfo.IsScheduleDisabled
                };

                // Carries the category id as it stands after the category steps above, which may
                // differ from the value passed in.
                checkinVM.CategoryIdAlready = categoryId;

                var wfProfilesPathTemp = wfUnzip.UnzipFolderPath;
                var filesProfiles = Directory.GetFiles(wfProfilesPathTemp);
                var profileFilesInfos = filesProfiles.Select(a => new FileInfo(a));
                int counterProfile = 0;
                // All files in the folder are ordered by GetDateFromProfile, but only .xml files
                // are turned into profiles and saved.
                foreach (var fileProfile in profileFilesInfos.OrderBy(a => GetDateFromProfile(a.Name, a.CreationTime)))
                {
                    if (Path.GetExtension(fileProfile.FullName) == ".xml")
                    {
                        var profileXml = Path.Combine(wfProfilesPathTemp, fileProfile.Name);
                        FileInfo fileInfo = new FileInfo(profileXml);
                        var filename = fileInfo.FullName;
                        DateTime date = DateTime.Now;
                        // The underscore test runs on the full path, but only the last '_' part of
                        // the file name without its extension is parsed. If that part parses and
                        // gives a date on or after 1 January 1754, "_" plus that part is removed
                        // to form the profile name.
                        if (filename.Contains('_'))
                        {
                            var spl = Path.GetFileNameWithoutExtension(filename).Split('_');
                            var datestr = spl.Last();
                            try
                            {
                                // Example: for "Test_5", FromBinary(5) is five ticks into year 1,
                                // which is below the cut-off, so the name stays "Test_5". For
                                // "Test_x" parsing fails and the empty catch leaves the name as
                                // "Test_x".
                                date = DateTime.FromBinary(Int64.Parse(datestr));
                                if (date < new DateTime(1754, 1, 1))
                                {
                                    date = DateTime.Now;
                                }
                                else
                                {
                                    filename = filename.Replace("_" + datestr, "");
                                }
                            }
                            catch
                            {

                            }
                        }

                        // The profile's Date comes from GetDateFromProfile, not from the parse
                        // above. The profile is tied to the workflow by display name and version
                        // name, because no timestamp id exists yet at this point.
                        var workflowProfile = new WorkflowProfileDto
                        {
                            CustomGUI = "",
                            Date = GetDateFromProfile(fileProfile.Name, fileInfo.CreationTime),
                            Name = Path.GetFileNameWithoutExtension(filename),
                            SerializedXML = System.IO.File.ReadAllText(profileXml),
                            Notes = "Created at " + fileInfo.CreationTime.ToString(),
                            WorkflowName = displayName,
                            WorkflowVersion = versionName
                        };

                        await _tasksService.SaveWorkflowProfileDto(workflowProfile);
                    }

                    counterProfile++;
                }

                // The check-in user is the session's "domain" and "shortUsername" values joined by
                // '/'.
                checkinVM.Username = HttpContext.Session.GetString("domain") + "/" + HttpContext.Session.GetString("shortUsername");
                var newTimestampId = await _tasksService.CreateWorkflowTimestamp(checkinVM);
                // Only a positive id counts as created. The most recent profile stored under this
                // display and version name then gets the new timestamp id and is applied. The
                // timestamp becomes the default when the export info says so, and its reporting
                // parameters are updated.
                if (newTimestampId > 0)
                {
                    var latestProfile = await _tasksService.GetLastProfileForWorkflow(displayName, versionName);
                    if (latestProfile != null)
                    {
                        latestProfile.TimestampId = newTimestampId;
                        await _tasksService.ApplyProfile(latestProfile);
                    }

                    if (workflowInfo.IsDefault)
                    {
                        await _tasksService.ChangeDefaultWorkflowTimestamp(newTimestampId, true);
                    }

                    await ReportingHelper.UpdateDataTableParametersTimestamp(_reportingService, HttpContext, newTimestampId,
                        workflowInfo.ReportingParameters);
                }

                return newTimestampId;
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as -1, the same value callers receive when
                // nothing was created.
                await ex.LogFlowsterException(HttpContext);
                return -1;
            }
        }

        /// <summary>
        /// Raises the request body limit for this upload to 100000000 bytes.
        /// </summary>
        [RequestSizeLimit(100000000)]
        public async Task<JsonResult> ImportWorkflow(IFormFile file, IFormFile workflowIcon)
        {
            try
            {
                if (file == null)
                {
                    return new JsonResult("No file available!");
                }

                string filePath = await MirrorWfInUploads(file, true);
                var wfUnzip = await UnzipWf(new System.IO.FileInfo(filePath), true);


                var result = await GetWorkflowDecompressedModel(wfUnzip);

                if (result == null)
                {
                    // Cleanup
                    Directory.Delete(wfUnzip.UnzipFolderPath, true);
                    System.IO.File.Delete(filePath);
                }

                return new JsonResult(result);
            }
            catch (Exception e)
            {
                return new JsonResult(e);
            }
        }

        /// <summary>
        /// Chooses the branch by path depth. Fewer than five segments, or a null extraction result,
        /// give -1. Exactly five segments use the flat branch with idCategory, and more than five
        /// use the nested subcategory branch. Exceptions are logged and also give -1.
        /// </summary>
        private async Task<int> CreateWorkflowAtImport(string filePath, int idCategory, string[] paths,
            bool isSnippets = false)
        {
            try
            {
                var wfUnzip = await UnzipWf(new System.IO.FileInfo(filePath), true);
                if (paths.Length < 5 || wfUnzip == null)
                {
                    return -1;
                }

                if (paths.Length == 5)
                {
                    return await CreateWfFromFiles(wfUnzip, idCategory, paths, isSnippets: isSnippets);
                }

                return await CreateWfFromFiles(wfUnzip, idCategory, paths, true,
                    isSnippets: isSnippets);
            }
            catch (Exception exception)
            {
                await exception.LogFlowsterException(HttpContext);
            }

            return -1;
        }

        [RequestSizeLimit(100000000)]
        public async Task<JsonResult> ImportWorkflows(int idCategory, IFormFile file, bool isSnippets = false)
        {
            try
            {
                await Task.Delay(300);
                var paths = file.FileName.Split('/');
                if (paths.Length < 5)
                {
                    return new JsonResult("OK");
                }

                string filePath = await MirrorWfInUploads(file, false);
                var idTimestamp = await CreateWorkflowAtImport(filePath, idCategory, paths, isSnippets);

                return new JsonResult("OK");
            }
            catch (Exception e)
            {
                return new JsonResult(e);
            }
        }

        #region "Search"

        [HttpGet]
        public async Task<Array> AjaxSearch(string str)
        {
            List<string> res = new List<string>();
            List<WorkflowTimestampDto> wfs = await _tasksService.GetWorkflowTimestampsSearcher(str);
            var matches = wfs.Where(x => x.Parent.Parent.DisplayName.ToLower().Contains(str.ToLower()));
            foreach (var match in matches)
            {
                WorkflowCategoryDto catToExpand = match.Parent.Parent.Parent;
                res.Add("c_" + catToExpand.IdCategory);
                if (catToExpand.ParentId != -1)
                {
                    res.AddRange(GetParentIds(catToExpand.ParentId));
                }
            }

            return res.ToArray();
        }

        [HttpGet]
        public async Task<Array> AjaxSearchEvent(string str)
        {
            List<string> res = new List<string>();
            List<WorkflowTimestampDto> wfs = await _tasksService.GetActiveWorkflowTimestamps();
            var matches = wfs.Where(x => x.Parent.Parent.DisplayName.ToLower().Contains(str.ToLower()));
            foreach (var match in matches)
            {
                WorkflowCategoryDto catToExpand = match.Parent.Parent.Parent;
                res.Add("c_" + catToExpand.IdCategory);
                if (catToExpand.ParentId != -1)
                {
                    res.AddRange(GetParentIds(catToExpand.ParentId));
                }
            }

            return res.ToArray();
        }

        /// <summary>
        /// Recursively collects "c_" ids from parentCatId upward, ordered from child to root, and
        /// stops at a category whose ParentId is -1. Each level waits synchronously on
        /// GetCategoryById through .Result.
        /// </summary>
        public List<string> GetParentIds(int parentCatId)
        {
            List<string> res = new List<string>();
            WorkflowCategoryDto catToExpand = _tasksService.GetCategoryById(parentCatId, -2).Result;
            res.Add("c_" + catToExpand.IdCategory);
            if (catToExpand.ParentId != -1)
            {
                res.AddRange(GetParentIds(catToExpand.ParentId));
            }

            return res;
        }

        #endregion
    }
}
