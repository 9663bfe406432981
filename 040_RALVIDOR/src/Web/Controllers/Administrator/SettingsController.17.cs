/*
 * Builds the JSON that feeds a lazily loaded workflow tree. GetAllWFCategories returns every
 * category as one flat list. GetWorkflowDisplayNameChildren answers a node expansion with either
 * the subcategories of a category or, when there are none, the workflow display names filed under
 * an id. The category queries both read the full category list from the admin service and split it
 * by ParentId, where 0 marks a top-level category. Each item is marked with Loaded = false when
 * the tree may still fetch its children, and Loaded = true when it is a leaf.
 */
using RALVIDOR.Flowster.Administration.DataContracts;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Models.Staging;
using RALVIDOR.Flowster.Web.Models.WorkflowTreeModels;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices;
using System.Linq;
using System.Net.Http;
using ClosedXML.Excel;
using System.Threading.Tasks;

namespace Web.Controllers.Administrator
{
    public partial class SettingsController : Controller
    {

        /// <summary>
        /// Returns one flat list, not a nested one. All top-level categories come first, then every
        /// nested category, and each item's ParentId lets the client rebuild the hierarchy.
        /// </summary>
        public async Task<JsonResult> GetAllWFCategories(bool forPermissionsPage = false, bool skipSnippets = false)
        {
            var cats = await this.AdminService().GetWorkflowCategoriesAsync();
            // A ParentId of 0 means the category has no parent.
            var roots = cats.Where(e => e.ParentId == 0).ToList();
            var nodes = cats.Where(e => e.ParentId != 0).ToList();
            // The snippet filter applies only to nested categories. Top-level snippet categories
            // stay in the result.
            if (skipSnippets) nodes = nodes.Where(a => a.IsSnippetCategory == false).ToList();
            // Top-level icon URLs get a version made of the current time plus a random number from
            // 1 to 799. This makes the URL differ on each call, so the browser fetches the image
            // again instead of reusing a cached copy.
            var result = roots.Select(e => new WorkflowCategoryTreeItem()
            {
                ParentId = e.ParentId,
                Text = e.Name,
                Name = e.Name,
                Id = e.IdCategory.ToString() ?? "",
                Description = e.Description,
                OrderIndex = e.OrderIndex,
                IsSnippet = e.IsSnippetCategory,
                Icon = "/AdminHome/GetTreeImage?categoryId=" + e.IdCategory.ToString() + "&version=" + DateTime.Now.ToString("yyyyMMddhhmmss") + new Random().Next(1, 800).ToString(),
                State = new JSAttribute() { Loaded = false }
            }).OrderBy(a => a.OrderIndex).ToList();


            // Nested categories keep a fixed icon URL and are sorted by name. Top-level categories
            // are sorted by OrderIndex instead.
            var inner = nodes.Select(e => new WorkflowCategoryTreeItem()
            {
                Text = e.Name,
                Name = e.Name,
                Description = e.Description,
                ParentId = e.ParentId,
                Icon = "/AdminHome/GetTreeImage?categoryId=" + e.IdCategory.ToString(),
                State = new JSAttribute() { Loaded = false },
                Id = e.IdCategory.ToString() ?? "",
                IsSnippet =  e.IsSnippetCategory,
                OrderIndex = e.OrderIndex
            }).OrderBy(a => a.Name).ToList();
            // Top-level categories stay ahead of nested ones because the nested list is appended
            // after them.
            result.AddRange(inner);
            return Json(result);
        }



        /// <summary>
        /// A parentId of 0 skips the category lookup and lists the display names stored at the
        /// root.
        /// </summary>
        public async Task<JsonResult> GetWorkflowDisplayNameChildren(int parentId, bool forPermissionsPage = false, bool skipSnippets = false)
        {
            if (parentId != 0)
            {
                var cats = await this.AdminService().GetWorkflowCategoriesAsync();
                var category = cats.FirstOrDefault(a => a.IdCategory == parentId);
                // An id that matches no category is treated as a place that holds display names,
                // not subcategories.
                if (category == null) return GetWorkflowDisplayNameTreeItemsJsonResult(parentId);
                var subCats = new List<WorkflowCategoryDto>();
                // Only direct children are taken. A category with no children returns an empty
                // list, and its display names are not fetched.
                subCats = cats.Where(a => a.ParentId == category.IdCategory).ToList();

                return Json(subCats.Select(
                    e =>  new WorkflowCategoryTreeItem()
                    {
                        Text = e.Name,
                        Name = e.Name,
                        Description = e.Description,
                        ParentId = e.ParentId,
                        Icon = "/AdminHome/GetTreeImage?categoryId=" + e.IdCategory.ToString(),
                        State = new JSAttribute() { Loaded = false },
                        Id = e.IdCategory.ToString() ?? "",
                        IsSnippet = e.IsSnippetCategory,
                        OrderIndex = e.OrderIndex
                    }).OrderBy(a => a.Name));
            }
            return GetWorkflowDisplayNameTreeItemsJsonResult(parentId);
        }

        /// <summary>
        /// Turns the display names under parentId into leaf nodes.
        /// </summary>
        public JsonResult GetWorkflowDisplayNameTreeItemsJsonResult(int parentId)
        {
            // This is a synchronous service call, and it passes null as the second argument.
            var activeVersionsOnParentCategory = this.AdminService().GetWorkflowDisplayNamesForCategory(parentId, null);
            // The name is HTML-encoded before it goes into Text. When HasLocalLogging is true or
            // null, the text is wrapped in bold and ends with " (active)"; only an explicit false
            // gives plain text. Results are sorted by OrderIndex, then by name.
            return Json(activeVersionsOnParentCategory.Select(
                a => new WorkflowDisplayNameTreeItem
                {
                    Name = a.DisplayName,
                    Id = a.IdWorkflowDisplayName.ToString()

                    ,
                    Text = a.HasLocalLogging == true || a.HasLocalLogging == null ? ("<b>" + System.Net.WebUtility.HtmlEncode(a.DisplayName) + " (active)</b>") : System.Net.WebUtility.HtmlEncode(a.DisplayName),
                    ParentId = a.Parent.ParentId,
                    State = new JSAttribute()
                    {
                        Loaded = true
                    }
                    ,
                    OrderIndex = a.OrderIndex
                }).OrderBy(a => a.OrderIndex).ThenBy(a => a.Name)); 
        }
    }
}
