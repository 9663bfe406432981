/*
 * Loads workflow categories from the database context and, except in the parentId filter mode,
 * nests them into a tree of root categories with their subcategories attached. The id argument
 * chooses one of three queries, and a failing query is logged and leaves the list empty. The
 * finished tree is translated into the current user's language unless the caller opts out.
 */
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary;
using RALVIDOR.Flowster.ClientsManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.EventingManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.WebserviceManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.EntityFrameworkCore.Metadata;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using System.Data;

using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using Microsoft.Extensions.Options;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        #region Workflow

        /// <summary>
        /// id -2 returns a flat, untranslated list filtered by parentId. An id of 0 or more loads
        /// that one category, and any other id loads every non-deleted category.
        /// </summary>
        public async Task<List<WorkflowCategoryDto>> GetWorkflowsTree(int parentId = -1, int id = -2, bool ignoreTranslations = false)
        {
            List<WorkflowCategoryDto> categories = new List<WorkflowCategoryDto>();
            List<WorkflowCategoryDto> categoriesTree = new List<WorkflowCategoryDto>();

            try
            {
                List<WorkflowCategoryDto> temp;

                if (id == -2)
                {
                    // Returns early with the parent and its direct children, neither nested nor
                    // translated. With both defaults this yields only the roots, the categories
                    // whose ParentId is -1. Only this query includes the translation rows.
                    List<WorkflowCategoryDto> workflows = await _flowsterContext.Category.Include(o => o.CategoryTranslations).Where(c => c.IsDeleted != true).OrderBy(c => c.OrderIndex).Where(a => a.ParentId == parentId || a.Id == parentId).Select(a => new WorkflowCategoryDto(a)).ToListAsync();
                    categories.AddRange(workflows);
                    return categories;
                }
                else if (id > -1)
                {
                    // If this category's ParentId is not -1, it never becomes a root below, so the
                    // returned tree is empty.
                    List<WorkflowCategoryDto> workflows = await _flowsterContext.Category.Where(c => c.IsDeleted != true && c.Id == id).OrderBy(c => c.OrderIndex).Select(a => new WorkflowCategoryDto(a)).ToListAsync();
                    categories.AddRange(workflows);
                }
                else
                {
                    temp = await _flowsterContext.Category.Where(c => c.IsDeleted != true).OrderBy(c => c.OrderIndex).Select(a => new WorkflowCategoryDto(a)).ToListAsync();
                    categories.AddRange(temp);
                }
            }
            catch (Exception ex)
            {
                // The method then goes on and returns an empty tree, because AddRange runs only
                // after a query succeeds.
                await _loggingService.LogException("WFManagement.GetWorkflows()", ex);
            }

            // Only these roots are returned, so other categories reach the result solely by
            // nesting.
            foreach (WorkflowCategoryDto wf in categories)
            {
                if (wf.ParentId == -1)
                {
                    categoriesTree.Add(wf);
                }
            }

            foreach (WorkflowCategoryDto wf in categories)
            {
                if (wf.ParentId != -1)
                {
                    if (parentId == -1)
                    {
                        // A child is attached to the first loaded entry whose IdCategory equals
                        // its ParentId. A child whose parent was not loaded is left out of the
                        // result.
                        WorkflowCategoryDto parent = categories.FirstOrDefault(c => c.IdCategory == wf.ParentId);
                        if (parent != null)
                        {
                            parent.WorkflowSubCategories.Add(wf);
                        }
                    }
                    else
                    {
                        WorkflowCategoryDto parent = categories.FirstOrDefault(c => c.IdCategory == wf.ParentId);
                        if (parent != null)
                        {
                            parent.WorkflowSubCategories.Add(wf);
                        }
                    }
                }
            }

            // Runs after nesting, so the roots it receives already hold their subcategories.
            AddCatLevel(categoriesTree, 0);

            int? languageId = await _userManagementService.GetUserLanguageId();
            // Translation is skipped when the user has no language id; otherwise the translated
            // list replaces the built tree.
            if (languageId.HasValue && !ignoreTranslations)
            {
                categoriesTree = await _userManagementService.TranslateCategoriesDto(categoriesTree, languageId.Value, false, true);
            }

            return categoriesTree;
        }

        #endregion
    }
}
