/*
 * Builds the JSON for a lazily loaded workflow category tree shown to administrators. With the
 * default id of -1 it returns root categories, taken from all workflows for a super admin and from
 * the user's admin categories otherwise. With a category id it returns that category's permitted
 * subcategories, each filled with its info elements and display names, followed by the category's
 * own info elements and display names. The session must already hold shortUsername and domain, and
 * also userID for users who are not super admins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Models.WorkflowTreeModels;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Web.Controllers.Administrator
{
	public partial class AdminHomeController : Controller
	{
		public async Task<JsonResult> GetWorkflowsTree(bool forPermissionsPage = false, bool skipSnippets = false, int id = -1)
		{
			List<WorkflowTimestampDto> forPermissions = new List<WorkflowTimestampDto>();

			string ShortUsername = HttpContext.Session.GetString("shortUsername");
			string domain = HttpContext.Session.GetString("domain");
			bool isSuperAdmin = await _userService.IsUserSuperAdmin(ShortUsername, domain);

			bool reloadPermissions = isSuperAdmin;

			List<WorkflowCategoryDto> cats = null;
			List<WorkflowCategoryDto> allCats = new List<WorkflowCategoryDto>();

			if (id == -1)
			{
				// Only categories whose ParentId is -1 are kept, so a non-super-admin starts from
				// root categories just as the super-admin list does.
				if (!reloadPermissions)
				{
					var userId = HttpContext.Session.GetInt32("userID");
					// Reading .Value on the nullable session integer throws
					// InvalidOperationException when userID is absent from the session.
					var adminCats = await _tasksService.GetAdminCategories(userId.Value, false);
					cats = adminCats.Where(a => a.ParentId == -1).ToList();
				}
				else
				{
					cats = await _tasksService.GetWorkflows(false);
				}

				// skipSnippets is honoured only here, in the root call; child calls always include
				// snippet subcategories.
				if (skipSnippets)
				{
					cats = cats.Where(a => !a.IsSnippetCategory).ToList();
				}

				List<WorkflowCategoryTreeItem> workflow = cats.Where(a => HasCategoryPermission(a.IdCategory)).Select(a => new WorkflowCategoryTreeItem
				{
					ParentId = a.ParentId,
					Text = a.Name,
					Name = a.Name,
					Id = a.IdCategory.ToString() ?? "",
					Description = a.Description,
					OrderIndex = a.OrderIndex,
					IsSnippet = a.IsSnippetCategory,
					Icon = "/AdminHome/GetTreeImage?categoryId=" + a.IdCategory + "&version=" + DateTime.Now.ToString("yyyyMMddhhmmss") + new Random().Next(1, 800),
					State = new JSAttribute { Loaded = false }
				}).ToList();

				// DistinctBy keeps the first item for each Name, so two categories with the same
				// name appear once.
				var result = new JsonResult(workflow.DistinctBy(a => a.Name));
				return result;
			}
			else
			{
				WorkflowCategoryDto category;

				var treeList = new List<WorkflowBaseTreeItem>();

				category = await _tasksService.GetCategoryById(id, -2);

				// When no category is found, the empty treeList is returned.
				if (category != null)
				{

					// subCats is a deferred query, so each later enumeration runs
					// HasCategoryPermission again over the subcategories.
					var subCats = category.WorkflowSubCategories.Where(a => HasCategoryPermission(a.IdCategory)).OrderBy(a => a.OrderIndex).Select(a => new WorkflowCategoryTreeItem
					{
						Text = a.Name,
						Name = a.Name,
						Description = a.Description,
						ParentId = a.ParentId,
						Icon = "/AdminHome/GetTreeImage?categoryId=" + a.IdCategory,
						State = new JSAttribute { Loaded = false },
						Id = a.IdCategory.ToString() ?? "",
						IsSnippet = a.IsSnippetCategory,
						OrderIndex = a.OrderIndex
					});

					if (!forPermissionsPage)
					{
						foreach (var subCategory in subCats.DistinctBy(a => a.Name))
						{
							// The Id is split on underscores and its last segment is parsed, so
							// "12" and "x_12" both give 12; a non-numeric segment makes int.Parse
							// throw.
							var infoElements = (await _tasksService.GetInfoElementsForCategory(int.Parse(subCategory.Id?.Split("_").LastOrDefault()))).Select(hj => new WorkflowInfoElementTreeItem
							{
								Name = hj.Name,
								Id = hj.Id.ToString() ?? "",
								Text = hj.Name + "(read-only)",
								ParentId = hj.Parent.ParentId,
								State = new JSAttribute { Loaded = false },
								OrderIndex = hj.OrderIndex
							});
							var displayNames = (await _tasksService.GetDisplayNamesForCategory(int.Parse(subCategory.Id?.Split("_").LastOrDefault()))).Select(a => new WorkflowDisplayNameTreeItem
							{
								Name = a.DisplayName,
								Id = a.IdWorkflowDisplayName.ToString() ?? "",
								Text = a.DisplayName + "(read-only)",
								ParentId = a.Parent.ParentId,
								State = new JSAttribute { Loaded = false },
								OrderIndex = a.OrderIndex,
								Icon = ""
							});



							// Display names are deduplicated by name but info elements are not.
							// OrderBy is stable, so when OrderIndex values tie, info elements stay
							// ahead of display names.
							subCategory.Children = new List<WorkflowBaseTreeItem>();
							var toSort = new List<WorkflowBaseTreeItem>();
							toSort.AddRange(infoElements);
							toSort.AddRange(displayNames.DistinctBy(a => a.Name));

							subCategory.Children.AddRange(toSort.OrderBy(x => x.OrderIndex));
							treeList.Add(subCategory);

						}

						// The category's own items are appended after all subcategory nodes,
						// sorted by OrderIndex among themselves and not deduplicated.
						var infoElements2 = (await _tasksService.GetInfoElementsForCategory(category.IdCategory)).Select(hj => new WorkflowInfoElementTreeItem
						{
							Name = hj.Name,
							Id = hj.Id.ToString() ?? "",
							Text = hj.Name + "(read-only)",
							ParentId = hj.Parent.ParentId,
							State = new JSAttribute { Loaded = false },
							OrderIndex = hj.OrderIndex
						});
						var displayNames2 = (await _tasksService.GetDisplayNamesForCategory(category.IdCategory)).Select(a => new WorkflowDisplayNameTreeItem
						{
							Name = a.DisplayName,
							Id = a.IdWorkflowDisplayName.ToString() ?? "",
							Text = a.DisplayName + "(read-only)",
							ParentId = a.Parent.ParentId,
							State = new JSAttribute { Loaded = false },
							OrderIndex = a.OrderIndex,
							Icon = ""
						});

						treeList.AddRange(infoElements2.Concat<WorkflowBaseTreeItem>(displayNames2).OrderBy(x => x.OrderIndex));
					}
					else
					{
						int takeNumber = subCats.Count();
						// On the permissions page, subcategories are returned without children and
						// without name deduplication.
						treeList.AddRange(subCats);
					}


				}

				return new JsonResult(treeList);
			}
		}
	}
}
