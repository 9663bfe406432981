/*
 * Exports a workflow category tree from the uploads folder as a zip download, and imports uploaded
 * workflow packages back into categories. Export builds one folder per category under the uploads
 * path, holding an info JSON file and an optional image, then walks display names, versions and
 * timestamps, and recurses into the subcategories the user may access before the result is zipped.
 * Import receives a package in chunks appended to one file in uploads. Once the package is
 * complete it is extracted, a category is created or reused from the first `*_category_info.json`
 * file, and each extracted entry is handed to `CreateWorkflowAtImport`. Many helpers catch
 * exceptions, log them through `LogFlowsterException`, and return "", false or null instead of
 * throwing.
 */
using RALVIDOR.Flowster.Web.Services.Extensions;
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using Newtonsoft.Json;
using System.IO;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using System.IO.Compression;
using Microsoft.AspNetCore.Http;
using RALVIDOR.Flowster.Web.Infrastructure.ViewModels;
using Microsoft.AspNetCore.Hosting;

namespace Web.Controllers.Administrator
{
    public partial class AdminHomeController : Controller
    {
        /// <summary>
        /// Only joins the parent path with the version name and creates nothing on disk; for
        /// example "U\Cat\Disp" plus "v1" gives "U\Cat\Disp\v1". If `Path.Combine` throws, such as
        /// on a null name, it logs the error and returns "".
        /// </summary>
        private async Task<string> CreateVersionExportInfo(WorkflowVersionDto version, string path)
        {
            try
            {
                var versionPath = Path.Combine(path, version.VersionName);

                return versionPath;
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(HttpContext);
            }
            return "";
        }

        /// <summary>
        /// Like `CreateVersionExportInfo`, this only builds the path string from the display name;
        /// any folder at that path must come from later steps.
        /// </summary>
        private async Task<string> CreateDisplayNameExportInfo(WorkflowDisplayNameDto displayName, string path)
        {
            try
            {
                var displayNamePath = Path.Combine(path, displayName.DisplayName);

                return displayNamePath;
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(HttpContext);
            }
            return "";
        }

        /// <summary>
        /// Serializes a `WorkflowExportInfoCategory` built from the category and writes it as UTF-8
        /// to `categoryPath`/`fileName`, overwriting an existing file. It returns false after
        /// logging any failure, such as a missing directory, and `CreateCategoryExportInfo` uses
        /// that result to decide whether to return the folder path.
        /// </summary>
        private async Task<bool> ExportCategoryInfo(string categoryPath, string fileName, WorkflowCategoryDto category)
        {
            try
            {
                var categoryInfo = new WorkflowExportInfoCategory(category);
                var categoryInfoSerialized = JsonConvert.SerializeObject(categoryInfo);

                var fullPath = Path.Combine(categoryPath, fileName);
                System.IO.File.WriteAllBytes(fullPath, Encoding.UTF8.GetBytes(categoryInfoSerialized));

                return true;
            }
            catch (Exception exception)
            {
                await exception.LogFlowsterException(HttpContext);
            }
            return false;
        }

        /// <summary>
        /// Picks and fills one category folder. With an empty `parentRoot` the folder is
        /// `path`/`category.Name`; otherwise it is `path`/`parentRoot`, and `category.Name` is not
        /// appended, because callers already end `parentRoot` with the category's own name. For
        /// example, `path` "U" with `parentRoot` "Root\Sub" gives "U\Root\Sub". It returns the
        /// folder only when the info file was written, else `string.Empty`.
        /// </summary>
        private async Task<string> CreateCategoryExportInfo(WorkflowCategoryDto category, string path, string parentRoot)
        {
            try
            {
                string categoryPath = Path.Combine(path, category.Name);

                if (!string.IsNullOrEmpty(parentRoot))
                {
                    categoryPath = Path.Combine(path, parentRoot);
                }                

                // `CreateDirectory` also creates any missing parent folders, so a nested
                // `parentRoot` works in one call.
                if (!Directory.Exists(categoryPath))
                {
                    Directory.CreateDirectory(categoryPath);
                }

                if (category.Icon != null)
                {
                    // The "_category_image" base name is what `GetCategoryIconBytes` later matches
                    // with the pattern "*_category_image.*".
                    await category.Icon.ExportImageFileFromBytes(categoryPath, category.Name + "_category_image", HttpContext);
                }
                // The "_category_info.json" suffix is what `ImportWorkflowsPackage` searches for
                // and `CreateTreeCategory` reads back.
                var exported = await ExportCategoryInfo(categoryPath, category.Name + "_category_info.json", category);
                if (exported)
                {
                    return categoryPath;
                }
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(HttpContext);
            }

            return string.Empty;
        }

        /// <summary>
        /// Recursive, depth-first export of one category and its accessible subcategories. Each
        /// category is added to `allIntermediateCategories` before its children, so the list holds
        /// every visited category in visit order and is handed to `CreateTimestampExportInfo`. A
        /// null `categoriesWithAccess` means no filtering. It returns this call's category folder;
        /// only the top-level result is used by `Download`.
        /// </summary>
        private async Task<string> CreateWorkflowCategsZip(int categId, string parentRoot, List<WorkflowCategoryDto> allIntermediateCategories, List<WorkflowCategoryDto> categoriesWithAccess)
        {
            var wfCategory = await _tasksService.GetCategoryById(categId, -2);

            allIntermediateCategories.Add(wfCategory);
            // Every level starts from the uploads root; nesting comes only from the growing
            // `parentRoot`.
            var initialCategoryPath = await GetUploadsPath();
            string categoryPath = await CreateCategoryExportInfo(wfCategory, initialCategoryPath, parentRoot);
            var wfDisplayNames = await _tasksService.GetDisplayNamesForCategory(wfCategory.IdCategory);
            foreach (var displayName in wfDisplayNames)
            {
                string displayNamePath = await CreateDisplayNameExportInfo(displayName, categoryPath);
                var versions = await _tasksService.GetVersionsForDisplayName(displayName.IdWorkflowDisplayName);
                foreach(var version in versions)
                {
                    string versionPath = await CreateVersionExportInfo(version, displayNamePath);
                    var timestamps = await _tasksService.GetWorkflowTimestampsByVersionId(version.IdWorkflowVersion, true, true, false, false);
                    foreach (var tsp in timestamps)
                    {
                        // se ia timestamps pentru toala versiunea
                        string timestampDatePath = await CreateTimestampDateExportInfo(tsp, versionPath);
                        string timestampPath = await CreateTimestampExportInfo(tsp, timestampDatePath, allIntermediateCategories);
                        // Each timestamp folder is removed recursively as soon as it is built.
                        // `Directory.Delete` throws if the path does not exist, and nothing here
                        // catches that, so the exception reaches the action.
                        Directory.Delete(timestampPath, true);
                    }
                }

            }

            var subcategs = wfCategory.WorkflowSubCategories;
            if (subcategs.Count > 0)
            {
                foreach (var subcateg in subcategs)
                {
                    // Filters subcategories by id. For example, with access ids {3, 7} and
                    // subcategories 3 and 5, only 3 is visited. Children of a skipped subcategory
                    // are never reached, even if their own ids are in the list.
                    if (categoriesWithAccess == null || categoriesWithAccess.Any(o => o.IdCategory == subcateg.IdCategory))
                    {
                        // Extends the relative root one level per recursion: "Root" becomes
                        // "Root\Sub" and then "Root\Sub\Leaf", so the folders mirror the tree.
                        string parentRootNew = Path.Combine(parentRoot, subcateg.Name);
                        await CreateWorkflowCategsZip(subcateg.IdCategory, parentRootNew, allIntermediateCategories, categoriesWithAccess);
                    }                    
                }
            }
            return categoryPath;
        }

        /// <summary>
        /// Builds a zip for one timestamp. The separately loaded screenshot is used only when the
        /// timestamp itself has none. A null category list is passed on to
        /// `CreateTimestampExportInfo`. The zip bytes are read into the result before the folder
        /// and the zip are deleted, so the response does not depend on the files on disk.
        /// </summary>
        public async Task<IActionResult> DownloadTimestamp(int timestampId)
        {
            var timestamp = await _tasksService.GetWorkflowTimestamp(timestampId);
            var screenshot = await _tasksService.GetWorkflowTimestampScreenshot(timestampId);
            if (timestamp.Screenshot == null)
            {
                if (screenshot != null)
                {
                    timestamp.Screenshot = screenshot;
                }
            }
            var initialPath = await GetUploadsPath();
            var timestampPath = await CreateTimestampExportInfo(timestamp, initialPath, null);
            // The zip is built only when no file sits at the folder path and no zip exists yet; a
            // zip left from an earlier call is served as it is.
            if (!System.IO.File.Exists(timestampPath) && !System.IO.File.Exists(timestampPath+".zip"))
            {
                ZipFile.CreateFromDirectory(timestampPath, timestampPath + ".zip");
            }
            var fileDownload = File(System.IO.File.ReadAllBytes(timestampPath + ".zip"), "application/zip", timestamp.Filename + ".zip");
            Directory.Delete(timestampPath, true);
            System.IO.File.Delete(timestampPath + ".zip");
            return fileDownload;
        }

        public async Task<IActionResult> Download(string categId)
        {
            List<WorkflowCategoryDto> categoriesWithAccess = new List<WorkflowCategoryDto>();
            // Users flagged in the session as super admin or master get a null list, which
            // `CreateWorkflowCategsZip` treats as unrestricted. Other users get their admin
            // categories, using -1 as the user id when the session has none.
            bool isSuperMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
            if (isSuperMaster)
            {
                categoriesWithAccess = null;
            }
            else
            {
                var userID = HttpContext.Session.GetInt32("userID") ?? -1;
                categoriesWithAccess = await _tasksService.GetAdminCategories(userID, true);
            }                      

            // `categId` is split on "_" and the second part is parsed, so "cat_42" yields 42 and
            // "cat_42_x" also yields 42. A value without "_" throws `IndexOutOfRangeException`,
            // and a non-numeric part throws `FormatException`; neither is caught in this action.
            var cId = categId.Split("_")[1];
            WorkflowCategoryDto wfCategory = await _tasksService.GetCategoryById(Convert.ToInt32(cId), -2);
            // Passing the root category's name as `parentRoot` puts the export at uploads/<name>,
            // with every subcategory nested inside it. A fresh list collects the visited
            // categories.
            var fileZip = await CreateWorkflowCategsZip(Convert.ToInt32(cId), wfCategory.Name, new List<WorkflowCategoryDto>(), categoriesWithAccess);
            // A zip left from an earlier export of the same category is removed first; without
            // this, `ZipFile.CreateFromDirectory` would throw because the destination already
            // exists.
            if (System.IO.File.Exists(fileZip + ".zip"))
            {
                System.IO.File.Delete(fileZip + ".zip");
            }
            if (!System.IO.File.Exists(fileZip) && !System.IO.File.Exists(fileZip + ".zip"))
            {
                ZipFile.CreateFromDirectory(fileZip, fileZip + ".zip");
            }            
            // Failures to delete the export folder are ignored, so the download still proceeds.
            try
            {
                Directory.Delete(fileZip, true);
            }
            catch { };

            // The zip stays in uploads after being read; the next `Download` of the same category
            // deletes it before rebuilding.
            return File(System.IO.File.ReadAllBytes(fileZip + ".zip"), "application/zip", wfCategory.Name + ".zip");
        }

        #region import wf from decompressed folder

        /// <summary>
        /// Writes an uploaded file under uploads, recreating the folder part of its client-side
        /// name, and returns the written path. For example, "A/B/f.xaml" creates uploads\A and
        /// uploads\A\B, then writes f.xaml there. Only '/' is treated as a separator. Each folder
        /// and the final path must resolve inside uploads; otherwise it returns "", but folders
        /// created for earlier parts stay. It returns "" after logging any error.
        /// </summary>
        private async Task<string> MirrorWfInUploads(IFormFile file, bool deleteIfExists = false)
        {
            try
            {
                var currentPath = await GetUploadsPath();
                var uploadsRoot = currentPath;
                string fileName = file.FileName;

                if (fileName.Contains('/'))
                {
                    string[] allPathParts = fileName.Split('/');
                    IEnumerable<string> allPathPartsExceptFile = allPathParts.Take(allPathParts.Length - 1);
                    fileName = allPathParts.Last();

                    foreach (var pathPart in allPathPartsExceptFile)
                    {
                        string folderPath = Path.Combine(currentPath, pathPart);
                        if (!IsPathInsideFolder(uploadsRoot, folderPath))
                        {
                            return "";
                        }
                        if (!Directory.Exists(folderPath))
                        {
                            Directory.CreateDirectory(folderPath);
                        }
                        currentPath = folderPath;
                    }
                }

                var filePath = Path.Combine(currentPath, fileName);
                if (!IsPathInsideFolder(uploadsRoot, filePath))
                {
                    return "";
                }
                // `WriteAllBytes` overwrites anyway; `deleteIfExists` only removes the old file
                // first.
                if(deleteIfExists && System.IO.File.Exists(filePath))
                {
                    System.IO.File.Delete(filePath);
                }
                // The whole upload is buffered in memory before it is written.
                using (var memoryStream = new MemoryStream())
                {
                    await file.CopyToAsync(memoryStream);
                    var memoryBytes = memoryStream.ToArray();

                    System.IO.File.WriteAllBytes(filePath, memoryBytes);
                }
                return filePath;
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(HttpContext);
            }
            return "";
        }

        private static bool IsPathInsideFolder(string basePath, string path)
        {
            var baseFull = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()) && !baseFull.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            var targetFull = Path.GetFullPath(string.IsNullOrEmpty(path) ? "." : path);
            return targetFull.StartsWith(baseFull, StringComparison.Ordinal);
        }

        /// <summary>
        /// Unzips a file into a sibling folder named after it without its extension, so "U\wf.zip"
        /// goes to "U\wf". It returns null when the MIME type does not contain "zip" or on a logged
        /// error. With `deleteIfExists`, the old folder is removed first and errors such as a
        /// missing folder are ignored.
        /// </summary>
        private async Task<UnzipWfResponse> UnzipWf(FileInfo zipFile, bool deleteIfExists = false)
        {
            try
            {
                string mimeType = await zipFile.GetMimeType(HttpContext);
                if (!mimeType.Contains("zip"))
                {
                    return null;
                }

                UnzipWfResponse response = new UnzipWfResponse();

                var zipFileName = zipFile.FullName;
                var folderForUnzip = zipFileName.Remove(zipFileName.Length - zipFile.Extension.Length);
                if (deleteIfExists)
                {
                    try
                    {
                        Directory.Delete(folderForUnzip, true);
                    }
                    catch(Exception e) { }
                }
                if (!Directory.Exists(folderForUnzip))
                {
                    Directory.CreateDirectory(folderForUnzip);
                }
                try
                {
                    // On .NET Core, code-page encodings are available to `Encoding.GetEncoding`
                    // only after this provider is registered. The resulting encoding decodes names
                    // of entries not flagged as UTF-8.
                    System.Text.Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                    var encodingMode = Encoding.GetEncoding(850);
                    using (var archive = ZipFile.Open(zipFileName, ZipArchiveMode.Read, encodingMode))
                    {
                        foreach (ZipArchiveEntry entry in archive.Entries)
                        {
                            // Only `entry.Name` is used, so folders inside the archive are
                            // flattened. `ExtractToFile` without overwrite throws when a file with
                            // that name already exists. The catch then sets `AlreadyExists`, keeps
                            // the files already extracted, and still returns the folder path.
                            entry.ExtractToFile(Path.Combine(folderForUnzip, entry.Name));
                        }
                    }
                }
                catch
                {
                    response.AlreadyExists = true;
                }

                response.UnzipFolderPath = folderForUnzip;

                return response;
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(HttpContext);
            }
            return null;
        }
        #endregion

        #region Import Wf
        /// <summary>
        /// Uses the first ".xaml" file found, in enumeration order, and sends its full text to
        /// `GetWorkflowParameters`. Each parameter is projected with `ControlType` as the
        /// lower-cased `ControlTypeID`, a null default turned into "", and `VariableType` set to
        /// "Virtual" or "Workflow" by `IsVirtual`. Without a xaml file the model is returned
        /// unchanged; a null parameter list leaves `Parameters` null.
        /// </summary>
        private async Task<WorkflowDecompressModel> GetParametersFromXamlFile(WorkflowDecompressModel model, string folderPath)
        {
            try
            {
                var xamlFile = Directory.EnumerateFiles(folderPath).FirstOrDefault(a => Path.GetExtension(a) == ".xaml");
                if (xamlFile != null)
                {
                    List<WorkflowParameterDto> parameters = await _tasksService.GetWorkflowParameters(System.IO.File.ReadAllText(xamlFile));
                    var listParameters = parameters?.Select(a => new { a.Id, ControlType = a.ControlTypeID.ToString().ToLower(), DisplayName = a.DisplayName,
                                                                Name = a.Name, DefaultValue = a.DefaultValue ?? "", VariableType = (a.IsVirtual ? "Virtual" : "Workflow"), Description = a.Description });
                    model.Parameters = listParameters?.ToList();
                }
                return model;
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(HttpContext);
            }
            return null;
        }

        /// <summary>
        /// The icon is the ".bmp" with the xaml file's base name, so "Main.xaml" pairs with
        /// "Main.bmp". When that file is absent, the default image under the web root is used.
        /// Without a xaml file, `Icon` is left untouched.
        /// </summary>
        private async Task<WorkflowDecompressModel> GetIconInfoFromBmpFile(WorkflowDecompressModel model, string folderPath)
        {
            try
            {
                var xamlFile = Directory.EnumerateFiles(folderPath).FirstOrDefault(a => Path.GetExtension(a) == ".xaml");
                if (xamlFile != null)
                {
                    var iconWFPath = Path.Combine(folderPath, Path.GetFileNameWithoutExtension(xamlFile) + ".bmp");
                    if(System.IO.File.Exists(iconWFPath))
                    {
                        model.Icon = System.IO.File.ReadAllBytes(iconWFPath);
                    }
                    else
                    {
                        model.Icon = System.IO.File.ReadAllBytes(_env.WebRootPath + "/images/Administrator/Windows/default.png");
                    }
                }                
                
                return model;
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(HttpContext);
            }
            return null;
        }
        private async Task<WorkflowDecompressModel> GetWfNameFromXamlFile(WorkflowDecompressModel model, string folderPath)
        {
            try
            {
                var xamlFile = Directory.EnumerateFiles(folderPath).FirstOrDefault(a => Path.GetExtension(a) == ".xaml");
                if (xamlFile != null)
                {
                    // Stores the xaml base name, which `GetWorkflowDecompressedModel` uses to
                    // build the screenshot path.
                    model.WorkflowFileName = Path.GetFileNameWithoutExtension(xamlFile);
                }
                return model;
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(HttpContext);
            }
            return null;
        }
        public async Task<ActionResult> ImportWorkflowsPackageLoader()
        {
            try
            {
                return PartialView("UploadWorkflowsZipPackage");
            }
            catch (Exception exception)
            {
                await exception.LogFlowsterException(HttpContext);
            }
            return null;
        }
        /// <summary>
        /// Finds a category image from the path segments of an extracted entry. Without
        /// `skipLevels`, it keeps the first count − 4 segments. For example,
        /// ["Root","Sub","Disp","Ver","Date","f"] has 6 segments, so `diffLevel` is 1 and the
        /// result is "Root\Sub\". It stops early at a segment equal to `specificCategoryName`. With
        /// `skipLevels`, only the first segment is used. It returns null when the folder, an image
        /// file or an image MIME type is missing.
        /// </summary>
        private async Task<byte[]> GetCategoryIconBytes(string[] paths, bool skipLevels = false, string specificCategoryName = "")
        {
            try
            {
                var rootPath = await GetUploadsPath();
                var currentLevel = paths.Count();
                var initialLevelsCount = 5;
                string categoryPath = string.Empty;
                var diffLevel = currentLevel - initialLevelsCount;
                if (!skipLevels)
                {
                    // With fewer than four segments the loop never runs, and the search falls back
                    // to the uploads root itself.
                    for (var i = 0; i < diffLevel + 1; i++)
                    {
                        categoryPath += paths[i];
                        categoryPath += "\\";
                        if (specificCategoryName.Trim() != string.Empty && paths[i] == specificCategoryName) { break; }
                    }
                }
                else
                {
                    categoryPath = paths[0];
                    diffLevel = 0;
                }
                var fullPathCategory = Path.Combine(rootPath, categoryPath);
                if (Directory.Exists(fullPathCategory))
                {
                    string imagePattern = "*_category_image.*";
                    var categoryFiles = Directory.GetFiles(fullPathCategory, imagePattern);
                    if (categoryFiles.Length > 0)
                    {
                        // Only the first file matching the pattern is checked; other matches are
                        // ignored.
                        var categoryImagePath = categoryFiles[0];
                        var categoryImageInfo = new FileInfo(categoryImagePath);
                        var categoryImageMimeType = await categoryImageInfo.GetMimeType(HttpContext);
                        if (categoryImageMimeType.ToLower().Contains("image"))
                        {
                            var categoryImageBytes = System.IO.File.ReadAllBytes(categoryImagePath);
                            return categoryImageBytes;
                        }
                    }
                }
               
            }
            catch (Exception exception)
            {
                await exception.LogFlowsterException(HttpContext);
            }
            return null;
        }

        /// <summary>
        /// Reads the older package format. Details.txt is required, and its absence throws, which
        /// leads to null. ExportInfo.json is optional, and `FillInExportInfoOld` receives null info
        /// when it is absent.
        /// </summary>
        private async Task<WorkflowDecompressModel> ImportWfOld(WorkflowDecompressModel model, string folderPath)
        {
            try
            {
                var detailsPath = Path.Combine(folderPath, "Details.txt");
                string[] lines = System.IO.File.ReadAllLines(detailsPath);

                 var exportInfoPath = Path.Combine(folderPath, "ExportInfo.json");
                if (!System.IO.File.Exists(exportInfoPath))
                {
                    model = model.FillInExportInfoOld(null, lines);
                    return model; 
                }

                var workflowInfo = await SerializeHelper.GetWorkflowExportInfo(exportInfoPath, HttpContext);
                model = model.FillInExportInfoOld(workflowInfo, lines);
                
                return model;
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(HttpContext);
            }
            return null;
        }
        /// <summary>
        /// Reads the newer package format, where ExportInfo.json is required; without it the method
        /// returns null.
        /// </summary>
        private async Task<WorkflowDecompressModel> ImportWfNew(WorkflowDecompressModel model, string folderPath)
        {
            try
            {
                var exportInfoJsonFile = Path.Combine(folderPath, "ExportInfo.json");
                if (!System.IO.File.Exists(exportInfoJsonFile))
                {
                    return null;
                }

                var workflowInfo = await SerializeHelper.GetWorkflowExportInfo(exportInfoJsonFile, HttpContext);
                model = model.FillInExportInfoNew(workflowInfo);
                return model;
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(HttpContext);
            }
            return null;
        }

        /// <summary>
        /// Builds the model step by step. Parameters, icon and file name are read first, so
        /// `WorkflowFileName` is set before the screenshot path uses it. For example, "Main" gives
        /// "&lt;folder&gt;\MainScreenshot.bmp". `ZipName` is the unzip folder's name. The presence
        /// of Details.txt selects the old importer, and its absence selects the new one.
        /// </summary>
        private async Task<WorkflowDecompressModel> GetWorkflowDecompressedModel(UnzipWfResponse wfUnzip)
        {
            try
            {
                var wfUnzipFolder = new DirectoryInfo(wfUnzip.UnzipFolderPath);
                WorkflowDecompressModel model = new WorkflowDecompressModel();
                model = await GetParametersFromXamlFile(model, wfUnzip.UnzipFolderPath);

                model = await GetIconInfoFromBmpFile(model, wfUnzip.UnzipFolderPath);

                model = await GetWfNameFromXamlFile(model, wfUnzip.UnzipFolderPath);

                model.AlreadyExists = wfUnzip.AlreadyExists;
                model.ScreenshotPath = Path.Combine(wfUnzip.UnzipFolderPath, model.WorkflowFileName + "Screenshot.bmp");
                model.ZipName = wfUnzipFolder.Name;

                var detailsPath = Path.Combine(wfUnzip.UnzipFolderPath, "Details.txt");
                if (!System.IO.File.Exists(detailsPath))
                {                    
                    model = await ImportWfNew(model, wfUnzip.UnzipFolderPath);                    
                }
                else
                {                    
                    model = await ImportWfOld(model, wfUnzip.UnzipFolderPath);
                }
                return model;
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(HttpContext);
            }
            return null;
        }
        #endregion Import Wf


        /// <summary>
        /// Handles one chunk of a package upload. A call with `loaded` 0 or `aborted` set removes
        /// any leftover zip, and `aborted` then returns false. The chunk is appended while `loaded`
        /// &lt; `fileSize`, or always for files of 1 MiB or less. Extraction runs for small files,
        /// or when `loaded` equals `fileSize`, in which case nothing is appended. So a 2.5 MiB
        /// upload appends on the calls with `loaded` 0, 1 and 2 MiB, and imports on the call with
        /// 2.5 MiB.
        /// </summary>
        public async Task<bool>  ImportWorkflowsPackage(IFormFile workflowsPackage, int categoryId, bool isSnippets,
                                                        long loaded, long fileSize, bool aborted = false )
        {
            try
            {
                var uploadsPath = await GetUploadsPath();
                int maxChunkedSize = 1024 * 1024;

                var zipPath = Path.Combine(uploadsPath, workflowsPackage.FileName);
                // Both the zip path and the folder it will be extracted to must resolve inside
                // uploads.
                if (!IsPathInsideFolder(uploadsPath, zipPath)
                    || !IsPathInsideFolder(uploadsPath, Path.Combine(uploadsPath, Path.GetFileNameWithoutExtension(workflowsPackage.FileName))))
                {
                    return false;
                }
                // `|` evaluates both operands; the outcome is the same as with `||`.
                if(loaded==0 | aborted)
                {
                    if (System.IO.File.Exists(zipPath))
                    {
                        System.IO.File.Delete(zipPath);
                    }
                }

                if (aborted)
                {
                    return false;
                }

                if (loaded < fileSize || fileSize <= maxChunkedSize)
                {
                    await workflowsPackage.SaveToFile(uploadsPath, HttpContext, appendBytes: true);
                }
                if(fileSize <= maxChunkedSize || loaded == fileSize)
                {                    
                    var unzippedFolder = Path.GetFileNameWithoutExtension(workflowsPackage.FileName);
                    var unzippedFullPath = Path.Combine(uploadsPath, unzippedFolder);

                    var extractedEntries = await FileOperations.ZipExtractToPath(zipPath, unzippedFullPath, HttpContext, true);
                    // `GetFiles` searches only the top level of the extracted folder. The first
                    // info file creates or reuses the package's category under `categoryId`, whose
                    // value is then replaced so every workflow lands in that category.
                    string[] categoryInfoList = Directory.GetFiles(unzippedFullPath, "*_category_info.json");

                    if (categoryInfoList.Length > 0)
                        categoryId = await CreateTreeCategory(categoryInfoList[0], categoryId, isSnippets);
                    else
                        return false;

                    List<int> newTimestampIds = new List<int>();
                    if (extractedEntries != null && extractedEntries.Count > 0)
                    {
                        // Each entry is normalized to '/' and split, and the parts are rejoined
                        // with "\" after the uploads path. So "Root/Disp/Ver/f" becomes
                        // "<uploads>\Root\Disp\Ver\f", and the segments are also passed on for
                        // level handling.
                        var allEntries = extractedEntries.Select(a => a.Replace("\\", "/")).ToArray();
                        foreach (var entry in allEntries)
                        {
                            var paths = entry.Split('/');

                            List<string> allPaths = new List<string>();
                            allPaths.Add(uploadsPath);
                            allPaths.AddRange(paths);
                            string fullPathEntry = String.Join(@"\", allPaths);

                            var newTimestampId = await CreateWorkflowAtImport(fullPathEntry, categoryId, paths, isSnippets);
                            // Results of -1 or below mean no timestamp was created.
                            if (newTimestampId > -1)
                            {
                                newTimestampIds.Add(newTimestampId);
                            }
                        }

                        // Snippet-link repair and the user cache rebuild run only when at least
                        // one timestamp was created.
                        if (newTimestampIds.Count > 0)
                        {
                            await _instanceService.RepairBrokenLinksToSnippets(newTimestampIds);
                            _tasksService.CreateCacheForUsers();
                        }

                        // Success is reported even when no timestamp was created; an empty or null
                        // entry list falls through to false.
                        return true;
                    }
                }
            }
            catch (Exception exception)
            {
                await exception.LogFlowsterException(HttpContext);
            }
            return false;
        }

        /// <summary>
        /// Creates, or reuses, the category described by an exported info file. If `CategoryExists`
        /// returns an id above 0 for the same name under `parentId`, that id is returned with no
        /// icon lookup or permission change. Otherwise the info file's parent folder name is used
        /// as the first segment for `GetCategoryIconBytes`. For example,
        /// "&lt;uploads&gt;\Pkg\Root_category_info.json" searches uploads\Pkg. The new id then gets
        /// category permissions through `AddToCategoryPermissions`.
        /// </summary>
        private async Task<int> CreateTreeCategory(string categoryInfoPath, int parentId = -1, bool isSnippetCategory = false)
        {
            var contentBytes = System.IO.File.ReadAllBytes(categoryInfoPath);
            var contentInfo = Encoding.UTF8.GetString(contentBytes);

            var categoryObject = JsonConvert.DeserializeObject<WorkflowExportInfoCategory>(contentInfo);

            int existingCategoryId = await _tasksService.CategoryExists(categoryObject.Name, parentId);
            if (existingCategoryId > 0)
            {
                return existingCategoryId;
            }

            DirectoryInfo categoryDirInfo = new DirectoryInfo(categoryInfoPath);
            var categoryName = categoryDirInfo.Parent.Name;
            var icon = await GetCategoryIconBytes(new string[] { categoryName }, true);

            var newId = await _tasksService.CreateWorkflowCategory(new WorkflowCategoryDto
            {
                Name = categoryObject.Name,
                Description = categoryObject.Description,
                CategoryTranslations = categoryObject.CategoryTranslations,
                Icon = icon,
                ParentId = parentId,
                IsSnippetCategory = isSnippetCategory
            });

            await AddToCategoryPermissions(newId);

            return newId;
        }
    }
}
