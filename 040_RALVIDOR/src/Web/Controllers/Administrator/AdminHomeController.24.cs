/*
 * Builds the JSON for a workflow's tree view. It first lists the workflow's category folders.
 * Unless snippets are skipped, it then adds predefined categories, info elements and display-name
 * entries. In skip mode it instead loads timestamp history and narrows it to a date window taken
 * from TempData, or failing that, from the first and last history entries. A failed permissions
 * check can replace the whole response, and FindTextBetween is a separate helper that extracts
 * delimited text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.Web.Helpers.Attributes;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using RALVIDOR.Flowster.Web.Models.WorkflowTreeModels;
using Newtonsoft.Json.Linq;

namespace Web.Controllers.Administrator
{
    public partial class AdminHomeController : Controller
    {
        /// <summary>
        /// Both delimiters are escaped so they match literally, and the lazy group stops at the
        /// first end after each start. For example, "[a] x [ b ]" with "[" and "]" yields "a", then
        /// "b". The body runs lazily, so the regex is built only when the result is enumerated.
        /// </summary>
        private IEnumerable<string> FindTextBetween(string input, string start, string end)
        {
            var r = new Regex(Regex.Escape(start) + "(.*?)" + Regex.Escape(end));
            var matches = r.Matches(input);

            foreach (Match match in matches)
                yield return match.Groups[1].Value.Trim();
        }

        [RestoreModelState]
        public async Task<JsonResult> ProcessReviver(int id, bool forPermissionsPage = false, bool skipSnippets = false)
        {
            List<WorkflowTimestampDto> historyDetails = null;
            string dateFrom = null, dateTo = null;
            bool showNegative = false;
            if (forPermissionsPage)
            {
                // When this check returns false, the response is only { permissionsDisabled = true
                // }, and none of the lookups below run.
                var permissionsAccessedByEmployee = await Api.EmployeeApi.CanGivePermissionsAsync(id);
                if (!permissionsAccessedByEmployee)
                    return new JsonResult(new { permissionsDisabled = true });
            }
            if (skipSnippets)
            {
                historyDetails =
                    (await Api.ProcessHistoryApi.GetWorkflowHistoryForTimesAsync(
                        id));

                // Peek reads TempData without marking entries for removal, so the stored window is
                // still there on later requests.
                dateFrom = TempData.Peek("DeviationsLocatorDateFrom") as string;
                dateTo = TempData.Peek("DeviationsLocatorDateTo") as string;
                // Only a stored boolean true turns showNegative on; a missing value or one of
                // another type leaves it false.
                showNegative = (TempData.Peek("DeviationsLocatorShowNegative") as bool?) == true;
                // If either bound is missing, both are replaced by the FieldValue of the first and
                // last history entries, so the window covers the whole list in the order it was
                // returned. With empty history both bounds become null.
                if (string.IsNullOrEmpty(dateFrom) || string.IsNullOrEmpty(dateTo))
                {
                    dateFrom = historyDetails.FirstOrDefault()?.FieldValue;
                    dateTo = historyDetails.LastOrDefault()?.FieldValue;
                }

                var from = dateFrom.ToDateOrDefault();
                var to = dateTo.ToDateOrDefault();

                // Each entry's FieldValue is parsed and kept when it falls between the
                // midnight-truncated bounds, with both ends inclusive.
                historyDetails = (from d in historyDetails
                    let date = d.FieldValue.ToDateOrDefault()
                    where date >= @from.Date && date <= to.Date
                    select d).ToList();
            }
            // A category folder starts opened when any process category or predefined category has
            // it as ParentId. Each folder's Data holds its category id and the workflow id as hId.
            var workflowCats =
                 await Api.WorkflowCategoryApi.GetWorkflowCategoriesAsync(id, predefined: false);
            var processCats =
            await Api.WorkflowCategoryApi.GetCategoriesForProcessAsync(id);
            var predefinedCats =
            await Api.WorkflowCategoryApi.GetWorkflowCategoriesAsync(id, true);
            var processItem =
            await Api.WorkflowApi.GetWorkflowByIdAsync(id);
            // Only the Id of this benchmark workflow is used, returned as NonIDIID.
            var processNonIDIItem =
            await Api.WorkflowApi.GetWorkflowByIdAsync(Api.Settings.GetBenchmarkProcessId());   //Non-IDI process id
            //the list of tree items
            List<WorkflowBaseTreeItem> workflowTreeItems =
                    workflowCats.Select(cat => new WorkflowCategoryTreeItem()
                    {
                        Text = cat.Title,
                        Id = "cat-" + cat.Id,
                        ItemType = TreeItemType.Folder,
                        Data =
                        {
                            {"catId", cat.Id.ToString()},
                            {"hId", id.ToString()},
                            {"HasOtherFiles", Api.Settings.HasWorkflowOtherFile(id, cat.Id)}
                        },
                        State =
                        {
                            Opened = processCats.Any(pc => pc.ParentId == cat.Id) || predefinedCats.Any(pc => pc.ParentId == cat.Id)
                        }
                    }).ToList<WorkflowBaseTreeItem>();

            #region Workflow Snippets
            // Without skip mode, historyDetails, dateFrom and dateTo stay null and showNegative
            // stays false. With it, the tree holds only the workflow's category folders.
            if (!skipSnippets)
            {
                var workflowInfoElementTreeItems =
               (await Api.WorkflowApi.GetWorkflowInfoElementsAsync(id)).Select(i => new WorkflowInfoElementTreeItem()
               {
                   Text = i.Title,
                   Id = "info-" + i.Id,
                   Data =
                   {
                            {"id", i.Id.ToString()},
                            {"type", i.TreeType.ToString()},
                            {"hId", id.ToString()}
                        }
               });

                // The awaited call runs here, but the projection only runs when the Concat below
                // is materialized by ToList.
                var workflowDisplayItems = from key in (await Api.WorkflowApi.GetWorkflowDisplayNamesAsync(id))
                                           select
                                               new WorkflowDisplayNameTreeItem()
                                               {
                                                   // Display-name items take the "1-0-0-0-" prefix,
                                                   // while info elements use "info-" and categories use
                                                   // "cat-", which keeps the kinds apart by Id.
                                                   Id = "1-0-0-0-" + key.Id,
                                                   Text = key.DisplayName,
                                                   Detail = key.DisplayName,
                                                   StartTime = key.StartTime,
                                                   FinishTime = key.FinishTime,
                                                   Data =
                                                       {
                                                        { "date", key.StartTime.ToString() },
                                                        { "isStartDate", key.IsStartTime.ToString() },
                                                        { "label1", key.DisplayName },
                                                        { "id", key.Id.ToString() }
                                                       },
                                               };

                //this builds the list of objects included in the jstree
                List<WorkflowBaseTreeItem> workflowSnippets =
                    workflowInfoElementTreeItems.Cast<WorkflowBaseTreeItem>()
                        .Concat(workflowDisplayItems.Cast<WorkflowBaseTreeItem>())
                        .ToList();

                // Predefined categories are added as closed, unchecked folders without an icon,
                // carrying only catId. If one shares an id with a workflow category, the list gets
                // a second item with the same "cat-" Id.
                foreach (WorkflowCategoryDto cat in predefinedCats)
                {
                    var catItem = new WorkflowCategoryTreeItem()
                    {
                        Text = cat.Title,
                        Id = "cat-" + cat.Id,
                        State =
                        {
                            Opened = false,
                            Icon = false,
                            Checked = false
                        },
                        ItemType = TreeItemType.Folder,
                        Data =
                        {
                            {"catId", cat.Id.ToString()}
                        }
                    };
                    workflowTreeItems.Add(catItem);
                }
                // The final order is workflow categories, then predefined categories, then info
                // elements, then display names.
                workflowTreeItems.AddRange(workflowSnippets);
            }
            #endregion
            #region Result

            // Title and Description come from the workflow fetched by id, and the tree list is
            // returned as WorkflowCategories.
            return new JsonResult(new
            {
                Title = processItem.Title,
                Description = processItem.Description,
                WorkflowCategories = workflowTreeItems,
                NonIDIID = processNonIDIItem.Id,
                dateFrom,
                dateTo,
                showNegative,
                historyDetails
            });
            #endregion
        }
    }
}
