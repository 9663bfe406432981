/*
 * Builds the JSON for a workflow category tree that is loaded one level at a time. Without an id,
 * it returns the flat category list from the task service, with duplicate names removed. With an
 * id, it returns that category's subcategories. For a normal page, each subcategory gets its own
 * workflow display names as children, and the category's own display names follow after them. For
 * the permissions page, only the ordered subcategories are returned, without children.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Models.WorkflowTreeModels;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Web.Controllers.Administrator
{
    public partial class SettingsController : Controller
    {
        /// <summary>
        /// id -1 asks for the root list; skipSnippets only affects that root list, and
        /// forPermissionsPage only affects the per-category result.
        /// </summary>
        public async Task<JsonResult> GetTreeModelForSharing(int id = -1, bool forPermissionsPage = false, bool skipSnippets = false)
        {
            if (id == -1)
            {
                List<WorkflowCategoryDto> categories = await _taskService.GetWorkflows(false);

                if (skipSnippets)
                    categories = categories.Where(a => !a.IsSnippetCategory).ToList();

                List<WorkflowCategoryTreeItem> m = categories.Select(a => new WorkflowCategoryTreeItem
                {
                    ParentId = a.ParentId,
                    Text = a.Name,
                    Name = a.Name,
                    Id = a.IdCategory.ToString() ?? "",
                    Description = a.Description,
                    OrderIndex = a.OrderIndex,
                    IsSnippet = a.IsSnippetCategory,
                    Icon = "/AdminHome/GetTreeImage?categoryId=" + a.IdCategory + "&version=" + DateTime.Now.ToString("yyyyMMddhhmmss") + new Random().Next(1, 800),
                    State = new JSAttribute
                    {
                        Loaded = false
                    }
                }).ToList();
                // DistinctBy keeps the first category for each name, so later categories with the
                // same name are dropped from the response.
                return new JsonResult(m.DistinctBy(a => a.Name));
            }

            List<WorkflowBaseTreeItem> models = new List<WorkflowBaseTreeItem>();
            // A null category yields an empty JSON array instead of an error.
            var category = await _taskService.GetCategoryById(id, -2);
            if (category != null)
            {
                // This is a deferred query, so each branch below enumerates it exactly once and
                // creates its own item objects.
                var subWorkflowCategories = category.WorkflowSubCategories.OrderBy(a => a.OrderIndex).Select(a => new WorkflowCategoryTreeItem
                {
                    Text = a.Name,
                    Name = a.Name,
                    Description = a.Description,
                    ParentId = a.ParentId,
                    Icon = "/AdminHome/GetTreeImage?categoryId=" + a.IdCategory,
                    State = new JSAttribute
                    {
                        Loaded = false
                    },
                    Id = a.IdCategory.ToString() ?? "",
                    IsSnippet = a.IsSnippetCategory,
                    OrderIndex = a.OrderIndex
                });


                if (!forPermissionsPage)
                {
                    foreach (WorkflowCategoryTreeItem curCategory in subWorkflowCategories.DistinctBy(a => a.Name))
                    {
                        string categoryIdWithVirtualEnvId = curCategory.Id;
                        // Takes the part after the last underscore, so "4_17" and "17" both give
                        // 17.
                        int categoryId = int.Parse(categoryIdWithVirtualEnvId?.Split("_").LastOrDefault());
                        var displayNamesForCategory = await _taskService.GetDisplayNamesForCategory(categoryId);

                        var childWorkflows = displayNamesForCategory.Select(a =>
                        {
                            WorkflowDisplayNameTreeItem data = new WorkflowDisplayNameTreeItem
                            {
                                Name = a.DisplayName,
                                Id = a.IdWorkflowDisplayName.ToString() ?? "",
                                Text = a.HasLocalLogging == false ? a.DisplayName : "<b>" + a.DisplayName + " (active)</b>",
                                ParentId = a.Parent.ParentId,
                                State = new JSAttribute
                                {
                                    Loaded = true
                                },
                                OrderIndex = a.OrderIndex
                            };
                            return data;
                        });
                        curCategory.Children = new List<WorkflowBaseTreeItem>();
                        // Children are sorted by OrderIndex before duplicates are removed, so the
                        // earliest-ordered item keeps each name.
                        curCategory.Children.AddRange(childWorkflows.OrderBy(a => a.OrderIndex).DistinctBy(a => a.Name));
                        models.Add(curCategory);
                    }

                    // Workflows directly in the requested category are appended after all
                    // subcategories, using the same ordering and deduplication.
                    var workflows = await _taskService.GetDisplayNamesForCategory(category.IdCategory);
                    var displayNames = workflows.Select(a =>
                    {
                        WorkflowDisplayNameTreeItem tree = new WorkflowDisplayNameTreeItem
                        {
                            Name = a.DisplayName,
                            Id = a.IdWorkflowDisplayName.ToString() ?? "",
                            Text = a.HasLocalLogging == false ? a.DisplayName : "<b>" + a.DisplayName + " (active)</b>",
                            ParentId = a.Parent.ParentId,
                            State = new JSAttribute
                            {
                                Loaded = true
                            },
                            OrderIndex = a.OrderIndex
                        };
                        return tree;
                    });
                    models.AddRange(displayNames.OrderBy(a => a.OrderIndex).DistinctBy(a => a.Name));
                }
                else
                    models.AddRange(subWorkflowCategories);
            }

            return new JsonResult(models);
        }
    }
}
