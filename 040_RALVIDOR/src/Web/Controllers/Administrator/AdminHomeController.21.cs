/*
 * Serves administrator actions for workflow categories and timestamps: user rights, script
 * mappings, approval trees, virtual parameters, history and scheduling views, and export files.
 * Each action reads request data and hands storage work to injected services such as
 * _tasksService, _userService, _scriptsService, _scheduledService and _reportingService. It then
 * returns the outcome as JSON or a partial view. SaveCategoryUserRights reads the caller's session
 * id, short username and domain to find the workflows it updates. The upload and export helpers
 * work in the web root's uploads folder: GetUploadsPath creates it on demand, IsInsideFolder keeps
 * deletions inside it, and the export helpers write per-timestamp folders, an ExportInfo.json and
 * a zip.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Scheduler;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Helpers;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;

namespace Web.Controllers.Administrator
{
    public partial class AdminHomeController : Controller
    {
        #region Actions

        /// <summary>
        /// Saves the category right for users defined in the selected list.
        /// </summary>
        /// <param name="categoryId">The category identifier.</param>
        /// <param name="itemsTree">The selected users and groups.</param>
        /// <returns></returns>
        public async Task<JsonResult> SaveCategoryUserRights(int categoryId, List<GroupChildTreeItemViewModel> itemsTree)
        {
            int orderIndex = 1;

            // Tree items typed User or LocalUser become user entries keyed by GroupChildId; the
            // Where filters compare node types case-sensitively, so any other spelling is dropped.
            var users = itemsTree.Distinct().Where(a =>
                        a.NodeType == "User"
                        || a.NodeType == "LocalUser")
                        .Select(a => new GroupChildDto()
                        {
                            Id = a.GroupChildId,
                            Identifier = a.Identifier,
                            DisplayName = a.DisplayName,
                            Domain = a.Domain,
                            ChildType = GroupChildTypeEnum.Group,
                            OrderIndex = orderIndex++
                        });

            // UserGroup and AdminGroup nodes carry ids such as "gr_15"; removing the prefix leaves
            // "15", which parses to 15. If the remainder is not a number, Convert.ToInt32 throws
            // and the whole save stops before anything is written.
            var groups = itemsTree.Distinct().Where(a => a.NodeType == "UserGroup"
                                                      || a.NodeType == "AdminGroup")
                                              .Select(a => new GroupContainerDto()
                                              {
                                                  Id = Convert.ToInt32(a.Id.Replace("gr_", "")),
                                                  Description = a?.NodeDescription,
                                                  GroupType = GroupTypeEnum.UserGroup,
                                                  Name = a?.DisplayName,
                                                  OrderIndex = orderIndex++
                                              });

            // Group and LocalGroup nodes are stored as group children, so like users they are
            // keyed by GroupChildId rather than a parsed tree id.
            var adGroups = itemsTree.Distinct().Where(a => a.NodeType == "Group"
                                                         || a.NodeType == "LocalGroup")
                                              .Select(a => new GroupChildDto()
                                              {
                                                  Id = a.GroupChildId,
                                                  Identifier = a.Identifier,
                                                  DisplayName = a.DisplayName,
                                                  Domain = a.Domain,
                                                  ChildType = GroupChildTypeEnum.Group,
                                                  OrderIndex = orderIndex++
                                              });

            // Each pair is (id, flag): the flag is true only for the gr_ application groups and
            // false for users and Group/LocalGroup entries. The three queries above are deferred
            // and run here in order, so orderIndex numbers users first, then groups, then
            // adGroups.
            var userAndGroupIds = new List<(int, bool)>();
            userAndGroupIds.AddRange(users.Select(u => (u.Id, false)));
            userAndGroupIds.AddRange(groups.Select(g => (g.Id, true)));
            userAndGroupIds.AddRange(adGroups.Select(g => (g.Id, false)));

            // A missing session id falls back to -1, and username or domain are null when the
            // session lacks them; these values identify the caller to GetAllTimestampsForCateg.
            var userID = HttpContext.Session.GetInt32("userID") ?? -1;
            var username = HttpContext.Session.GetString("shortUsername");
            var domain = HttpContext.Session.GetString("domain");

            // IterateCategory expands the loaded category into a list whose IdCategory values
            // drive the loop below, and the same rights list is applied in every one of those
            // categories.
            var currentCategory = await _tasksService.GetCategoryById(categoryId,-2);
            var subCategs = IterateCategory(currentCategory);
            List<int> subCategIds = subCategs.Select(a => a.IdCategory).ToList();

            foreach (var subCategId in subCategIds)
            {
                var wfs = await _tasksService.GetAllTimestampsForCateg(subCategId, userID, username, domain, true, true);
                foreach (var wf in wfs)
                {
                    // Every workflow returned for a category gets the full rights list, one
                    // service call per workflow. The boolean result is not checked, so the action
                    // answers true whenever no exception escapes.
                    bool result = await _userService.SaveWorkflowUserRights(wf.Id, userAndGroupIds);
                }
            }
            // Called once after both loops, when the rights of every workflow have been saved.
            _tasksService.CreateCacheForUsers();
            return new JsonResult(true);
        }

        /// <summary>
        /// Gets the script timestamp mappings.
        /// </summary>
        /// <param name="timestampId">The timestamp identifier.</param>
        /// <returns></returns>
        public async Task<JsonResult> GetScriptTimestampMappings(int timestampId)
        {
            // The three script mapping actions pass the timestamp and script ids unchanged to
            // _scriptsService and return its result as JSON.
            var result = await _scriptsService.GetScriptTimestampMappings(timestampId);
            return new JsonResult(result);
        }

        /// <summary>
        /// Adds the script timestamp mapping.
        /// </summary>
        /// <param name="timestampId">The timestamp identifier.</param>
        /// <param name="scriptId">The script identifier.</param>
        /// <returns></returns>
        public async Task<JsonResult> AddScriptTimestampMapping(int timestampId, int scriptId)
        {
            var result = await _scriptsService.AddScriptTimestampMapping(timestampId, scriptId);
            return new JsonResult(result);
        }

        /// <summary>
        /// Deletes the script timestamp mapping.
        /// </summary>
        /// <param name="timestampId">The timestamp identifier.</param>
        /// <param name="scriptId">The script identifier.</param>
        /// <returns></returns>
        public async Task<JsonResult> DeleteScriptTimestampMapping(int timestampId, int scriptId)
        {
            var result = await _scriptsService.DeleteScriptTimestampMapping(timestampId, scriptId);
            return new JsonResult(result);
        }

        /// <summary>
        /// Gets the approval details workflows allowed for selected start timestamp.
        /// </summary>
        /// <param name="actionTimestampId">The action timestamp identifier.</param>
        /// <returns></returns>
        public async Task<JsonResult> GetApprovalDetailsWorkflows(int actionTimestampId)
        {
            // Builds a three-level tree of timestamp, role and user nodes from the approval
            // details for the chosen action timestamp.
            var approvalTimestamps = await _tasksService.GetApprovalDetailsWorkflows(actionTimestampId);

            var treeItems = new List<ItemViewModelTree>();

            foreach (ApprovalDetailsVM timestamp in approvalTimestamps)
            {
                // Each timestamp becomes a root node opened by default; the "timestamp_" prefix
                // keeps its id apart from role and user ids in the same tree.
                var timestampItem = new ItemViewModelTree()
                {
                    State = new JSAttribute { Opened = true },
                    Id = $"timestamp_{timestamp.TimestampId}",
                    Text = timestamp.TimestampFullName,
                    NodeType = "timestamp",
                    NodeDescription = timestamp.Description,
                    CustomInfo = new Dictionary<string, string>(),
                    Children = new List<ItemViewModelTree>()
                };
                // CustomInfo holds strings, so a true mapping flag is stored as "True" and a
                // DaysValid of 30 as "30".
                timestampItem.CustomInfo.Add("ApprovalIsMapped", timestamp.ApprovalIsMapped.ToString());
                timestampItem.CustomInfo.Add("DaysValid", timestamp.DaysValid.ToString());

                foreach (ApprovalDetailsRoleVM roleApproval in timestamp.Roles)
                {
                    // Role ids append the timestamp id, e.g. role 3 under timestamp 12 becomes
                    // "role_3_12", so a role listed under several timestamps still gets distinct
                    // node ids.
                    var roleChild = new GroupChildTreeItemViewModel()
                    {
                        Id = $"role_{roleApproval.Id}_{timestamp.TimestampId}",
                        Text = roleApproval.Name,
                        NodeType = "role",
                        NodeDescription = roleApproval.Description,
                        Children = new List<ItemViewModelTree>()
                    };

                    foreach (ApprovalDetailsUserVM user in roleApproval.Users)
                    {
                        // User ids chain user, role and timestamp, e.g. user 7 in role 3 under
                        // timestamp 12 becomes "user_7_3_12"; a null Type falls back to "user".
                        var userChild = new GroupChildTreeItemViewModel()
                        {
                            Id = $"user_{user.Id}_{roleApproval.Id}_{timestamp.TimestampId}",
                            Text = user.Name,
                            NodeType = user.Type == null ? "user" : user.Type
                        };

                        roleChild.Children.Add(userChild);
                    }

                    timestampItem.Children.Add(roleChild);
                }

                treeItems.Add(timestampItem);
            }

            return new JsonResult(treeItems);
        }


        /// <summary>
        /// Sets the approval workflow
        /// </summary>
        /// <param name="approvalMappingDto">The approval mapping dto.</param>
        /// <returns></returns>
        public async Task<JsonResult> SetApprovalWorkflow(ApprovalMappingDto approvalMappingDto)
        {
            // The mapping object from the request goes to _tasksService unchanged and its result
            // comes back as JSON.
            var result = await _tasksService.SetApprovalWorkflow(approvalMappingDto);
            return new JsonResult(result);
        }

        /// <summary>
        /// Resets the approval workflow
        /// </summary>
        /// <param name="actionTimestampId">The action timestamp id.</param>
        /// <returns></returns>
        public async Task<JsonResult> ResetApprovalWorkflow(int actionTimestampId)
        {
            // Resets by action timestamp id alone and returns the service result as JSON.
            var result = await _tasksService.ResetApprovalWorkflow(actionTimestampId);
            return new JsonResult(result);
        }

        /// <summary>
        /// Adds the virtual parameter.
        /// </summary>
        /// <param name="virtualParameter">The virtual parameter vm.</param>
        /// <returns></returns>
        public async Task<JsonResult> AddVirtualParameter(WorkflowVirtualParameterVM virtualParameter)
        {
            // DisplayName and Description arrive as JSON text of a jagged string array. The
            // element at [0][0] becomes the stored plain value, and both whole arrays are turned
            // into translation records.
            var displayNameDeserialized = JsonConvert.DeserializeObject<string[][]>(virtualParameter.DisplayName);
            var descriptionDeserialized = JsonConvert.DeserializeObject<string[][]>(virtualParameter.Description);

            // Only a type equal to "string" in any case gains the "System." prefix, keeping its
            // own casing: "String" becomes "System.String" and "string" becomes "System.string".
            // Other types pass through and null stays null.
            virtualParameter.Type = virtualParameter.Type?.ToLower() == "string" ? "System." + virtualParameter.Type
                : virtualParameter.Type;
            // Parameters added here are always optional, not a password and shown as a text box,
            // whatever the client sent.
            virtualParameter.IsOptional = true;
            virtualParameter.IsPassword = false;

            // A Description JSON of null deserializes to null, and the null-conditional then
            // leaves Description null.
            virtualParameter.Description = descriptionDeserialized?[0][0];
            virtualParameter.DisplayName = displayNameDeserialized[0][0];
            virtualParameter.ControlType = CustomControlTypeEnum.TextBox;

            // Name translations come first and description translations are appended to the same
            // list.
            var translations = await CreateParameterTranslations(displayNameDeserialized, TranslationFieldTypes.Name);
            translations.AddRange(await CreateParameterTranslations(descriptionDeserialized, TranslationFieldTypes.Description));

            virtualParameter.WfParameterTranslations = translations;

            var result = await _tasksService.AddVirtualParameter(virtualParameter);
            return new JsonResult(result);
        }

        /// <summary>
        /// Edits the virtual parameter.
        /// </summary>
        /// <param name="virtualParameter">The virtual parameter vm.</param>
        /// <returns></returns>
        public async Task<JsonResult> EditVirtualParameter(WorkflowVirtualParameterVM virtualParameter)
        {
            // Parsed the same way as in AddVirtualParameter, but Type, IsOptional, IsPassword and
            // ControlType keep the values the client sent.
            var displayNameDeserialized = JsonConvert.DeserializeObject<string[][]>(virtualParameter.DisplayName);
            var descriptionDeserialized = JsonConvert.DeserializeObject<string[][]>(virtualParameter.Description);

            virtualParameter.Description = descriptionDeserialized?[0][0];
            virtualParameter.DisplayName = displayNameDeserialized[0][0];

            var translations = await CreateParameterTranslations(displayNameDeserialized, TranslationFieldTypes.Name);
            translations.AddRange(await CreateParameterTranslations(descriptionDeserialized, TranslationFieldTypes.Description));

            virtualParameter.WfParameterTranslations = translations;

            var result = await _tasksService.EditVirtualParameter(virtualParameter);

            // Checked after the save. If the new [0][0] display name differs from
            // PreviousDisplayName sent by the client, the reporting data table configuration for
            // this timestamp is renamed from the old name to the new one.
            if (virtualParameter.DisplayName != virtualParameter.PreviousDisplayName)
            {
                await ReportingHelper.UpdateVirtualParameterInDataTableConfiguration(_reportingService,
                    this.HttpContext, virtualParameter.TimestampId, virtualParameter.DisplayName,
                    virtualParameter.PreviousDisplayName);
            }

            return new JsonResult(result);
        }

        /// <summary>
        /// Deletes the virtual parameters.
        /// </summary>
        /// <param name="parameterIds">The parameter ids.</param>
        /// <returns></returns>
        public async Task<JsonResult> DeleteVirtualParameters(List<int> parameterIds)
        {
            // All listed ids go to the service in a single call.
            var result = await _tasksService.DeleteVirtualParameters(parameterIds);
            return new JsonResult(result);
        }

        #endregion Actions

        #region Partial Views

        /// <summary>
        /// Gets the workflow history view for selected timestamp.
        /// </summary>
        /// <param name="idDisp">The Id display.</param>
        [HttpGet]
        public ActionResult GetWfHistory(int idDisp)
        {
            // Waits on the service task through Result instead of await, then renders the
            // WfHistory partial with the change log list.
            List<WfChangesHistoryLog> model = _tasksService.GetWfHistory(idDisp).Result;
            return PartialView("WfHistory", model);
        }

        /// <summary>
        /// Renders the SchedulingHistory partial with schedules ordered newest submitted first.
        /// When there are none, or the lookup throws (the exception is logged), the action returns
        /// empty content instead of a view.
        /// </summary>
        public async Task<ActionResult> GetSchedulingHistory(int timestampId)
        {
            try
            {
                List<ScheduleInfoVM> schedules = await _scheduledService.GetSchedulesInfoForTimestamp(timestampId);

                if (schedules.Count > 0)
                {
                    return PartialView("SchedulingHistory", schedules.OrderByDescending(a => a.SubmittedTime).ToList());
                }
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(this.HttpContext);
            }

            return Content(string.Empty);
        }

        /// <summary>
        /// Returns the schedule's log entries newest first. Each LocalDateTime is set from its
        /// Timestamp converted to server local time and formatted with
        /// Constants.DefaultFullDateFormat.
        /// </summary>
        public async Task<JsonResult> GetScheduleLogs(int scheduleId)
        {
            List<ScheduleLogDto> schedules = new List<ScheduleLogDto>();
            try
            {
                schedules = await _scheduledService.GetScheduleLogs(scheduleId);
                schedules.ForEach(a => a.LocalDateTime = a.Timestamp.ToLocalTime().ToString(Constants.DefaultFullDateFormat));
                return new JsonResult(schedules.OrderByDescending(a => a.Timestamp).ToList());
            }
            catch (Exception ex)
            {
                // After logging, the list already assigned is returned: empty if the service call
                // failed, or unsorted if the failure came during formatting.
                await ex.LogFlowsterException(this.HttpContext);
            }

            return new JsonResult(schedules);
        }

        /// <summary>
        /// Renders NewWorkflowModal for an existing category and passes the designer base address
        /// from the RestApiOptions:DesignerBaseAddress configuration key through ViewData. An
        /// unknown category or an exception gives empty content.
        /// </summary>
        public async Task<ActionResult> GetNewWorkflowModal(int categoryId)
        {
            try
            {
                var category = await _tasksService.GetCategoryById(categoryId);

                if (category != null)
                {
                    ViewData["designerAddress"] = _configuration.GetSection("RestApiOptions")
                        .GetSection("DesignerBaseAddress").Value;

                    return PartialView("NewWorkflowModal", category);
                }
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(this.HttpContext);
            }

            return Content(string.Empty);
        }


        /// <summary>
        /// Returns the uploads folder under the web root and creates it if it is missing. On
        /// failure it logs and returns an empty string, which IsInsideFolder then treats as the
        /// current directory.
        /// </summary>
        private async Task<string> GetUploadsPath()
        {
            try
            {
                string webUploadPath = Path.Combine(_env.WebRootPath, "uploads");

                if (!Directory.Exists(webUploadPath))
                {
                    Directory.CreateDirectory(webUploadPath);
                }

                return webUploadPath;
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(this.HttpContext);
                return "";
            }
        }

        /// <summary>
        /// Deletes an uploads subfolder recursively, then a file, and accepts both in one call. It
        /// returns false if a path leaves the uploads folder or an exception is logged, and true
        /// otherwise, even when nothing existed to delete.
        /// </summary>
        public async Task<bool> DeleteFromUploadsPath(string folderName, string fileName)
        {
            try
            {
                string webUploadPath = await GetUploadsPath();

                // delete the folder
                if (!String.IsNullOrEmpty(folderName))
                {
                    string directoryPath = Path.Combine(webUploadPath, folderName);

                    // An escaping folder name returns false before anything is deleted.
                    if (!IsInsideFolder(webUploadPath, directoryPath))
                    {
                        return false;
                    }

                    if (Directory.Exists(directoryPath))
                    {
                        Directory.Delete(directoryPath, true);
                    }
                }

                // or delete the file
                if (!String.IsNullOrEmpty(fileName))
                {
                    string filePath = Path.Combine(webUploadPath, fileName);

                    // This check runs after any folder deletion, so a valid folder paired with an
                    // escaping file name is already deleted when false is returned.
                    if (!IsInsideFolder(webUploadPath, filePath))
                    {
                        return false;
                    }

                    if (System.IO.File.Exists(filePath))
                    {
                        System.IO.File.Delete(filePath);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(this.HttpContext);
                return false;
            }
        }

        /// <summary>
        /// Path.GetFullPath resolves ".." segments before comparing. With base "/srv/uploads", a
        /// path "../secret" resolves to "/srv/secret" and fails; a rooted path is kept as it is by
        /// Path.Combine and is then checked the same way.
        /// </summary>
        private static bool IsInsideFolder(string basePath, string path)
        {
            // An empty or null base becomes ".", which resolves to the process's current
            // directory.
            string fullBase = Path.GetFullPath(String.IsNullOrEmpty(basePath) ? "." : basePath);
            string fullPath = Path.GetFullPath(Path.Combine(fullBase, path));

            // The trailing separator makes the test match whole folder names, so "/srv/uploads2/x"
            // is rejected for base "/srv/uploads". The base itself, "/srv/uploads", does not start
            // with "/srv/uploads/", so a folder name of "." is rejected too. Ordinal comparison is
            // case-sensitive.
            if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                fullBase += Path.DirectorySeparatorChar;
            }

            return fullPath.StartsWith(fullBase, StringComparison.Ordinal);
        }

        /// <summary>
        /// Creates, if needed, a subfolder of path named from the timestamp's date as
        /// year.month.day-hour.minute.second on a 24-hour clock and returns it. A failure is logged
        /// and gives an empty string.
        /// </summary>
        private async Task<string> CreateTimestampDateExportInfo(WorkflowTimestampDto timestamp, string path)
        {
            try
            {
                string timestampDatePath = Path.Combine(path, timestamp.Timestamp.ToString("yyyy.MM.dd-HH.mm.ss"));

                if (!Directory.Exists(timestampDatePath))
                {
                    Directory.CreateDirectory(timestampDatePath);
                }

                return timestampDatePath;
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(this.HttpContext);
                return "";
            }
        }

        /// <summary>
        /// Builds the export folder for one timestamp, named after its Filename, fills it with
        /// profiles, images, XAML source and ExportInfo.json, and zips it beside itself as Filename
        /// plus ".zip". It returns the folder path, or an empty string after logging a failure.
        /// </summary>
        private async Task<string> CreateTimestampExportInfo(WorkflowTimestampDto timestamp, string path, List<WorkflowCategoryDto> allIntermediateCategories = null)
        {
            try
            {
                string timestampPath = Path.Combine(path, timestamp.Filename);

                // Reads the workflow display name from the grandparent and the version name from
                // the parent; both are used for the profile lookup below.
                var displayName = timestamp.Parent.Parent.DisplayName;
                var versionName = timestamp.Parent.VersionName;


                // Content is written only when neither the folder nor its zip exists yet. If the
                // folder already exists, its path is returned without any writing.
                if (!Directory.Exists(timestampPath))
                {
                    Directory.CreateDirectory(timestampPath);

                    if (!System.IO.File.Exists(timestampPath + ".zip"))
                    {
                        var profiles = await _tasksService.GetProfilesForWorkflow(displayName, versionName, true);

                        foreach (var profile in profiles.OrderBy(a => a.Date))
                        {
                            // Profiles are written oldest first, each named with its profile name,
                            // an underscore and its date formatted with the invariant culture. The
                            // "hh" gives a 12-hour hour and "ff" hundredths of a second, followed
                            // by ".xml".
                            System.IO.File.WriteAllBytes(Path.Combine(timestampPath,
                                profile.Name + "_" + profile.Date.ToString("ddMMyyyyhhmmssff",
                                    CultureInfo.InvariantCulture) + ".xml"), Encoding.UTF8.GetBytes(profile.SerializedXML));
                            await Task.Delay(2);
                        }

                        if (timestamp.Screenshot != null)
                        {
                            System.IO.File.WriteAllBytes(Path.Combine(timestampPath, timestamp.Filename + "Screenshot.bmp"),
                                timestamp.Screenshot);
                        }

                        // The icon and the UTF-8 XAML source are always written, while the
                        // screenshot is written only when one is present.
                        System.IO.File.WriteAllBytes(Path.Combine(timestampPath, timestamp.Filename + ".bmp"), timestamp.Icon);
                        System.IO.File.WriteAllBytes(Path.Combine(timestampPath, timestamp.Filename + ".xaml"), Encoding.UTF8.GetBytes(timestamp.Source));

                        var exportInfo = new WorkflowExportInfo(timestamp);

                        // The intermediate categories are copied only when the caller supplies
                        // them; otherwise the property keeps whatever the WorkflowExportInfo
                        // constructor set.
                        if (allIntermediateCategories != null)
                        {
                            exportInfo.AllIntermediateCategories = new List<WorkflowExportInfoCategory>();
                            exportInfo.AllIntermediateCategories.AddRange(allIntermediateCategories.Select(o => new WorkflowExportInfoCategory(o)));
                        }

                        exportInfo.ReportingParameters = await _reportingService.GetReportingParametersByTimestamp(timestamp.Id);

                        // A snippet records the ids of workflows that use it, while a workflow
                        // records the ids of snippets it uses. Only one of the two lists is filled
                        // per export.
                        if (exportInfo.IsSnippet)
                        {
                            var workflowId = timestamp.Parent?.Parent?.IdWorkflowDisplayName;
                            // A missing parent chain gives -1 as the workflow id for the snippet
                            // lookup.
                            var linkedTimestamps = await _tasksService.GetWorkflowsForSnippet(workflowId ?? -1);
                            exportInfo.LinkedTimestamps = linkedTimestamps.Select(a => a.Id).ToList();
                        }
                        else
                        {
                            var snippetsLinked = await _tasksService.GetSnippetsForWorkflow(timestamp.Id);
                            exportInfo.SnippetIds = snippetsLinked.Select(a => a.Id).ToList();
                        }

                        var serializedObject = JsonConvert.SerializeObject(exportInfo);
                        System.IO.File.WriteAllText(Path.Combine(timestampPath, "ExportInfo.json"), serializedObject);

                        // Zipping happens last, after ExportInfo.json is written, so the archive
                        // holds every file created above; the unzipped folder remains next to it.
                        ZipFile.CreateFromDirectory(timestampPath, timestampPath + ".zip");
                    }
                }


                return timestampPath;
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(this.HttpContext);
                return "";
            }
        }
        #endregion
    }
}
