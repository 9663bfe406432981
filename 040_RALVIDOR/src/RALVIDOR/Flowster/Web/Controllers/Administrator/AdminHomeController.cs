/*
 * Two MVC actions build JSON trees of workflow categories for an admin tree view. Each reads the
 * short username, domain and user id from session, asks the user service whether the caller is a
 * super admin, and keeps only categories that pass HasCategoryPermission. With id -1 they list
 * top-level categories. Otherwise they list the permitted subcategories of the category with that
 * id. Unless forPermissionsPage is set, category nodes that get expanded receive children built
 * from the tasks service's info elements and display names, ordered by OrderIndex.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Models.WorkflowTreeModels;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Http;

namespace Web.Controllers.Administrator
{
    public partial class AdminHomeController : Controller
    {
        /// <summary>
        /// With id -1, returns a flat list of root-level category nodes without children, and
        /// forPermissionsPage does not change that. Otherwise it returns the subcategories of
        /// category id, plus that category's own info elements and display names when
        /// forPermissionsPage is false. skipSnippets only takes effect in the id -1 branch. Unlike
        /// GetTreeItems, the requested category itself must also pass HasCategoryPermission.
        /// </summary>
        public async Task<JsonResult> GetCategories(int id = -1, bool forPermissionsPage = false, bool skipSnippets = true)
        {

            List<WorkflowTimestampDto> results = new List<WorkflowTimestampDto>();

            var shortUsername = HttpContext.Session.GetString("shortUsername");
            var domain = HttpContext.Session.GetString("domain");

            // Super admins see the whole list from GetWorkflows; everyone else sees only the
            // categories GetAdminCategories returns for their session user id.
            bool isUserSuperAdmin = await _userService.IsUserSuperAdmin(shortUsername, domain);

            List<WorkflowCategoryDto> categories = new List<WorkflowCategoryDto>();

            if (id == -1)
            {
                if (isUserSuperAdmin)
                {
                    // No ParentId filter is applied in this branch, so every category
                    // GetWorkflows(false) returns is passed on to the snippet and permission
                    // filters.
                    categories = await _tasksService.GetWorkflows(false);
                }
                else
                {
                    // GetInt32 returns null when "userID" is not in session, and the .Value on the
                    // next line then throws InvalidOperationException.
                    var userId = HttpContext.Session.GetInt32("userID");

                    List<WorkflowCategoryDto> adminCategories = await _tasksService.GetAdminCategories(userId.Value, false);

                    categories = adminCategories.Where(a => a.ParentId == -1).ToList();
                }

                if (skipSnippets)
                {
                    // With the default skipSnippets true, snippet categories are dropped from the
                    // root list; pass false to include them.
                    categories = categories.Where(a => a.IsSnippetCategory == false).ToList();
                }

                // The icon URL gets a version of the current time formatted as yyyyMMddhhmmss,
                // followed directly by a random number from 1 to 799. The query string therefore
                // changes between requests, and the browser fetches the image again instead of
                // using a cached copy.
                List<WorkflowCategoryTreeItem> tree = categories.Where(a => HasCategoryPermission(a.IdCategory)).Select(a => new WorkflowCategoryTreeItem()
                {
                    ParentId = a.ParentId,
                    Text = a.Name,
                    Name = a.Name,
                    Id = a.IdCategory.ToString(),
                    Description = a.Description,
                    OrderIndex = a.OrderIndex,
                    IsSnippet = a.IsSnippetCategory,
                    Icon = "/AdminHome/GetTreeImage?categoryId=" + a.IdCategory + "&version=" + DateTime.Now.ToString("yyyyMMddhhmmss") + new Random().Next(1, 800), // at the moment icon caching is disabled
                    State = new JSAttribute() { Loaded = false }
                }).ToList();

                // DistinctBy keeps only the first category for each name in list order, so two
                // categories with the same name produce a single node.
                return new JsonResult(tree.DistinctBy(a => a.Name));
            }

            List<WorkflowBaseTreeItem> treeItems = new List<WorkflowBaseTreeItem>();

            // A null result, or a category that fails the permission check, leaves treeItems
            // empty, and an empty JSON array is returned.
            WorkflowCategoryDto category = await _tasksService.GetCategoryById(id, -2);

            if (category != null && HasCategoryPermission(category.IdCategory))
            {
                // This is a deferred query. Each enumeration (DistinctBy, Count, AddRange) runs
                // the Select again and creates new tree item objects. Subcategory icons here carry
                // no version parameter, unlike the root icons.
                var subCategories = category.WorkflowSubCategories.Where(a => HasCategoryPermission(a.IdCategory)).OrderBy(a => a.OrderIndex).Select(a => new WorkflowCategoryTreeItem()
                {
                    Text = a.Name,
                    Name = a.Name,
                    Description = a.Description,
                    ParentId = a.ParentId,
                    Icon = "/AdminHome/GetTreeImage?categoryId=" + a.IdCategory,
                    State = new JSAttribute() { Loaded = false },
                    Id = a.IdCategory.ToString(),
                    IsSnippet = a.IsSnippetCategory,
                    OrderIndex = a.OrderIndex

                });

                if (forPermissionsPage == false)
                {

                    // The list is already ordered by OrderIndex, so for duplicate names the
                    // subcategory with the lowest OrderIndex is kept. Children are set on the
                    // objects produced by this enumeration, and those same objects are added to
                    // treeItems.
                    foreach (WorkflowCategoryTreeItem subCategory in subCategories.DistinctBy(a => a.Name))
                    {

                        // Id comes from IdCategory.ToString(), so splitting on "_" and taking the
                        // last part returns the whole number string: "17" gives 17. A value like
                        // "x_17" would also give 17. Int32.Parse throws on non-numeric text.
                        List<WorkflowInfoElementDto> infoElements = await _tasksService.GetInfoElementsForCategory(Int32.Parse(subCategory.Id?.Split("_").LastOrDefault()));
                        // Select captures the list object, not the variable, so setting
                        // infoElements to null below does not empty this query. A node's ParentId
                        // is taken from the element's Parent, so an element with a null Parent
                        // throws when the query is enumerated at AddRange.
                        var infoElementTrees = infoElements.Select(a => new WorkflowInfoElementTreeItem
                        {
                            Id = a.Id.ToString(),
                            Text = a.Name,
                            ParentId = a.Parent.ParentId,
                            OrderIndex = a.OrderIndex,
                            // ReportType = a.BuiltInReportType, (no report type on WorkflowInfoElementDto or its tree item)
                            Description = a.Description,
                            State = new JSAttribute() { Loaded = false },
                            InfoType = a.Type
                        });
                        infoElements = null;


                        List<WorkflowDisplayNameDto> displayNames = await _tasksService.GetDisplayNamesForCategory(Int32.Parse(subCategory.Id?.Split("_").LastOrDefault()));

                        var displayNameTrees = displayNames.Select(a => new WorkflowDisplayNameTreeItem
                        {
                            Name = a.DisplayName,
                            Id = a.IdWorkflowDisplayName.ToString(),
                            Text = a.DisplayName,
                            ParentId = a.Parent.ParentId,
                            State = new JSAttribute() { Loaded = false },
                            OrderIndex = a.OrderIndex

                        });
                        displayNames = null;


                        subCategory.Children = new List<WorkflowBaseTreeItem>();
                        var l = new List<WorkflowBaseTreeItem>();

                        l.AddRange(infoElementTrees);
                        // Display names are deduplicated by name here, but info elements are not.
                        l.AddRange(displayNameTrees.DistinctBy(a => a.Name));

                        // OrderBy is a stable sort, so on equal OrderIndex values info elements
                        // stay ahead of display names. For example, an info element at 2 and a
                        // display name at 2 come out in that order.
                        subCategory.Children.AddRange(l.OrderBy(x => x.OrderIndex));

                        treeItems.Add(subCategory);

                        infoElementTrees = null;
                        displayNameTrees = null;
                        l = null;

                    }

                    // The requested category's own info elements and display names sit at the same
                    // level as its subcategories. Display names here are not deduplicated by name.
                    List<WorkflowInfoElementDto> categoryInfoElements = await _tasksService.GetInfoElementsForCategory(category.IdCategory);
                    var categoryInfoElementTrees = categoryInfoElements.Select(a => new WorkflowInfoElementTreeItem
                    {
                        Id = a.Id.ToString(),
                        Text = a.Name,
                        ParentId = a.Parent.ParentId,
                        OrderIndex = a.OrderIndex,
                        // ReportType = a.BuiltInReportType, (no report type on WorkflowInfoElementDto or its tree item)
                        Description = a.Description,
                        State = new JSAttribute() { Loaded = false },
                        InfoType = a.Type
                    });
                    categoryInfoElements = null;


                    List<WorkflowDisplayNameDto> categoryDisplayNames = await _tasksService.GetDisplayNamesForCategory(category.IdCategory);

                    var categoryDisplayNameTrees = categoryDisplayNames.Select(a => new WorkflowDisplayNameTreeItem
                    {
                        Name = a.DisplayName,
                        Id = a.IdWorkflowDisplayName.ToString(),
                        Text = a.DisplayName,
                        ParentId = a.Parent.ParentId,
                        State = new JSAttribute() { Loaded = false },
                        OrderIndex = a.OrderIndex

                    });
                    categoryDisplayNames = null;


                    var categoryItems = new List<WorkflowBaseTreeItem>();

                    categoryItems.AddRange(categoryInfoElementTrees);
                    categoryItems.AddRange(categoryDisplayNameTrees);

                    // These items are sorted only among themselves and placed after every
                    // subcategory node, not interleaved with them.
                    treeItems.AddRange(categoryItems.OrderBy(x => x.OrderIndex));

                    categoryInfoElementTrees = null;
                    categoryDisplayNameTrees = null;
                    categoryItems = null;
                }
                else
                {
                    int childCount = subCategories.Count();
                    // For the permissions page, subcategories are returned without children. Their
                    // State.Loaded is false, so the client can ask for them later by id.
                    treeItems.AddRange(subCategories);
                }

                subCategories = null;

            }

            return new JsonResult(treeItems);
        }
        /// <summary>
        /// Compared with GetCategories, the root branch here filters both super-admin and non-admin
        /// lists to ParentId -1 and ignores skipSnippets. Root nodes also receive children unless
        /// forPermissionsPage is set. In the id branch, the requested category is not itself
        /// checked with HasCategoryPermission, and its own info elements and display names are not
        /// appended.
        /// </summary>
        public async Task<JsonResult> GetTreeItems(int id = -1, bool forPermissionsPage = false, bool skipSnippets = true)
        {

            var shortUsername = HttpContext.Session.GetString("shortUsername");
            var domain = HttpContext.Session.GetString("domain");

            bool isUserSuperAdmin = await _userService.IsUserSuperAdmin(shortUsername, domain);

            List<WorkflowCategoryDto> categories = new List<WorkflowCategoryDto>();

            List<WorkflowBaseTreeItem> tree = new List<WorkflowBaseTreeItem>();
            if (id == -1)
            {
                if (isUserSuperAdmin)
                {
                    categories = await _tasksService.GetWorkflows(false);
                }
                else
                {
                    var userId = HttpContext.Session.GetInt32("userID");

                    // Casting the nullable session value to int throws InvalidOperationException
                    // if "userID" is missing.
                    categories = await _tasksService.GetAdminCategories((int)userId, false);
                }


                // Only root categories, those with ParentId -1, are kept, whichever service call
                // supplied them.
                categories = categories.Where(a => a.ParentId == -1).ToList();


                // A deferred query with the same versioned icon URL as in GetCategories. It is not
                // ordered by OrderIndex, so nodes appear in the order the service returned them.
                var tree_items = categories.Where(a => HasCategoryPermission(a.IdCategory)).Select(a => new WorkflowCategoryTreeItem()
                {
                    ParentId = a.ParentId,
                    Text = a.Name,
                    Name = a.Name,
                    Id = a.IdCategory.ToString(),
                    Description = a.Description,
                    OrderIndex = a.OrderIndex,
                    IsSnippet = a.IsSnippetCategory,
                    Icon = "/AdminHome/GetTreeImage?categoryId=" + a.IdCategory + "&version=" + DateTime.Now.ToString("yyyyMMddhhmmss") + new Random().Next(1, 800), // at the moment icon caching is disabled
                    State = new JSAttribute() { Loaded = false }
                });


                if (forPermissionsPage == false)
                {
                    // For duplicate names, DistinctBy keeps the first root category in service
                    // order.
                    foreach (WorkflowCategoryTreeItem subCategory in tree_items.DistinctBy(a => a.Name))
                    {

                        // Id is IdCategory.ToString(), so the last "_" segment is the whole number
                        // string. The parsed value is the category id passed to both service
                        // calls.
                        List<WorkflowInfoElementDto> infoElements = await _tasksService.GetInfoElementsForCategory(Int32.Parse(subCategory.Id.Split("_").LastOrDefault()));
                        // Unlike the other info element mappings, this one also sets Name.
                        var infoElementTrees = infoElements.Select(a => new WorkflowInfoElementTreeItem
                        {
                            Id = a.Id.ToString(),
                            Text = a.Name,
                            Name = a.Name,
                            ParentId = a.Parent.ParentId,
                            OrderIndex = a.OrderIndex,
                            // ReportType = a.BuiltInReportType, (no report type on WorkflowInfoElementDto or its tree item)
                            Description = a.Description,
                            InfoType = a.Type,
                            State = new JSAttribute() { Loaded = false }
                        });
                        infoElements = null;


                        List<WorkflowDisplayNameDto> displayNames = await _tasksService.GetDisplayNamesForCategory(Int32.Parse(subCategory.Id.Split("_").LastOrDefault()));

                        var displayNameTrees = displayNames.Select(a => new WorkflowDisplayNameTreeItem
                        {
                            Name = a.DisplayName,
                            Id = a.IdWorkflowDisplayName.ToString(),
                            Text = a.DisplayName,
                            ParentId = a.Parent.ParentId,
                            State = new JSAttribute() { Loaded = false },
                            OrderIndex = a.OrderIndex

                        });
                        displayNames = null;


                        subCategory.Children = new List<WorkflowBaseTreeItem>();
                        var l = new List<WorkflowBaseTreeItem>();

                        l.AddRange(infoElementTrees);
                        // Display names are deduplicated by name before merging; info elements
                        // keep every entry.
                        l.AddRange(displayNameTrees.DistinctBy(a => a.Name));


                        // The stable OrderBy keeps info elements before display names when their
                        // OrderIndex values are equal.
                        subCategory.Children.AddRange(l.OrderBy(x => x.OrderIndex));

                        tree.Add(subCategory);

                        infoElementTrees = null;
                        displayNameTrees = null;
                        l = null;

                    }

                }
                else
                {
                    int categoryCount = tree_items.Count();
                    // For the permissions page, root categories are returned without children.
                    tree.AddRange(tree_items);
                }

                tree_items = null;



            }
            else
            {
                // If no category is found, tree stays empty and an empty JSON array is returned.
                WorkflowCategoryDto category = await _tasksService.GetCategoryById(id, -2);

                if (category != null)
                {
                    // Subcategories are filtered by permission and ordered by OrderIndex. This is
                    // deferred, so each enumeration below rebuilds the tree item objects.
                    var subCategories = category.WorkflowSubCategories.Where(a => HasCategoryPermission(a.IdCategory)).OrderBy(a => a.OrderIndex).Select(a => new WorkflowCategoryTreeItem()
                    {
                        Text = a.Name,
                        Name = a.Name,
                        Description = a.Description,
                        ParentId = a.ParentId,
                        Icon = "/AdminHome/GetTreeImage?categoryId=" + a.IdCategory,
                        State = new JSAttribute() { Loaded = false },
                        Id = a.IdCategory.ToString(),
                        IsSnippet = a.IsSnippetCategory,
                        OrderIndex = a.OrderIndex

                    });

                    if (forPermissionsPage == false)
                    {

                        // Because of the ordering, the lowest OrderIndex wins among subcategories
                        // with the same name.
                        foreach (WorkflowCategoryTreeItem subCategory in subCategories.DistinctBy(a => a.Name))
                        {

                            List<WorkflowInfoElementDto> infoElements = await _tasksService.GetInfoElementsForCategory(Int32.Parse(subCategory.Id.Split("_").LastOrDefault()));
                            var infoElementTrees = infoElements.Select(a => new WorkflowInfoElementTreeItem
                            {
                                Id = a.Id.ToString(),
                                Text = a.Name,
                                ParentId = a.Parent.ParentId,
                                OrderIndex = a.OrderIndex,
                                // ReportType = a.BuiltInReportType, (no report type on WorkflowInfoElementDto or its tree item)
                                Description = a.Description,
                                State = new JSAttribute() { Loaded = false },
                                InfoType = a.Type
                            });
                            infoElements = null;


                            List<WorkflowDisplayNameDto> displayNames = await _tasksService.GetDisplayNamesForCategory(Int32.Parse(subCategory.Id.Split("_").LastOrDefault()));

                            var displayNameTrees = displayNames.Select(a => new WorkflowDisplayNameTreeItem
                            {
                                Name = a.DisplayName,
                                Id = a.IdWorkflowDisplayName.ToString(),
                                Text = a.DisplayName,
                                ParentId = a.Parent.ParentId,
                                State = new JSAttribute() { Loaded = false },
                                OrderIndex = a.OrderIndex

                            });
                            displayNames = null;


                            subCategory.Children = new List<WorkflowBaseTreeItem>();
                            var l = new List<WorkflowBaseTreeItem>();

                            l.AddRange(infoElementTrees);
                            l.AddRange(displayNameTrees.DistinctBy(a => a.Name));



                            // Children are merged into one list sorted by OrderIndex, with ties
                            // resolved in insertion order, info elements first.
                            subCategory.Children.AddRange(l.OrderBy(x => x.OrderIndex));

                            tree.Add(subCategory);

                            infoElementTrees = null;
                            displayNameTrees = null;
                            l = null;


                        }
                    }
                    else
                    {
                        int childCount = subCategories.Count();
                        // For the permissions page, subcategories are added without children, and
                        // Count above triggers an extra run of the query.
                        tree.AddRange(subCategories);
                    }



                    subCategories = null;



                }

            }




            // The result is a flat list of category nodes, with children attached when
            // forPermissionsPage was false.
            return new JsonResult(tree);

        }
    }
}
