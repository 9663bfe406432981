/*
 * Builds the task selection page for the signed-in user. It loads the user's workflow categories,
 * splits each category's tasks into menu, context and popup views, hides restricted system
 * categories from users without a certain group membership, and applies an optional category
 * filter. When the profile tracks new tasks, it merges the user's stored new-task timestamps with
 * the current context and popup categories and keeps only entries not older than a reap boundary
 * before the last login. It also records which entries were remembered or already sent, and
 * renders the assembled TasksViewModel through the Tasks Index view.
 */
using System;
using System.Net;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Net.Http;
using Web.Services;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using RALVIDOR.Flowster.Web.Infrastructure;
using System.Linq;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.Web.Services;
using Web.Models;

namespace Web.Controllers
{
    [Authorize(AuthenticationSchemes = "Cookies,TokenCookie")]
    public partial class TasksController : Controller
    {
        /// <summary>
        /// categoryFilter narrows only the menu categories, by Id, and doCreateBasketUrl is passed
        /// only to GetWorkflowInfoString.
        /// </summary>
        public async Task<ActionResult> Index(List<int> categoryFilter, int? doShowDone, string user, string doCreateBasketUrl)
        {
            TasksViewModel ret = new TasksViewModel();
            ret.BookingResults = new List<Tuple<long, string>>();

            // The category request is started first and the same task is handed to
            // GetWorkflowInfoString and awaited afterwards, so both use the result of one API
            // call.
            var allWorkflowTasksTask = ret.Api.GetCategoriesOfUserAsync(CurrentUser.Id, false);
            string workflowInfo = await GetWorkflowInfoString(doCreateBasketUrl, allWorkflowTasksTask);

            List<WorkflowCategoryDto> allWorkflowTasks = await allWorkflowTasksTask;

            List<WorkflowCategoryDto> workflowTasks = new List<WorkflowCategoryDto>();

            List<WorkflowCategoryDto> visiblePopupTasks = new List<WorkflowCategoryDto>();
            List<WorkflowCategoryDto> visibleMenuTasks = new List<WorkflowCategoryDto>();
            List<WorkflowCategoryDto> visibleContextTasks = new List<WorkflowCategoryDto>();
            // Stays false only while every category's TasksList has tasks on just one side of
            // ViewTaskAsNewInContext and every popup task has it set to true; it later decides
            // whether the stored folder-expansion preference applies.
            bool taskTypesHasBeenFiltered = false;

            foreach(WorkflowCategoryDto category in allWorkflowTasks) {
                var contextTasks = category.TasksList.Where(x => x.ViewTaskAsNewInContext == true).ToList();     // modification may not be asynchronous!
                var menuTasks   = category.TasksList.Where(x => x.ViewTaskAsNewInContext == false).ToList();    // modification may not be asynchronous!
                var popupTasks = category.PopupTaskList.Where(x => x.ViewTaskAsNewInContext == true).ToList();  // modification may not be asynchronous!
                // Example: a category whose tasks are marked true and false gives one context and
                // one menu task out of two, so 1 < 2 sets the flag. An empty TasksList gives 0 < 0
                // and leaves it unchanged.
                taskTypesHasBeenFiltered = taskTypesHasBeenFiltered || contextTasks.Count < category.TasksList.Count
                                                                    || menuTasks.Count < category.TasksList.Count
                                                                    || popupTasks.Count < category.PopupTaskList.Count;

                // Each copy keeps the category's identity but carries only its filtered list. The
                // other list is the original, so one category can appear in up to three views.
                if(menuTasks.Count > 0) {
                    visibleMenuTasks.Add(new WorkflowCategoryDto{
                        Id = category.Id,
                        ParentId = category.ParentId,
                        Name = category.Name,
                        TasksList = menuTasks,
                        PopupTaskList = category.PopupTaskList  //  = should remain unfiltered
                    });
                }

                if(contextTasks.Count > 0) {
                    visibleContextTasks.Add(new WorkflowCategoryDto{
                        Id = category.Id,
                        ParentId = category.ParentId,
                        Name = category.Name,
                        TasksList = contextTasks,
                        PopupTaskList = category.PopupTaskList  //  = should remain unfiltered
                    });
                }

                if(popupTasks.Count > 0) {
                    visiblePopupTasks.Add(new WorkflowCategoryDto{
                        Id = category.Id,
                        ParentId = category.ParentId,
                        Name = category.Name,
                        TasksList = category.TasksList,   //  = should remain unfiltered
                        PopupTaskList = popupTasks
                    });
                }
            }

            List<GroupContainerDto> groupsOfRequestingUser = await ret.Api.GetGroupsOfUserAsync(CurrentContext.Tenant.Id, CurrentUser.Id, false);
            List<int> systemIDsForGroupMemberships = new List<int>();
            // Flattens the member ids of all the user's groups into one list, keeping duplicates,
            // for the membership check on restricted categories below.
            foreach(GroupContainerDto group in groupsOfRequestingUser) {
                foreach(GroupChildDto member in group.MemberListWfSys) {
                    systemIDsForGroupMemberships.Add(member.MemberId);
                }
            }
            // These identifiers are compared against the category Name, not its Id.
            List<string> systemTasksOnlyAccessibleWithGroupMembership = new List<string>(new string[]{
                SystemCategories.SystemCategoryIdentifierEPNCSearch,
                SystemCategories.SystemCategoryIdentifierEPNCQUeries,
                SystemCategories.SystemCategoryIdentifierEPNCQUeriesAllSenders
            });

            List<WorkflowCategoryDto> workflowTasksForMenu = new List<WorkflowCategoryDto>();
            foreach(WorkflowCategoryDto cat in visibleMenuTasks) {
                // A category is dropped only when its name is one of the restricted identifiers
                // and no group of the user lists the member id checked here.
                if(systemTasksOnlyAccessibleWithGroupMembership.Contains(cat.Name) && !(systemIDsForGroupMemberships.Contains(150035))) {
                    // do not add restricted cat
                } else {
                    workflowTasksForMenu.Add(cat);
                }
            }
            // A null or empty filter leaves the menu list unchanged. Otherwise only categories
            // whose Id is in the filter remain, in their original order.
            if(categoryFilter != null && categoryFilter.Count > 0) {
                List<WorkflowCategoryDto> filteredWorkflowTasksForMenu = new List<WorkflowCategoryDto>();
                foreach(WorkflowCategoryDto cat in workflowTasksForMenu) {
                    if(categoryFilter.Contains(cat.Id)) {
                        filteredWorkflowTasksForMenu.Add(cat);
                    }
                }
                workflowTasksForMenu = filteredWorkflowTasksForMenu;
            }

            // find new flow tasks
            if(CurrentContext.Profile.TaskFolderTrackForNewTasks) {
                // Timestamps stored on the user from earlier requests, one entry per category
                // expected.
                List<WorkflowTimestampDto> oldNewTasks = CurrentUser.WorkflowTasksNewTimestamps;

                // A new task in the context: if the new tasks list is empty, no context tasks are marked as new
                // but if it has already at least one entry, some tasks in the context are NEW in this request
                ret.ContextTasksAreNew = oldNewTasks != null ? oldNewTasks.Count > 0 : false;

                // every task in the context, that was not in the latest request, is added to the tracklist of new tasks
                // those with a creation date earlier than the LastLogin - TaskFolderTrackAdditionalTimeHours timespan are removed from this new list (see below)
                oldNewTasks = oldNewTasks.Concat(visibleContextTasks.Where(obj => !oldNewTasks.Any(obj2 => obj2.CategoryId == obj.Id)).Select(x => new WorkflowTimestampDto(x.Id))).ToList();

                // TaskFolderTrackReapBeforeHours is an interval before the last login date. New tasks, that were created before this period, are removed from the new tasks list
                DateTime reapPeriod = CurrentUser.LastLogin.AddHours(-CurrentContext.Profile.TaskFolderTrackReapBeforeHours);

                // adding new tasks cannot be progressed any further, if the tasks are "old" to the time period, they are removed from the end-result list
                foreach(WorkflowCategoryDto newNewTask in visiblePopupTasks)
                {
                    // The merged list now also holds fresh entries for context categories that had
                    // none. SingleOrDefault throws if two entries share a CategoryId.
                    WorkflowTimestampDto existingTimestamp = oldNewTasks.SingleOrDefault(x => x.CategoryId == newNewTask.Id);
                    // Example: LastLogin 10:00 with TaskFolderTrackReapBeforeHours 24 puts the
                    // boundary at 10:00 the previous day. An older entry is still remembered but
                    // not shown, and a category without any entry gets a fresh timestamp and is
                    // shown.
                    if (existingTimestamp == null || existingTimestamp.When >= reapPeriod)
                    {
                        ret.NewTasksToRememberPopup.Add(new WorkflowTimestampDto(newNewTask.Id));
                        workflowTasks.Add(newNewTask);
                    }
                    else
                    {
                        // update the current tracking list, the data may not have not been reaped from it before (this may be the case if sending the tracking information failed)
                        ret.NewTasksToRememberPopup.Add(existingTimestamp);
                    }
                }

                foreach(WorkflowCategoryDto newNewTask in visibleMenuTasks)
                {
                    // Only tracked menu categories not already added from the popup pass are
                    // considered, so this pass never re-adds an Id taken from the popups.
                    if (!oldNewTasks.Any(obj => obj.CategoryId == newNewTask.Id) || workflowTasks.Any(obj => obj.Id == newNewTask.Id))
                        continue;

                    var timestamp = oldNewTasks.Single(obj => obj.CategoryId == newNewTask.Id);
                    if (timestamp == null || timestamp.When >= reapPeriod)
                    {
                        // The stored entry is kept, so its original When is remembered instead of
                        // being reset.
                        ret.NewTasksToRememberMenu.Add(timestamp ?? new WorkflowTimestampDto(newNewTask.Id));

                        // The category is shown only when one of the user's groups lists the same
                        // Id in CategoryListSys.
                        foreach(GroupContainerDto group in groupsOfRequestingUser) {
                            foreach (WorkflowCategoryDto groupCategory in group.CategoryListSys) {
                                if(groupCategory.Id == newNewTask.Id)
                                {
                                    workflowTasks.Add(newNewTask);
                                    continue;
                                }
                            }
                        }
                    }
                }

                // NewWorkflowTasks refers to the same list object as workflowTasks, so later
                // changes to workflowTasks also apply here.
                ret.NewWorkflowTasks = workflowTasks;

                // determine sent new tasks
                foreach(var pop in CurrentUser.WorkflowTasksNewTimestampsPopup)
                {
                    // A previously sent popup is reported only while its category is still among
                    // the user's categories.
                    WorkflowCategoryDto catDto = allWorkflowTasks.FirstOrDefault(x => x.Id == pop.CategoryId);
                    if(catDto != null) {
                        ret.TasksSentPopups.Add(pop);
                    }
                }

                // Entries from the merged tracking list whose CategoryId matches a sent popup are
                // added after those found above.
                ret.TasksSentPopups.AddRange(oldNewTasks.Where(obj => CurrentUser.WorkflowTasksNewTimestampsPopup.Any(obj2 => obj2.CategoryId == obj.CategoryId)));

            } else {
                // With tracking off, workflowTasks stays empty, so the clean-up loop below does
                // nothing and ListInContext is false.
                ret.ContextTasksAreNew = false;
            }

            // A menu category's TasksList is the same list object that sits in
            // workflowTasksForMenu, so removing SendBasket here also removes it from the menu
            // view.
            foreach (WorkflowCategoryDto category in workflowTasks) {
                // hide to SendBasket-Task here as it does not work when used via a URL 
                category.TasksList.RemoveAll(x => x.TaskOfWfType == TaskOfWorkflowType.SendBasket);
				// Items are cleared unless the category is marked as loaded.
				if (!category.ItemsListLoaded)
				{
                	category.ItemsList.Clear();
				}
			}

			// Categories left with no tasks after the removal are dropped from the model list
			// only. workflowTasks still holds them for ListInContext.
			ret.NewWorkflowTasks = (from cat in ret.NewWorkflowTasks where cat.TasksList.Count > 0 select cat).ToList();
			
			ret.WorkflowInfo = workflowInfo;

            ret.ActiveTab = ModuleTabs.Tasks;

            // && binds tighter than ||, so a task with an entry 120503 counts whatever its
            // ListOfUser. The other id counts only for tasks listed for the current login.
            ret.ListInContext = workflowTasks.Any(w => w.TasksList != null && w.TasksList.Any(t => t.ListOfUser == CurrentUser.LoginName && t.ListWFSysEntries.Any(xx => xx.WfSysEntryId == 120502) || t.ListWFSysEntries.Any(xx => xx.WfSysEntryId == 120503)));
			
			ret.ListInMenu = workflowTasksForMenu.Any(w => w.TasksList != null && w.TasksList.Any(t => t.ListOfUser == CurrentUser.LoginName && t.ListWFSysEntries.Any(xx => xx.WfSysEntryId == 120502) || t.ListWFSysEntries.Any(xx => xx.WfSysEntryId == 120503)));
			
            // When neither flag is set, the ViewData key is left unset rather than set to false.
            if(ret.ListInContext || ret.ListInMenu) {
                this.ViewData["ShowTakeOverBackupbuttonAtTaskSelection"] = true;
            }

            ret.WorkflowTasks = workflowTasksForMenu;

            // Any value other than "True" or "False" leaves ListTaskFolderOpen at the model's
            // default.
            if(!taskTypesHasBeenFiltered) {
                if(CurrentUser.ExpandListBasketTaskFolder == "True") {
                    ret.ListTaskFolderOpen = true;
                } else if(CurrentUser.ExpandListBasketTaskFolder == "False") {
                    ret.ListTaskFolderOpen = false;
                }
            }
            ret.ListInAppSelectionScreenNeedsToBeLoaded = CurrentUser.LoadListBasketTaskFolder;
            ret.ListOverwriteUser = CurrentUser.LoginNameOfLBTaskFolder;

            // The view is given by an explicit path, so it does not depend on the action name.
            return View("~/Views/Tasks/Index.cshtml", ret);
        }
    }
}
