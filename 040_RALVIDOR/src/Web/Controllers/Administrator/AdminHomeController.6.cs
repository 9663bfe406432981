/*
 * Serves the administrator pages with JSON, image and byte-array results for workflow categories,
 * info elements, parameter comparison and expression tools. Creating or editing a category or info
 * element follows one path: names and descriptions arrive as JSON jagged string arrays, an upload
 * is kept only if its content type contains "image" and is resized to 128×128, otherwise a default
 * PNG is read from the web root, translations are built, and the DTO goes to _tasksService.
 * Session keys "IsUserSuperAdminOrMaster" and "ListCategs" hold category permissions, and a newly
 * created category is added to that session list. Icon endpoints fall back to default PNG files
 * when stored bytes are missing or too short.
 */
namespace Web.Controllers.Administrator
{
    using System;
    using RALVIDOR.Flowster.Web.Services.Extensions;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;

    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
    using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
    using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.Web.Extensions;
    using RALVIDOR.Flowster.Web.Infrastructure;
    using RALVIDOR.Flowster.Web.Models.WorkflowTreeModels;
    using RALVIDOR.Flowster.Web.Services.Interfaces;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Mvc;

    using Newtonsoft.Json;

    #pragma warning disable 1591 // Disable warnings for missing code comments
    public partial class AdminHomeController : Controller
    {
        /// <summary>
        /// Returns the admin-visible categories as one flat list, built by expanding each root
        /// category through CategoriesRecursive at level 0, with roots taken in OrderIndex order.
        /// </summary>
        public async Task<JsonResult> GetCategoriesLines(bool includeSnippetCategories = true)
        {
            var result = new List<WorkflowCategoryDto>();
            // A session without "userID" sends -1 to GetAdminCategories rather than failing.
            var userID = HttpContext.Session.GetInt32("userID") ?? -1;
            var categories = await this._tasksService.GetAdminCategories(userID, includeSnippetCategories);

            // Only categories with ParentId -1 start a walk, so any other category appears only if
            // CategoriesRecursive reaches it from one of these roots.
            var rootCategories = categories.Where(o => o.ParentId == -1).OrderBy(o => o.OrderIndex).ToList();

            foreach (var rootCategory in rootCategories)
            {
                result.AddRange(await this.CategoriesRecursive(categories, rootCategory, 0));
            }

            return new JsonResult(result);
        }

        /// <summary>
        /// Orders the items from GetWorkflows(false) by OrderIndex, expands each through
        /// IterateCategory, and returns just the IdCategory/Name pairs; duplicate ids from
        /// different items are kept.
        /// </summary>
        public async Task<JsonResult> GetCategories()
        {
            var allcategs = await _tasksService.GetWorkflows(false);
            var allcats = new List<WorkflowCategoryDto>();
            allcategs = allcategs.OrderBy(o => o.OrderIndex).ToList();

            foreach (var cat in allcategs)
            {
                allcats.AddRange(IterateCategory(cat));
            }

            // Make everything {int|string}
            return new JsonResult(allcats.Select(a => new KeyValuePair<int, string>(a.IdCategory, a.Name)));
        }

        /// <summary>
        /// Loads the parameters of both workflow ids with the same GetParametersFromDB arguments
        /// and returns them as name/default-value pairs. The timestamp strings are copied into
        /// WorkflowPath1/2 unchanged.
        /// </summary>
        public async Task<JsonResult> CompareWorkflows(int wf1, int wf2, string timestamp1, string timestamp2)
        {
            var compareObject = new CompareModel();
            compareObject.WorkflowPath1 = timestamp1;
            compareObject.WorkflowPath2 = timestamp2;
            var listParameters1 = await _inboxService.GetParametersFromDB(wf1, true, -1, false);
            var listParameters2 = await _inboxService.GetParametersFromDB(wf2, true, -1, false);

            var parameters1 = new List<KeyValuePair<string, string>>();
            var parameters2 = new List<KeyValuePair<string, string>>();

            foreach (var param1 in listParameters1)
            {
                // A null DefaultValue becomes "", so a missing default and an empty default look
                // the same in the comparison.
                var keyValuePairToAdd = new KeyValuePair<string, string>(param1.Name, param1.DefaultValue?.ToString() ?? "");
                parameters1.Add(keyValuePairToAdd);
            }

            foreach (var param2 in listParameters2)
            {
                var keyValuePairToAdd = new KeyValuePair<string, string>(param2.Name, param2.DefaultValue?.ToString() ?? "");
                parameters2.Add(keyValuePairToAdd);
            }

            // Both sides are sorted by parameter name so the client can line them up. OrderBy is
            // stable, so parameters that share a name keep their load order.
            compareObject.Parameters1 = parameters1.OrderBy(a => a.Key).ToList();
            compareObject.Parameters2 = parameters2.OrderBy(a => a.Key).ToList();

            return new JsonResult(compareObject);
        }

        public async Task<JsonResult> CreateWorkflowCategory(IFormFile file, string name, string description, int parentId = -1, bool clearImage = false, bool isSnippets = false)
        {
            
            // Name and description must be JSON jagged string arrays. Element [0][0] becomes the
            // plain Name/Description and the full arrays feed the translations. For
            // [["A","x"],["B","y"]] the base Name is "A". Malformed JSON throws here, before
            // anything is saved.
            string[][] nameDeserialized = JsonConvert.DeserializeObject<string[][]>(name);
            string[][] descriptionDeserialized = JsonConvert.DeserializeObject<string[][]>(description);

            // Runs before the DTO is built, so a snippet flag sent with parentId -1 is dropped.
            if (parentId == -1)
            {
                isSnippets = false; // root categories cannot be snippet categories
            }

            // Clearing the image discards any upload, so the default icon below is stored instead.
            if (clearImage)
            {
                file = null;
            }

            // The check is a substring test on ContentType. A non-image upload is not rejected; it
            // is replaced by the default icon.
            if (file != null && !file.ContentType.Contains("image"))
                file = null;

            int result = -1;
            byte[] defaultArray = null;
            byte[] pictureBytes = null;

            // Only an accepted upload reaches ResizePicture, with a 128×128 target. Exactly one of
            // pictureBytes or defaultArray ends up non-null for the Icon below.
            if (file != null)
            {
                pictureBytes = await file.OpenReadStream()?.ResizePicture(HttpContext, 128, 128);
            }
            else
            {
                // Read synchronously from disk on every call without an upload; a missing file
                // throws here.
                defaultArray = System.IO.File.ReadAllBytes($"{_env.WebRootPath}/images/Administrator/Windows/default.png");
            }

            // process name/description translations
            var categoryTranslations = await CreateCategoryTranslations(nameDeserialized, TranslationFieldTypes.Name);
            // Name translations come first in the list, then description translations, both built
            // by the same helper with different field types.
            categoryTranslations.AddRange(await CreateCategoryTranslations(descriptionDeserialized, TranslationFieldTypes.Description));

            // The returned value is treated as the new category id and passed on unchanged to the
            // permission step and to the client.
            result = await _tasksService.CreateWorkflowCategory(new WorkflowCategoryDto()
            {
                Name = nameDeserialized[0][0],
                Description = descriptionDeserialized[0][0],
                ParentId = parentId,
                IsSnippetCategory = isSnippets,
                Icon = pictureBytes ?? defaultArray,
                CategoryTranslations = categoryTranslations
            });

            // Lets a non-super user see the category they just created within the current session,
            // without reloading permissions.
            await AddToCategoryPermissions(result);

            return new JsonResult(result);
        }

        /// <summary>
        /// Same upload, default-icon and translation steps as category creation, but with the
        /// ribbon default icon and no parent rule. Source, sandbox, width and height are stored as
        /// given.
        /// </summary>
        public async Task<JsonResult> CreateWorkflowInfoElement(IFormFile file, bool clearImage, string name, string description, int categoryId, InfoElementType type, string source, string sandbox, string width, string height)
        {
            string[][] nameDeserialized = JsonConvert.DeserializeObject<string[][]>(name);
            string[][] descriptionDeserialized = JsonConvert.DeserializeObject<string[][]>(description);

            if (clearImage)
            {
                file = null;
            }

            if (file != null && !file.ContentType.Contains("image"))
                file = null;

            byte[] defaultArray = null;
            byte[] pictureBytes = null;

            if (file != null)
            {
                pictureBytes =  await file.OpenReadStream()?.ResizePicture(HttpContext, 128, 128);
            }
            else
            {
                defaultArray = System.IO.File.ReadAllBytes($"{_env.WebRootPath}/images/Administrator/Ribbon/infoElement.png");
            }

            // process name/description translations
            var infoElementTranslations = await CreateInfoElementTranslations(nameDeserialized, TranslationFieldTypes.Name);
            infoElementTranslations.AddRange(await CreateInfoElementTranslations(descriptionDeserialized, TranslationFieldTypes.Description));

            var infoElement = new WorkflowInfoElementDto
            {
                Name = nameDeserialized[0][0],
                Description = descriptionDeserialized[0][0],
                CategoryId = categoryId,
                Type = type,
                Source = source,
                Sandbox = sandbox,
                Width = width,
                Height = height,
                Icon = pictureBytes ?? defaultArray,
                InfoElementTranslations = infoElementTranslations
            };

            var newInfoId = await _tasksService.CreateInfoElement(infoElement);
            // Called after the insert so user caches include the new element.
            _tasksService.CreateCacheForUsers();
            return new JsonResult(newInfoId);
        }

        /// <summary>
        /// Returns JSON false when the id does not exist; otherwise builds a full DTO with the
        /// given id and all fields replaced.
        /// </summary>
        public async Task<JsonResult> EditWorkflowInfoElement(IFormFile file, int id, bool clearImage, string name, string description, int categoryId, InfoElementType type, string source, string sandbox, string width, string height)
        {
            var info = await _tasksService.GetInfoElement(id);

            if (info == null)
                return new JsonResult(false);

            // deserialize name/description by language
            string[][] nameDeserialized = JsonConvert.DeserializeObject<string[][]>(name);
            string[][] descriptionDeserialized = JsonConvert.DeserializeObject<string[][]>(description);

            byte[] defaultArray = null;

            if (file != null && !file.ContentType.Contains("image"))
                file = null;

            byte[] pictureBytes = null;

            // Without an accepted upload, the DTO's Icon is the default ribbon image, not the
            // stored info.Icon.
            if (file != null)
            {
                pictureBytes = await file.OpenReadStream()?.ResizePicture(HttpContext, 128, 128);
            }
            else
            {
                defaultArray = System.IO.File.ReadAllBytes($"{_env.WebRootPath}/images/Administrator/Ribbon/infoElement.png");
            }

            // process name/description translations
            var infoElementTranslations = await CreateInfoElementTranslations(nameDeserialized, TranslationFieldTypes.Name);
            // Translations are rebuilt from the submitted arrays in full, names first then
            // descriptions.
            infoElementTranslations.AddRange(await CreateInfoElementTranslations(descriptionDeserialized, TranslationFieldTypes.Description));

            var infoElement = new WorkflowInfoElementDto
            {
                Id = id,
                Name = nameDeserialized[0][0],
                Description = descriptionDeserialized[0][0],
                CategoryId = categoryId,
                Type = type,
                Source = source,
                Sandbox = sandbox,
                Width = width,
                Height = height,
                Icon = pictureBytes ?? defaultArray,
                InfoElementTranslations = infoElementTranslations
            };

            var result = await _tasksService.EditInfoElement(infoElement);

            return new JsonResult(result);
        }

        /// <summary>
        /// Moves the element to another category and then rebuilds user caches; the service result
        /// is returned as is.
        /// </summary>
        public async Task<JsonResult> MoveWorkflowInfoElement(int id, int categoryId)
        {
            var result = await _tasksService.MoveInfoElement(id, categoryId);
            _tasksService.CreateCacheForUsers();
            return new JsonResult(result);
        }

        /// <summary>
        /// Copies an existing info element under a new multilingual name. Everything else,
        /// including icon, description translations and user/group rights, is taken from the source
        /// element.
        /// </summary>
        public async Task<JsonResult> CloneWorkflowInfoElement(int id, string name)
        {
            var info = await _tasksService.GetInfoElement(id);

            if (info == null)
                return new JsonResult(false);

            // deserialize name/description by language
            string[][] nameDeserialized = JsonConvert.DeserializeObject<string[][]>(name);

            // process name translations
            var infoElementTranslations = await CreateInfoElementTranslations(nameDeserialized, TranslationFieldTypes.Name);

            // add description translations
            var descriptions = info.InfoElementTranslations.Where(x => x.TranslationFieldType == TranslationFieldTypes.Description).Select(x=>new InfoElementTranslations { Language = x.Language,  
                           LanguageId = x.LanguageId , TranslationFieldType = x.TranslationFieldType, TranslationValue = x.TranslationValue});
            // Description translations are copied into new objects carrying language, field type
            // and value, leaving out any identity of the source rows.
            infoElementTranslations.AddRange(descriptions);

            var infoRights = await _userService.GetRightsForInfoElement(info.Id);
            // Users from Item1 are tagged false and groups from Item2 true. Union removes only
            // identical tuples, so user 5 and group 5 both stay, while a user listed twice appears
            // once.
            var userAndGroupIds = infoRights.Item1.Select(x => (x.Id, false)).Union(infoRights.Item2.Select(x => (x.Id, true))).ToList();

            // No Id is set, so CreateInfoElement inserts a new row; Description is the source's
            // base value, not one from the name array.
            var infoElement = new WorkflowInfoElementDto
            {
                Name = nameDeserialized[0][0],
                Description = info.Description,
                CategoryId = info.CategoryId,
                Type = info.Type,
                Source = info.Source,
                Sandbox = info.Sandbox,
                Width = info.Width,
                Height = info.Height,
                Icon = info.Icon,
                InfoElementTranslations = infoElementTranslations
            };

            var infoId = await _tasksService.CreateInfoElement(infoElement);

            // Rights are saved against the new id; the result of this save is not part of the
            // response.
            var result = await _userService.SaveInfoElementUserRights(infoId, userAndGroupIds);
            _tasksService.CreateCacheForUsers();
            // The client only learns whether the insert produced a positive id.
            return new JsonResult(infoId > 0);
        }

        /// <summary>
        /// Stored category bytes are used only when there are more than two of them; null or
        /// shorter arrays get the default window icon. Both branches are served as image/png.
        /// </summary>
        public async Task<FileContentResult> GetTreeImage(int categoryId)
        {
            var categ = await _tasksService.GetWorkflowCategoryImage(categoryId);
            
            if (categ != null && categ.Count() > 2)
            {
                return File(categ, "image/png");
            }
            else
            {
                var iconArray = System.IO.File.ReadAllBytes($"{_env.WebRootPath}/images/Administrator/Windows/default.png");
                return File(iconArray, "image/png");
            }
        }

        /// <summary>
        /// When info or info.Icon is null, the lifted comparison is false and the ribbon default is
        /// served.
        /// </summary>
        public async Task<FileContentResult> GetInfoElementTreeImage(int infoElementId)
        {
            var info = await _tasksService.GetInfoElement(infoElementId);
            if (info != null && info.Icon?.Count() > 2)
            {
                return File(info.Icon, "image/png");
            }
            else
            {
                var iconArray = System.IO.File.ReadAllBytes($"{_env.WebRootPath}/images/Administrator/Ribbon/infoElement.png");
                return File(iconArray, "image/png");
            }
        }

        /// <summary>
        /// Returns the resized bytes of an image upload for preview without storing anything, or
        /// null when there is no file or it is not an image.
        /// </summary>
        public async Task<byte[]> ShowWorkflowUploadImage(IFormFile file)
        {
            if (file == null || !file.ContentType.Contains("image"))
            {
                return null;
            }

            byte[] memoryValues = null;

            if (file != null)
            {
                memoryValues = await file.OpenReadStream()?.ResizePicture(HttpContext, 128, 128);
            }

            return memoryValues;
        }

        /// <summary>
        /// Behaves like ShowWorkflowUploadImage: null for a missing or non-image file, else the
        /// 128×128 resized bytes.
        /// </summary>
        public async Task<byte[]> ShowTempImage(IFormFile file)
        {
            if (file == null || !file.ContentType.Contains("image"))
            {
                return null;
            }

            byte[] memoryValues = null;

            using (var ms = new MemoryStream())
            {
                if (file != null)
                {
                    memoryValues = await file.OpenReadStream()?.ResizePicture(HttpContext, 128, 128);
                }
            }

            return memoryValues;
        }

        /// <summary>
        /// Byte-array form of GetTreeImage, using the same more-than-two-bytes rule and default
        /// window icon.
        /// </summary>
        public async Task<byte[]> GetTreeImage64Base(int categoryId)
        {
            var categ = await _tasksService.GetWorkflowCategoryImage(categoryId);

            if (categ != null && categ.Count() > 2)
            {
                return categ;
            }
            else
            {
                var iconArray = System.IO.File.ReadAllBytes($"{_env.WebRootPath}/images/Administrator/Windows/default.png");
                return iconArray;
            }
        }

        /// <summary>
        /// Byte-array form of GetInfoElementTreeImage, using the same rule and ribbon default.
        /// </summary>
        public async Task<byte[]> GetInfoElementTreeImage64Base(int infoElementId)
        {
            var info = await _tasksService.GetInfoElement(infoElementId);
            if (info != null && info.Icon?.Count() > 2)
            {
                return info.Icon;
            }
            else
            {
                var iconArray = System.IO.File.ReadAllBytes($"{_env.WebRootPath}/images/Administrator/Ribbon/infoElement.png");
                return iconArray;
            }
        }

        /// <summary>
        /// Workflow icon lookup by timestamp id; anything of two bytes or fewer falls back to the
        /// default window icon.
        /// </summary>
        public async Task<byte[]> GetWorkflowIconBytes(int timestampId)
        {
            var workflow = await _tasksService.GetWorkflowIcon(timestampId);

            if (workflow != null && workflow.Count() > 2)
            {
                return workflow;
            }
            else
            {
                var iconArray = System.IO.File.ReadAllBytes($"{_env.WebRootPath}/images/Administrator/Windows/default.png");
                return iconArray;
            }
        }
        /// <summary>
        /// Same lookup as GetWorkflowIconBytes, served as image/png.
        /// </summary>
        public async Task<FileContentResult> GetWorkflowIcon(int timestampId)
        {
            var workflow = await _tasksService.GetWorkflowIcon(timestampId);
            if (workflow != null && workflow.Count() > 2)
            {
                return File(workflow, "image/png");
            }
            else
            {
                var iconArray = System.IO.File.ReadAllBytes($"{_env.WebRootPath}/images/Administrator/Windows/default.png");
                return File(iconArray, "image/png");
            }
        }

        #region Private Functions

        /// <summary>
        /// Super admins or masters pass for any id. Others pass only if the id is in the session
        /// "ListCategs" list; a missing list denies.
        /// </summary>
        private bool HasCategoryPermission(int id)
        {
            bool isSuperAdminOrMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");

            if (isSuperAdminOrMaster)
            {
                return true;
            }
            else
            {
                var catList = HttpContext.Session.GetObjectFromJson<List<int>>("ListCategs");
                if (catList == null)
                    return false;

                return catList.Contains(id);
            }
        }

        /// <summary>
        /// Appends a newly created category id to the session permission list for non-super users.
        /// Ids below 0 are ignored, and super users are skipped because HasCategoryPermission
        /// already lets them through.
        /// </summary>
        private async Task AddToCategoryPermissions(int id)
        {
            if (id > -1)
            {
                bool isSuperMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");

                if (!isSuperMaster)
                {
                    // A missing list starts empty. An id already present is added again, with no
                    // duplicate check.
                    var categIds = HttpContext.Session.GetObjectFromJson<List<int>>("ListCategs") ?? new List<int>();

                    categIds.Add(id);

                    // The list is written back so the addition persists in the session for later
                    // HasCategoryPermission checks.
                    HttpContext.Session.SetObjectAsJson("ListCategs", categIds);
                }
            }
        }
 
        #endregion

        /// <summary>
        /// Whichever branch is taken, GetWorkflowsTree receives forPermissionsPage, skipSnippets
        /// and id unchanged. The result therefore depends on those arguments and on what
        /// GetWorkflowsTree does itself.
        /// </summary>
        public async Task<JsonResult> GetWorkflowsCategoriesTree(int id = -1, bool forPermissionsPage = false, bool skipSnippets = false)
        {
            if (forPermissionsPage)
            {
                return await GetWorkflowsTree(forPermissionsPage, skipSnippets, id);
            }
            bool isSuperMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");

            if (!isSuperMaster)
            {
                var categIds = HttpContext.Session.GetObjectFromJson<List<int>>("ListCategs");

                if (categIds != null && categIds.Count > 0)
                {
                    return await GetWorkflowsTree(forPermissionsPage, skipSnippets, id);
                }
            }

            return await GetWorkflowsTree(forPermissionsPage, skipSnippets, id);
        }

        /// <summary>
        /// Same body and arguments as GetWorkflowsCategoriesTree.
        /// </summary>
        public async Task<JsonResult> GetWorkflowsCategoriesTreeNoWheelIcon(int id = -1, bool forPermissionsPage = false, bool skipSnippets = false)
        {
            if (forPermissionsPage)
            {
                return await GetWorkflowsTree(forPermissionsPage, skipSnippets, id);
            }
            bool isSuperMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");

            if (!isSuperMaster)
            {
                var categIds = HttpContext.Session.GetObjectFromJson<List<int>>("ListCategs");

                if (categIds != null && categIds.Count > 0)
                {
                    return await GetWorkflowsTree(forPermissionsPage, skipSnippets, id);
                }
            }

            return await GetWorkflowsTree(forPermissionsPage, skipSnippets, id);
        }


        /// <summary>
        /// Gets the substring bounded by specified characters split by token.
        /// </summary>
        /// <param name="input">The input string.</param>
        /// <param name="start">The starting character.</param>
        /// <param name="end">The ending character.</param>
        private IEnumerable<string> GetSubStrings(string input, string start, string end)
        {
            // Both delimiters are escaped and the lazy group stops at the first end delimiter. For
            // "a %x% b %y%" this yields "x" and "y". For "%a%b%" it yields only "a", because the
            // closing % of the first match is consumed. "%%" yields an empty string, and "." does
            // not cross line breaks.
            Regex r = new Regex(Regex.Escape(start) + "(.*?)" + Regex.Escape(end));
            MatchCollection matches = r.Matches(input);
            // Results are yielded lazily, so the regex runs only when the caller enumerates them.
            foreach (Match match in matches)
                yield return match.Groups[1].Value;
        }

        /// <summary>
        /// Returns the %-delimited tokens found in text, in order of appearance, with duplicates
        /// kept.
        /// </summary>
        public JsonResult GetMatches(string text)
        {
            var enumerableMatches = GetSubStrings(text, "%", "%");
            var listResults = enumerableMatches.ToList();
            return new JsonResult(listResults);
        }

        /// <summary>
        /// Passes the expression to the service and returns its string result unchanged.
        /// </summary>
        public async Task<JsonResult> EvaluateExpression(string expression)
        {
            string result = await _tasksService.EvaluateExpression(expression);
            return new JsonResult(result);
        }

        /// <summary>
        /// Returns true/false for a successful match. Any exception, such as an invalid pattern or
        /// a null argument, gives JSON null, so the client can tell a bad pattern from a non-match.
        /// </summary>
        public JsonResult TestRegexMatch(string pattern, string input)
        {
            try
            {
                var result = Regex.IsMatch(input, pattern);
                return new JsonResult(result);
            }
            catch (Exception)
            {
            }

            return new JsonResult(null);
        }

        public async Task<JsonResult> SaveEvaluateExpression(VisibilityExpressionVM visibility)
        {
            // Deserialized before CustomRegexMessage is overwritten below, because the full array
            // is still needed for the translations.
            string[][] customRegexMessageDeserialized = JsonConvert.DeserializeObject<string[][]>(visibility.CustomRegexMessage);

            // The stored message becomes element [0][0]; the other entries survive only as
            // translations.
            visibility.CustomRegexMessage = customRegexMessageDeserialized[0][0];

            var configTranslations = await CreateParameterConfigTranslations(customRegexMessageDeserialized, TranslationFieldTypes.CustomRegexMessage);

            visibility.WfParameterConfigTranslations = configTranslations;

            bool result = await _tasksService.SaveEvaluateVisibilityExpression(visibility);
            return new JsonResult(result);
        }
    }
}
#pragma warning restore 1591
