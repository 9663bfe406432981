/*
 * Serves JSON endpoints for an admin UI: a global-variable folder tree and variable moves,
 * timestamp and schedule handling across a workflow display name, vote-based activation of a
 * timestamp, per-timestamp setting toggles, and category helpers that flatten a category tree. The
 * global-variable actions read the user's admin group ids and super-admin/master flag from session
 * and pass both to the global-variable service along with the request. Tree nodes get an id prefix
 * ("f_" for folders, "g_" for variables, "a_" for attributes), so one client tree can mix node
 * kinds and still tell them apart. Activation reads the RequiredActiveVotesCount setting, and the
 * votes stored in the tasks service are cleared whenever the active state is changed.
 */
using RALVIDOR.Flowster.Web.Services.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System.Collections.Generic;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.Web.Models.EditParametersTree;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Scheduler;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using Newtonsoft.Json;
using RALVIDOR.Flowster.Web.Infrastructure;

namespace Web.Controllers.Administrator
{
    public partial class AdminHomeController : Controller
    {
        /// <summary>
        /// Returns only the root level of the folder tree for the edit view. Deeper levels are
        /// fetched one parent at a time through GetGVByFolderId.
        /// </summary>
        public async Task<JsonResult> GetEditGVFolders()
        {
            var groupIds = HttpContext.Session.GetObjectFromJson<string>("AdminGroupsForUser");
            var isSuperMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
            var gvFolders = await _gvService.GetGVFolders(isSuperMaster, groupIds);
            // Root folders are those whose ParentName is the empty string. A folder with a null
            // ParentName does not match and is left out.
            gvFolders = gvFolders.Where(a => a.ParentName == "").ToList();
            // Folder ids get the "f_" prefix so the client can tell them from variable ("g_") and
            // attribute ("a_") nodes. Loaded = false marks the node as not yet expanded, so its
            // children can be requested later.
            var gvModels = gvFolders.Select(a => new GVFolderEdit() { Text = a.Name, Name = a.Name, Id = "f_" + a.ID.ToString(), State = new JSAttribute() { Loaded = false } });

            return new JsonResult(gvModels);
        }

        /// <summary>
        /// Unlike GetEditGVFolders, this returns every folder the user may see at any depth, as
        /// flat ID/Name pairs, for example to fill a folder picker.
        /// </summary>
        public async Task<JsonResult> GetGVFolders()
        {
            var groupIds = HttpContext.Session.GetObjectFromJson<string>("AdminGroupsForUser");
            var isSuperMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");

            var allFolders = await _gvService.GetGVFolders(isSuperMaster, groupIds);
            var allFoldersSend = allFolders.Select(a => new KeyValuePair<int, string>(a.ID, a.Name)).ToList();

            return new JsonResult(allFoldersSend);
        }

        /// <summary>
        /// Moves a variable by rewriting its folder. The variable is looked up by gvName, but the
        /// edit is sent for gvId, so the client must pass a matching name and id.
        /// </summary>
        public async Task<JsonResult> MoveGV(int gvId, int folderId, string gvName, string gvFolder)
        {
            var gv = await _gvService.GetGlobalVariablesByNames(new List<string>() { gvName });
            // Only the first match for the name is used. A name with no match gives null here, and
            // the next line then throws.
            var gvEdit = gv.FirstOrDefault();
            gvEdit.FolderID = folderId;
            gvEdit.FolderName = gvFolder;
            // A fresh DTO is built from the loaded variable, keeping its name, type, value,
            // description and admin groups. Only the folder id and name take the new values, and
            // only this DTO is sent to the service.
            GlobalVariableDto gvVariable = new GlobalVariableDto();
            gvVariable.AssignedAdminGroups = gvEdit.AssignedAdminGroups;
            gvVariable.Description = gvEdit.Description;
            gvVariable.FolderId = folderId;
            gvVariable.FolderName = gvFolder;
            gvVariable.Id = gvId;
            gvVariable.Name = gvEdit.Name;
            gvVariable.Type = gvEdit.Type;
            gvVariable.Value = gvEdit.Value;
            var isSuperMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
            // Here the group ids are read as the raw session string, not through GetObjectFromJson
            // as in the folder actions.
            var groupIds = HttpContext.Session.GetString("AdminGroupsForUser");

            var isOk = await _gvService.EditGlobalVariable(gvId, gvVariable, isSuperMaster, groupIds);
            return new JsonResult(isOk);
        }

        /// <summary>
        /// Builds the children of one tree node: its subfolders first, then its variables. An id of
        /// -1 skips the folder part, so only the variables the service returns for -1 are listed.
        /// </summary>
        public async Task<JsonResult> GetGVByFolderId(int id, string parentName)
        {
            var groupIds = HttpContext.Session.GetObjectFromJson<string>("AdminGroupsForUser");
            var isSuperMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");

            var gvFolders = await _gvService.GetGVFolders(isSuperMaster, groupIds);
            List<GVBase> gvFolderModels = new List<GVBase>();

            if (id != -1 && gvFolders != null && gvFolders.Count > 0)
            {
                // Subfolders are matched by parent name, not by parent id. parentName must
                // therefore equal the Name the client got for the expanded folder.
                gvFolders = gvFolders.Where(a => a.ParentName == parentName).ToList();
                gvFolderModels = gvFolders.Select(a => new GVFolderEdit() { Text = a.Name, Name = a.Name, Id = "f_" + a.ID.ToString(), State = new JSAttribute() { Loaded = false } }).Cast<GVBase>().ToList();
            }

            var gvs = await _gvService.GetGlobalVariables(id, isSuperMaster, groupIds);

            // Both lists are cast to GVBase so folders and variables can share one list, which is
            // serialized as a single JSON array.
            var gvsModels = gvs.Select(a => new GVEditItem { Name = a.Name, Text = a.Name, Id = "g_" + a.Id.ToString(), State = new JSAttribute() { Loaded = false } }).ToList().Cast<GVBase>();
            

            gvFolderModels.AddRange(gvsModels);

            return new JsonResult(gvFolderModels);
        }

        /// <summary>
        /// Lists a variable's attributes as tree leaves. Loaded = true tells the client these nodes
        /// have nothing left to fetch.
        /// </summary>
        public async Task<JsonResult> GetGVAttributesById(int id)
        {
            var groupIds = HttpContext.Session.GetString("AdminGroupsForUser");
            var isSuperMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");

            var attributes = await _gvService.GetGVAttributes(id, isSuperMaster, groupIds);

            var gvsAttributes = attributes.Select(a => new GVAttributeItem { Name = a.Name, Text = a.Name, Id = "a_" + a.ID.ToString(), State = new JSAttribute() { Loaded = true } });

            return new JsonResult(gvsAttributes);
        }
        /// <summary>
        /// Moves every schedule of the display name's other timestamps onto timestampId. The chosen
        /// timestamp itself is skipped. A missing userID in session is sent as -1.
        /// </summary>
        public async Task<JsonResult> AutoAssignTimestampToSchedules(int displayNameId, int timestampId)
        {
            List<WorkflowTimestampDto> timestamps = new List<WorkflowTimestampDto> { };
            int userId = HttpContext.Session.GetInt32("userID") ?? -1;
            var requestModel = new WorkflowStartLinkRequestDto();
            requestModel.DisplayNameId = displayNameId;
            requestModel.UserId = userId;
            try
            {
                timestamps = await _tasksService.GetAllTimestampsOfDisplayName(requestModel);
                foreach (var timestamp in timestamps)
                {
                    if (timestamp.Id == timestampId)
                    {
                        continue;
                    }
                    var schedules = await _scheduledService.GetSchedulesInfoForTimestamp(timestamp.Id);

                    foreach (var schedule in schedules)
                    {
                        // Each reassignment is awaited one after another. If a later call throws,
                        // the earlier moves stay done, and the method still logs the error and
                        // returns false.
                        await AssignTimestampToSchedule(timestampId, schedule.ScheduleId);
                    }
                }
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(this.HttpContext);
                return new JsonResult(false);
            }
            return new JsonResult(true);
        }
        /// <summary>
        /// Checks the given parameter set against every schedule attached to the display name's
        /// other timestamps. It returns false as soon as one schedule fails, and also on any
        /// exception.
        /// </summary>
        public async Task<JsonResult> CompareAllSchedulesParameters(List<KeyValuePair<string, bool>> timestampParameters, int displayNameId, int timestampId)
        {
            List<WorkflowTimestampDto> timestamps = new List<WorkflowTimestampDto> { };
            int userId = HttpContext.Session.GetInt32("userID") ?? -1;
            var requestModel = new WorkflowStartLinkRequestDto();
            requestModel.DisplayNameId = displayNameId;
            requestModel.UserId = userId;
            try
            {
                timestamps = await _tasksService.GetAllTimestampsOfDisplayName(requestModel);
                foreach (var timestamp in timestamps)
                {
                    if (timestamp.Id == timestampId)
                    {
                        continue;
                    }
                    var schedules = await _scheduledService.GetSchedulesInfoForTimestamp(timestamp.Id);

                    foreach (var schedule in schedules)
                    {
                        var res = await CompareScheduleParameters(timestampParameters, schedule.ScheduleId);
                        // The verdict is taken from the string form of the inner result: the five
                        // characters that end two characters before its end. For a string ending
                        // in "False }", the start is Length - 7 and the substring is "False". Any
                        // other text counts as a match.
                        var str = res.Value.ToString();
                        var startIndex = str.Length - 7;
                        var endIndex = 5;
                        var Checked = str.Substring(startIndex, endIndex);

                        if (Checked == "False")
                            return new JsonResult(false);
                    }
                }
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(this.HttpContext);
                return new JsonResult(false);
            }
            return new JsonResult(true);
        }


        /// <summary>
        /// Sets a timestamp's active state. Deactivating happens at once. Activating needs as many
        /// distinct user votes as the RequiredActiveVotesCount setting asks for, with a default of
        /// 1.
        /// </summary>
        public async Task<JsonResult> MakeDefaultTimestamp(int displayNameId, int timestampId, bool isActive)
        {
            var toggleWorkflow = new WorkflowActiveToggleVM();
            toggleWorkflow.DisplayNameId = displayNameId;
            toggleWorkflow.IsActive = isActive;
            toggleWorkflow.TimestampId = timestampId;
            // if we are deactivating -> no votes are needed
            if (!isActive)
            {
                var result = await _tasksService.ChangeActiveWorkflowTimestamp(toggleWorkflow);
                await _tasksService.ClearActiveVotes(timestampId);
                // Each time the state changes, the stored votes for the timestamp are cleared and
                // the user cache is rebuilt, so the next activation starts a fresh vote count.
                _tasksService.CreateCacheForUsers();
                return new JsonResult(result);
            }
            // we need votes (maybe only 1), so reading the setting for how many votes to activate
            int requiredVotes = 1;

            string activeCountSetting = await _tasksService.GetSetting(SettingEnum.RequiredActiveVotesCount);
            if (!string.IsNullOrWhiteSpace(activeCountSetting))
            {
                try
                {
                    // A setting that does not parse as an integer is ignored, and requiredVotes
                    // stays at 1.
                    requiredVotes = int.Parse(activeCountSetting);
                }
                catch
                {
                }
            }
            // if we only need one user -> that user vote activates the workflow directly
            if (requiredVotes == 1)
            {
                var result = await _tasksService.ChangeActiveWorkflowTimestamp(toggleWorkflow);
                await _tasksService.ClearActiveVotes(timestampId);
                _tasksService.CreateCacheForUsers();
                return new JsonResult(result);
            }
            // if we need more than 1, then we need at least one vote to activate, or raising the vote count until the required value
            var username = HttpContext.Session.GetString("shortUsername");
            // Voters are identified by the session's shortUsername. A user who has already voted
            // gets false and is not counted twice.
            bool voted = await _tasksService.UserHasVote(timestampId, username);
            if (!voted)
            {
                await _tasksService.InsertActiveVote(timestampId, username, DateTime.Now);
                int currentVoteCount = await _tasksService.GetActiveVotesCount(timestampId);
                // Example: with 3 required votes and 2 votes already stored, a third user's vote
                // makes the count 3, so the timestamp is activated and the votes are cleared. With
                // a setting of 0 or below, the first vote of any user who has not yet voted
                // activates it.
                if (currentVoteCount >= requiredVotes)
                {
                    var result = await _tasksService.ChangeActiveWorkflowTimestamp(toggleWorkflow);
                    await _tasksService.ClearActiveVotes(timestampId);
                    _tasksService.CreateCacheForUsers();
                    return new JsonResult(result);
                }
            }
            // Reached when the vote is recorded but the count is still short, or when the user had
            // already voted. The client gets false in both cases.
            return new JsonResult(false);

        }
        /// <summary>
        /// Tells the client whether the timestamp's workflow is active and, if more than one vote
        /// is needed, who has voted and whether the current user is among them. The vote count is
        /// parsed the same way as in MakeDefaultTimestamp.
        /// </summary>
        public async Task<JsonResult> GetActivateDeactivateWfInfo(int timestampId)
        {
            var response = new WfActivateDeactivateVM();
            // checking if there is an active timestamp for the (WF) workflow
            response.IsWfActive = await _tasksService.IsWorkflowTimestampActive(timestampId);

            // by default, we need one vote/user for activating/deactivating the workflow
            int requiredVotes = 1;
            // read how many users are needed for activation/deactivation
            string activeCountSetting = await _tasksService.GetSetting(SettingEnum.RequiredActiveVotesCount);
            if (!string.IsNullOrWhiteSpace(activeCountSetting))
            {
                try
                {
                    requiredVotes = int.Parse(activeCountSetting);
                }
                catch
                {
                }
            }
            // to use the voting algorithm, we need greater value that one -> otherwise the first vote activates the workflow
            if (requiredVotes > 1)
            {
                // we notify the client that multuple votes are needed
                response.RequiresMultipleVotes = true;
                // Example: with 3 required votes and two voters u1 and u2, the string becomes
                // "Required votes:3; Voters:u1;u2;". With no votes it stays "Required votes:3".
                response.VotersString = "Required votes:" + requiredVotes.ToString();
                var votes = await _tasksService.GetVotersForTimestamp(timestampId);
                if (votes.Count > 0)
                {
                    response.VotersString += "; Voters:";
                }
                foreach (var vote in votes)
                {
                    response.VotersString += vote.VoterSamaccount + ";";
                }
                var username = HttpContext.Session.GetString("shortUsername");
                bool voted = await _tasksService.UserHasVote(timestampId, username);
                response.UserHasVoted = voted;
            }
            else
            {
                // there is no need to have this info, since one user is ok
                response.RequiresMultipleVotes = false;
                response.UserHasVoted = false;
            }
            return new JsonResult(response);
        }
        /// <summary>
        /// This toggle and the ones below pass the client's value straight to the tasks service and
        /// return its result as JSON, with no session or permission data added here.
        /// </summary>
        public async Task<JsonResult> ToggleAutoStart(int displayId, int timestampId, bool isAutoStart)
        {
            var result = await _tasksService.ChangeAutostartWorkflow(displayId, timestampId, isAutoStart);
            return new JsonResult(result);
        }

        public async Task<JsonResult> ToggleIsViewAllUsers(int timestampId, bool isViewAllUsers)
        {
            var result = await _tasksService.ChangeViewAllUsers(timestampId, isViewAllUsers);
            return new JsonResult(result);
        }
        public async Task<JsonResult> ToggleIsComment(int timestampId, bool isComment)
        {
            var result = await _tasksService.ToggleIsCommentVisible(timestampId, isComment);
            return new JsonResult(result);
        }
        public async Task<JsonResult> ToggleDefaultViewAllUsers(int timestampId, bool defaultViewAllUsers)
        {
            var result = await _tasksService.ChangeDefaultViewAllUsers(timestampId, defaultViewAllUsers);
            return new JsonResult(result);
        }
        public async Task<JsonResult> ToggleIsFalbackAsync(int timestampId, bool isFallback)
        {
            var result = await _tasksService.ToggleIsFalbackAsync(timestampId, isFallback);
            return new JsonResult(result);
        }

        public async Task<JsonResult> ToggleDefaultFalbackAsync(int timestampId, bool defaultFallback)
        {
            var result = await _tasksService.ToggleDefaultFalbackAsync(timestampId, defaultFallback);
            return new JsonResult(result);
        }
        public async Task<JsonResult> ToggleViewSummary(int timestampId, bool value)
        {
            var result = await _tasksService.ToggleViewSummary(timestampId, value);
            return new JsonResult(result);
        }
        public async Task<JsonResult> ToggleTestMode(int timestampId, bool testMode)
        {
            // The service call gets only the timestamp id, so the result depends on the service's
            // stored state and not on testMode.
            var result = await _tasksService.ToggleTestModes(timestampId);
            return new JsonResult(result);
        }

        public async Task<JsonResult> ChangeTrackingData(int timestampId, int trackingDataOption)
        {
            var model = new WorkflowTrackingDataVM();
            model.TimestampId = timestampId;
            // The integer is cast straight to the enum. A value outside the defined members still
            // casts, as an unnamed enum value, and reaches the service unchanged.
            model.TrackingData = (TrackingDataType)trackingDataOption;
            var result = await _tasksService.ChangeTrackingData(model);
            return new JsonResult(result);
        }
        public async Task<JsonResult> ChangeParameterVisibility(int timestampId, int parameterVisibilityOption)
        {
            var model = new WorkflowParameterVisibilityVM();
            model.TimestampId = timestampId;
            // Same cast as in ChangeTrackingData, here for the parameter-visibility option.
            model.ParameterVisibility = (ParameterVisibilityType)parameterVisibilityOption;
            var result = await _tasksService.ChangeParameterVisibility(model);
            return new JsonResult(result);
        }

        #region toggle buttons from overview

        public async Task<JsonResult> ToggleExclusiveMode(int timestampId, bool isExclusive)
        {
            var result = await _tasksService.ToggleExclusiveMode(timestampId, isExclusive);
            return new JsonResult(result);
        }

        public async Task<JsonResult> ToggleIsPersistable(int timestampId, bool isPersistable)
        {
            var result = await _tasksService.ToggleIsPersistable(timestampId, isPersistable);
            return new JsonResult(result);
        }

        /// <summary>
        /// type is passed through unchanged, together with the flag, to the service.
        /// </summary>
        public async Task<JsonResult> ToggleIsScheduledDisabled(int timestampId, bool isScheduled, int type)
        {
            var result = await _tasksService.ToggleIsScheduledDisabled(timestampId, isScheduled, type);
            return new JsonResult(result);
        }

        #endregion

        #region Categories
        /// <summary>
        /// categoryId may be null, for example when a new category is being named and has no id
        /// yet. The check itself is done by the service, per language.
        /// </summary>
        public async Task<JsonResult> CheckCategoryNameExists(string categoryName, int? categoryId, int languageId)
        {
            var result = await _tasksService.CheckCategoryNameExists(categoryName, categoryId, languageId);
            return new JsonResult(result);
        }

        /// <summary>
        /// Flattens a category into a list that starts with the category itself. Example: for A
        /// with child B, and B with child C, the list is A, then C's subtree from the recursive
        /// call, then B. Grandchild subtrees come before the direct children, and a child without
        /// children of its own is added only once, in the final AddRange.
        /// </summary>
        public List<WorkflowCategoryDto> IterateCategory(WorkflowCategoryDto categ)
        {
            List<WorkflowCategoryDto> a = new List<WorkflowCategoryDto>();
            a.Add(categ);
            if (categ.WorkflowSubCategories.Count > 0)
            {
                foreach (var e in categ.WorkflowSubCategories)
                {
                    if (e.WorkflowSubCategories.Count > 0)
                    {
                        foreach (var i in e.WorkflowSubCategories)
                        {
                            a.AddRange(IterateCategory(i));
                        }
                    }
                }
                a.AddRange(categ.WorkflowSubCategories);
            }

            return a;
        }

        /// <summary>
        /// Lists a category and all its descendants in depth-first order, with each one directly
        /// followed by its own subtree. Children are found by matching ParentId against IdCategory
        /// in the flat categories list.
        /// </summary>
        private async Task<List<WorkflowCategoryDto>> CategoriesRecursive(List<WorkflowCategoryDto> categories, WorkflowCategoryDto currentCategory, int orderIndex)
        {
            var result = new List<WorkflowCategoryDto>();
            string indent = "";
            var currentIndex = orderIndex;
            // Builds one " → " per level of depth. orderIndex 2 gives " →  → " before the name,
            // and a top call with 0 adds nothing. The loop counts down to zero, so it expects a
            // depth of zero or more.
            while (currentIndex != 0)
            {
                indent += " → ";
                currentIndex--;
            }
            // Renames the passed object in place, so the prefix stays on the caller's instance. A
            // category reached twice would get its prefix added twice.
            currentCategory.Name = indent + currentCategory.Name;
            result.Add(currentCategory);
            List<WorkflowCategoryDto> childrenCategories = categories.Where(o => o.ParentId == currentCategory.IdCategory).ToList();
            foreach (var childCategory in childrenCategories)
            {
                result.AddRange(await CategoriesRecursive(categories, childCategory, orderIndex + 1));
            }
            return result;
        }
        #endregion
    }
}
