/*
 * Admin-area MVC controller that serves partial views and JSON endpoints for editing workflow
 * categories and workflow parameters, and for handing a workflow to the designer through a
 * checkout. Per-user context (short username, domain, user id) and navbar state are read from and
 * written to HttpContext.Session rather than kept in the controller. Edits that carry translations
 * arrive as JSON arrays of [value, languageId] pairs; the private Create*Translations helpers turn
 * them into typed translation entities, and the first pair's value also becomes the untranslated
 * default field. Persistence, lookups, caching and reporting updates are all delegated to the
 * injected services.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Infrastructure.Models;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyModel;
using Microsoft.Net.Http.Headers;
using Newtonsoft.Json;
using Web.Models;
using Web.Services;

#endregion

namespace Web.Controllers.Administrator
{
    public partial class AdminHomeController : Controller
    {
        /// <summary>
        /// Assigned only in Index, where it wraps the current session; other actions do not read
        /// it.
        /// </summary>
        private NavbarStyle _navbarStyle;
        private readonly ITasksService _tasksService;
        private readonly IInboxService _inboxService;
        private readonly IGVService _gvService;
        private readonly IUserService _userService;
        private readonly IApprovalService _approvalService;
        private readonly IScriptsService _scriptsService;
        private readonly IHostingEnvironment _env;
        private readonly IInstanceService _instanceService;
        private readonly IReportingService _reportingService;
        private readonly ITaskScheduledService _scheduledService;
        private readonly ISessionService _sessionService;
        private readonly IPermissionsService _permissionsService;
        private readonly IConfiguration _configuration;

        /// <summary>
        /// Dependencies arrive through ASP.NET Core dependency injection, and each one is stored
        /// unchanged for the actions below.
        /// </summary>
        public AdminHomeController(ITasksService tasksService, IInboxService inboxService, IGVService gvService,
            IUserService userService, IApprovalService approvalService, IScriptsService scriptsService
            , IHostingEnvironment env, IInstanceService instanceService, IReportingService reportingService, ITaskScheduledService scheduledService
            , ISessionService sessionService, IConfiguration configuration, IPermissionsService permissionsService)
        {
            _tasksService = tasksService;
            _inboxService = inboxService;
            _gvService = gvService;
            _userService = userService;
            _approvalService = approvalService;
            _scriptsService = scriptsService;
            _env = env;
            _instanceService = instanceService;
            _reportingService = reportingService;
            _scheduledService = scheduledService;
            _sessionService = sessionService;
            _configuration = configuration;
            _permissionsService = permissionsService;
        }


        public IActionResult Index()
        {
            // Resets the navbar state held in session before marking the admin home entry as the
            // active one.
            _navbarStyle = new NavbarStyle(HttpContext.Session);
            _navbarStyle.ClearNavbar();

            HttpContext.Session.SetString("AdminHome", "active");
            return View();
        }

        /// <summary>
        /// The caller's name is appended to the OverviewTabs folder, so it selects which tab view
        /// renders; for example, "General" renders OverviewTabs/General.
        /// </summary>
        public IActionResult GetTabPartialView(string name)
        {
            return PartialView("OverviewTabs/" + name);
        }

        /// <summary>
        /// Reuses the UserAssignments tab, and the two ViewData flags let that view switch into
        /// info-element mode and tell a new element from an existing one.
        /// </summary>
        public IActionResult GetInfoElementUserRightsPartialView(bool isNewInfoElement = false)
        {
            ViewData["IsNewInfoElement"] = isNewInfoElement;
            ViewData["IsInfoElement"] = true;
            return PartialView("OverviewTabs/UserAssignments");
        }

        public IActionResult ClientApps(string domain)
        {
            return PartialView();
        }

        /// <summary>
        /// Super admins get the view with no permission data. Every other user gets two parallel
        /// lists: Permissions[i] is a permission granted to at least one of the user's groups, and
        /// Categories[i] holds the category ids mapped to that same permission.
        /// </summary>
        public async Task<IActionResult> Overview()
        {
            string username = HttpContext.Session.GetString("shortUsername");
            string domain = HttpContext.Session.GetString("domain");
            bool isSuperAdmin = await _userService.IsUserSuperAdmin(username, domain);
            if (!isSuperAdmin)
            {
                int? userId = HttpContext.Session.GetInt32("userID");
                var userGroups = await _userService.GetGroupsForUser(username, true, domain);
                var permissions = await _permissionsService.GetPermissions();
                List<PermissionDto> _permissions = new List<PermissionDto>();
                List<List<int>> _categories_permissions = new List<List<int>>();
                foreach (PermissionDto p in permissions)
                {
                    // Reloads each permission by id; this copy feeds the per-group "selected"
                    // flags built just below, while the membership test uses the listed copy p.
                    var result = await _permissionsService.GetPermissionById(p.Id);
                    PermissionDto permission = result;
                    JsonResult res = new JsonResult((from a in userGroups
                                                     select new
                                                     {
                                                         n = a.Name,
                                                         s = (permission?.IdGroup.Contains(a.Id)).Value ? "selected" : "",
                                                         v = a.Id
                                                     }).ToList());
                    // The break after the first matching group keeps each permission in the lists
                    // only once. For example, a permission with IdGroup [3, 7] seen by a user in
                    // groups 7 and 3 is added on group 7 and never rechecked.
                    foreach (var group in userGroups)
                    {
                        if (p.IdGroup.Contains(group.Id))
                        {
                            _permissions.Add(p);
                            List<int> currentListCategs = await _permissionsService.GetMappedCategoriesForPermission(p.Id);
                            if (currentListCategs.Count == 0) currentListCategs = new List<int>();
                            _categories_permissions.Add(currentListCategs);
                            break;
                        }
                    }


                }
                // The views read both lists by index, so they must stay the same length and in the
                // same order.
                ViewData["Categories"] = _categories_permissions;
                ViewData["Permissions"] = _permissions;
            }
            return PartialView();
        }

        public IActionResult ComposeSqlConnection()
        {
            return PartialView("ComposeSqlConnectionPartial");
        }

        /// <summary>
        /// Both name and description are JSON arrays of [text, languageId] rows. For example, name
        /// = [["Sales","1"],["Vertrieb","2"]] sets Name to "Sales" and adds two Name translations
        /// for languages 1 and 2. Returns the service's edit result, or false when no category has
        /// the given id.
        /// </summary>
        public async Task<JsonResult> EditWorkflowCategory(IFormFile file, int id, string name, 
            string description, bool clearImage = false, int parentId = -1)
        {
            var nameDeserialized = JsonConvert.DeserializeObject<string[][]>(name);

            var descriptionDeserialized = JsonConvert.DeserializeObject<string[][]>(description);

            // An explicit clear takes precedence, so any file uploaded in the same request is
            // ignored.
            if (clearImage)
                file = null;

            // A non-image upload is dropped silently; with clearImage false, neither icon branch
            // below runs and the stored icon is kept.
            if (file != null && !file.ContentType.Contains("image"))
                file = null;


            // Name rows and description rows go into one list and are told apart only by their
            // TranslationFieldType.
            List<CategoryTranslation> categoryTranslations = await CreateCategoryTranslations(nameDeserialized, TranslationFieldTypes.Name);

            categoryTranslations.AddRange(await CreateCategoryTranslations(descriptionDeserialized, TranslationFieldTypes.Description));


            var categoryFound = await _tasksService.GetCategoryById(id, -2);
            if (categoryFound != null)
            {
                // The first row of each array supplies the default field, so both arrays need at
                // least one row or the indexing throws.
                categoryFound.Name = nameDeserialized[0][0];
                categoryFound.Description = descriptionDeserialized[0][0];
				

				// Uploaded images are resized to 128×128 before they are stored as the icon.
				if (file != null)
                    categoryFound.Icon = await file.OpenReadStream()?.ResizePicture(HttpContext, 128, 128);
                else if (clearImage)
                {
                    categoryFound.Icon = null;
                }


                // The complete translation list built above is assigned to the category in place
                // of its current one.
                categoryFound.CategoryTranslations = categoryTranslations;



                var result = await _tasksService.EditWorkflowCategory(categoryFound);

                // The user cache is rebuilt after the edit, and also on the not-found path below.
                _tasksService.CreateCacheForUsers();
                return new JsonResult(result);
            }

            _tasksService.CreateCacheForUsers();

            return new JsonResult(false);


        }

        /// <summary>
        /// Maps each [value, languageId] row to a translation in input order. A language id that is
        /// not numeric makes int.Parse throw a FormatException, and a row with fewer than two
        /// entries throws an index error. An empty array gives an empty list.
        /// </summary>
        private async Task<List<InfoElementTranslations>> CreateInfoElementTranslations(string[][] valuesDeserialized, TranslationFieldTypes translationFieldType)
        {
            List<InfoElementTranslations> result = new List<InfoElementTranslations>();

            for (int i = 0; i < valuesDeserialized.Length; i++)
            {
                InfoElementTranslations translation = new InfoElementTranslations
                {
                    TranslationValue = valuesDeserialized[i][0],
                    LanguageId = int.Parse(valuesDeserialized[i][1]),
                    TranslationFieldType = translationFieldType
                };
                result.Add(translation);
            }
            return result;
        }

        /// <summary>
        /// Produces category translations with the same row mapping; EditWorkflowCategory calls it
        /// once for Name rows and once for Description rows.
        /// </summary>
        private async Task<List<CategoryTranslation>> CreateCategoryTranslations(string[][] valuesDeserialized, TranslationFieldTypes translationFieldType)
        {
            List<CategoryTranslation> result = new List<CategoryTranslation>();

            for (int i = 0; i < valuesDeserialized.Length; i++)
            {
                CategoryTranslation translation = new CategoryTranslation
                {
                    TranslationValue = valuesDeserialized[i][0],
                    LanguageId = int.Parse(valuesDeserialized[i][1]),
                    TranslationFieldType = translationFieldType
                };
                result.Add(translation);
            }
            return result;
        }

        /// <summary>
        /// Produces workflow display-name translations from [value, languageId] rows, with the same
        /// parsing rules and exceptions.
        /// </summary>
        private async Task<List<WfDisplayNameTranslation>> CreateDisplayNameTranslations(string[][] valuesDeserialized, TranslationFieldTypes translationFieldType)
        {
            List<WfDisplayNameTranslation> result = new List<WfDisplayNameTranslation>();

            for (int i = 0; i < valuesDeserialized.Length; i++)
            {
                WfDisplayNameTranslation translation = new WfDisplayNameTranslation
                {
                    TranslationValue = valuesDeserialized[i][0],
                    LanguageId = int.Parse(valuesDeserialized[i][1]),
                    TranslationFieldType = translationFieldType
                };
                result.Add(translation);
            }
            return result;
        }


        /// <summary>
        /// Produces workflow timestamp translations from [value, languageId] rows, with the same
        /// parsing rules and exceptions.
        /// </summary>
        private async Task<List<WfTimestampTranslation>> CreateTimestampTranslations(string[][] valuesDeserialized, TranslationFieldTypes translationFieldType)
        {
            List<WfTimestampTranslation> result = new List<WfTimestampTranslation>();

            for (int i = 0; i < valuesDeserialized.Length; i++)
            {
                WfTimestampTranslation translation = new WfTimestampTranslation
                {
                    TranslationValue = valuesDeserialized[i][0],
                    LanguageId = int.Parse(valuesDeserialized[i][1]),
                    TranslationFieldType = translationFieldType
                };
                result.Add(translation);
            }
            return result;
        }

        /// <summary>
        /// Produces parameter-group translations from [value, languageId] rows, with the same
        /// parsing rules and exceptions.
        /// </summary>
        private async Task<List<WfParameterGroupTranslation>> CreateParameterGroupTranslations(string[][] valuesDeserialized, TranslationFieldTypes translationFieldType)
        {
            List<WfParameterGroupTranslation> result = new List<WfParameterGroupTranslation>();

            for (int i = 0; i < valuesDeserialized.Length; i++)
            {
                WfParameterGroupTranslation translation = new WfParameterGroupTranslation
                {
                    TranslationValue = valuesDeserialized[i][0],
                    LanguageId = int.Parse(valuesDeserialized[i][1]),
                    TranslationFieldType = translationFieldType
                };
                result.Add(translation);
            }
            return result;
        }

        /// <summary>
        /// Produces parameter translations; SaveParameterDisplayName uses it with the DisplayName
        /// field type and SaveParameterHelp with Description.
        /// </summary>
        private async Task<List<WfParameterTranslation>> CreateParameterTranslations(string[][] valuesDeserialized, TranslationFieldTypes translationFieldType)
        {
            List<WfParameterTranslation> result = new List<WfParameterTranslation>();

            for (int i = 0; i < valuesDeserialized.Length; i++)
            {
                WfParameterTranslation translation = new WfParameterTranslation
                {
                    TranslationValue = valuesDeserialized[i][0],
                    LanguageId = int.Parse(valuesDeserialized[i][1]),
                    TranslationFieldType = translationFieldType
                };
                result.Add(translation);
            }
            return result;
        }

        /// <summary>
        /// Produces parameter-config translations from [value, languageId] rows, with the same
        /// parsing rules and exceptions.
        /// </summary>
        private async Task<List<WfParameterConfigTranslation>> CreateParameterConfigTranslations(string[][] valuesDeserialized, TranslationFieldTypes translationFieldType)
        {
            List<WfParameterConfigTranslation> result = new List<WfParameterConfigTranslation>();

            for (int i = 0; i < valuesDeserialized.Length; i++)
            {
                WfParameterConfigTranslation translation = new WfParameterConfigTranslation
                {
                    TranslationValue = valuesDeserialized[i][0],
                    LanguageId = int.Parse(valuesDeserialized[i][1]),
                    TranslationFieldType = translationFieldType
                };
                result.Add(translation);
            }
            return result;
        }

        /// <summary>
        /// Passes the bound view model directly to the tasks service and returns its result as
        /// JSON.
        /// </summary>
        public async Task<JsonResult> SaveWorkflowParameterValues(WorkflowParameterEditVM wfParameter)
        {
            var result = await _tasksService.SaveWorkflowParameterValues(wfParameter);
            return new JsonResult(result);
        }

        /// <summary>
        /// Saves the display-name translations together with the default name taken from the first
        /// row. It then sends that name to reporting, with wfid passed on as the timestamp id.
        /// </summary>
        public async Task<JsonResult> SaveParameterDisplayName(int id, string displayName, int wfid)
        {
            var displayNameDeserialized = JsonConvert.DeserializeObject<string[][]>(displayName);

            List<WfParameterTranslation> parameterTranslations =
                await CreateParameterTranslations(displayNameDeserialized, TranslationFieldTypes.DisplayName);



            ParameterSmallInfoVM info = new ParameterSmallInfoVM();
            info.Id = id;
            info.Type = SaveType.DisplayName;
            info.DisplayName = displayNameDeserialized[0][0];
            info.WfParameterTranslations = parameterTranslations;
            bool result = await _tasksService.SaveParameterInfo(info);
            // Runs after the parameter save. Its outcome is not awaited into the response, so the
            // returned flag reflects only SaveParameterInfo; any reporting exception is logged
            // inside UpdateParameterDN.
            await UpdateParameterDN(wfid, id, info.DisplayName);

            return new JsonResult(result);
        }

        /// <summary>
        /// Any exception from the reporting service is logged with the request context and turned
        /// into a false JSON result, not rethrown.
        /// </summary>
        public async Task<JsonResult> UpdateParameterDN(int timestampId, int parameterId, string newDN)
        {
            try
            {
                bool result = await _reportingService.UpdateReportingParameterDN(timestampId, parameterId, newDN);

                return Json(result);
            }
            catch (Exception e)
            {
                await RALVIDOR.Flowster.Web.Extensions.LogExceptionExtension.LogFlowsterException(e, HttpContext);
            }

            return Json(false);
        }

        /// <summary>
        /// The SaveType tells the service which single field of the small info model to persist. A
        /// null isOptional is stored as false.
        /// </summary>
        public async Task<JsonResult> SaveParameterIsOptional(int id, bool? isOptional)
        {
            ParameterSmallInfoVM info = new ParameterSmallInfoVM();
            info.Id = id;
            info.Type = SaveType.Optional;
            info.IsOptional = isOptional == true;
            bool result = await _tasksService.SaveParameterInfo(info);
            return new JsonResult(result);
        }

        /// <summary>
        /// Same pattern as SaveParameterIsOptional, using SaveType.Hidden; a null isHidden is
        /// stored as false.
        /// </summary>
        public async Task<JsonResult> SaveParameterHideOption(int id, bool? isHidden)
        {
            ParameterSmallInfoVM info = new ParameterSmallInfoVM();
            info.Id = id;
            info.Type = SaveType.Hidden;
            info.IsHidden = isHidden == true;
            bool result = await _tasksService.SaveParameterInfo(info);
            return new JsonResult(result);
        }

        /// <summary>
        /// The service returns the id of the user holding the checkout. Only a positive id is
        /// resolved to that user's display name; zero or a negative id yields the literal "-1".
        /// </summary>
        public async Task<string> CheckWfCheckout(int id)
        {
            var userId = await _tasksService.CheckWfCheckout(id);

            if (userId > 0)
            {
                var user = await _inboxService.GetUserById(userId);
                return user.DisplayName;
            }


            return "-1";
        }

        /// <summary>
        /// Builds the encrypted, URL-encoded token the web designer opens with. With addflag set, a
        /// checkout flag for the session user is added next to any existing ones. Otherwise every
        /// existing checkout flag on the workflow is removed first, so the caller takes over the
        /// checkout. Any exception, including a missing userID in session, makes the method return
        /// an empty string.
        /// </summary>
        public async Task<string> GetWfCheckoutInfo(int id, bool isnew, bool addflag)
        {
            try
            {
                AppSettings appSettings = _sessionService.GetValueForKey<AppSettings>("AppSettings") as AppSettings;
                // When the session copy of the settings has no REST API address, it falls back to
                // RestApiOptions:BaseAddress from configuration.
                if (appSettings.RestApiAddress == null)
                {
                    appSettings.RestApiAddress = _configuration.GetValue<string>("RestApiOptions:BaseAddress");
                }

                var userId = HttpContext.Session.GetInt32("userID");
                if (addflag)
                {
                    // Each flag records the workflow id, the session user and the address returned
                    // by Network.GetLocalIp.
                    await _tasksService.AddCheckoutFlag(id, userId.Value, RALVIDOR.Products.Network.GetLocalIp());
                }
                else
                {

                    var ts = await _tasksService.GetWorkflowTimestamp(id);

                    // Clears the flag of every user currently holding the checkout before the
                    // caller's flag is added.
                    foreach (var s in ts.CheckoutUsers)
                    {
                        await _tasksService.RemoveCheckoutFlag(s.ID);
                    }
                    await _tasksService.AddCheckoutFlag(id, userId.Value, RALVIDOR.Products.Network.GetLocalIp());
                }


                WebDesignerInfoModel model = new WebDesignerInfoModel(appSettings, id, userId.Value, isnew);

                // The model, including its UniqueGuid, is serialized to JSON and AES-encrypted
                // before it leaves the server.
                var stringContent = JsonConvert.SerializeObject(model);
                var encryptedContent = Encrypt.WithAES(stringContent, RALVIDOR.Flowster.Web.Models.Globals.GetString(RALVIDOR.Flowster.Web.Models.Globals.lsb));

                // URL-encoding lets the encrypted text be placed in a URL without its characters
                // being changed.
                var encodedContent = System.Net.WebUtility.UrlEncode(encryptedContent);

                // The model's GUID is stored against the user so the designer session can be
                // matched later; userId is already known to be non-null at this point.
                await _tasksService.SetCheckoutGuid(model.UniqueGuid.ToString(), userId.GetValueOrDefault(-1));
                return encodedContent;

            }
            catch (Exception e)
            {

            }

            // An empty string is the failure signal to the client.
            return "";
        }

        /// <summary>
        /// Passes through to the service and reports whether the workflow is scheduled.
        /// </summary>
        public async Task<bool> CheckWfScheduled(int id)
        {
            return await _tasksService.CheckWfScheduled(id);
        }

        /// <summary>
        /// Passes the bound model directly to the service for the scheduled-lock check.
        /// </summary>
        public async Task<bool> CheckForScheduledLocked(CheckForScheduledLockedVM model)
        {
            return await _tasksService.CheckForScheduledLocked(model);
        }

        /// <summary>
        /// Returns the service's integer result unchanged; the false argument is fixed for this
        /// action.
        /// </summary>
        public async Task<int> CheckCategoryDeleted(int id)
        {
            var result = await _tasksService.CheckCategoryDeleted(id, false);

            return result;
        }

        /// <summary>
        /// Empty or null help saves an empty help text together with an empty translation list,
        /// which clears both. Otherwise the JSON rows become Description translations, and the
        /// first row's value becomes the default help text.
        /// </summary>
        public async Task<JsonResult> SaveParameterHelp(int id, string help)
        {
            bool result = false;
            string description = "";
            var parameterTranslations = new List<WfParameterTranslation>();

            ParameterSmallInfoVM info = new ParameterSmallInfoVM();
            info.Id = id;
            info.Type = SaveType.Help;

            if (!string.IsNullOrEmpty(help))
            {
                var descriptionDeserialized = JsonConvert.DeserializeObject<string[][]>(help);
                parameterTranslations = await CreateParameterTranslations(descriptionDeserialized, TranslationFieldTypes.Description);

                description = descriptionDeserialized?[0][0];


            }

            info.Help = description;
            info.WfParameterTranslations = parameterTranslations;

            result = await _tasksService.SaveParameterInfo(info);

            return new JsonResult(result);
        }

        /// <summary>
        /// Shortens a type name for display, returning HTML-escaped text. One or two occurrences of
        /// ObjectModel.Collection are mapped to fixed labels, counted as the number of Split pieces
        /// minus one.
        /// </summary>
        private string RenameType(string type)
        {

            // Two occurrences means a nested collection, for example a Collection of Collection of
            // string.
            if (type.Split("ObjectModel.Collection").Length - 1 == 2)
            {                
                return "Collection&lt;Collection&lt;string&gt;&gt;";
            }
            else if (type.Split("ObjectModel.Collection").Length - 1 == 1)
            {                
                return "Collection&lt;string&gt;";
            }


            string renamed = Regex.Replace(type, ",[\\w\\.,=`\\s-]+", "");
            renamed = Regex.Replace(renamed, "[\\w+\\.]+\\.([\\w+`]+)", "$1");
            renamed = Regex.Replace(renamed, "`[\\d]", "");
            return renamed;

        }

        /// <summary>
        /// Returns true only when none of the config values IsHidden, Hidden or RenderingHidden
        /// equals "true" in any letter case, so a parameter marked hidden in any of the three gets
        /// false.
        /// </summary>
        private bool SkipParameter(WorkflowParameterDto parameter)
        {
            string isHidden = ParameterHelper.GetValueFromConfig(parameter, "IsHidden");
            string hidden = ParameterHelper.GetValueFromConfig(parameter, "Hidden");
            string renderingHidden = ParameterHelper.GetValueFromConfig(parameter, "RenderingHidden");
            bool res = ((isHidden.ToLower() == "true") || (renderingHidden.ToLower() == "true")
                || (hidden.ToLower() == "true"));
            return !res;
        }
    }
}
