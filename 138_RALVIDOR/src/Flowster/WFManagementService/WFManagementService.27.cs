/*
 * Partial service code that keeps workflow categories, display names, versions and timestamps in
 * the Flowster database through Entity Framework Core. Creation methods first look for a matching
 * row and revive it by clearing IsDeleted, and insert a new row only when none matches. Category
 * ordering uses a 1-based OrderIndex among siblings, where a new or revived category is placed
 * after the current maximum. Switching the default timestamp also rebuilds the WfSnippet rows,
 * which are kept only for the default timestamp. Most methods log failures and return false or -1,
 * but the name check and the timestamp switch log and rethrow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Webservice;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Xml;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        #region Categories

        /// <summary>
        /// Moves a category to a 1-based position among its siblings and renumbers the whole list
        /// from 1. Example: siblings A(1), B(2), C(3) and C moved to 1 gives C, A, B, which are
        /// saved as 1, 2, 3.
        /// </summary>
        public async Task<bool> SetCategoryIndex(int categoryID, int orderIndex, int parentID)
        {
            try
            {
                 // Because && binds tighter than ||, this loads siblings under parentID with a
                 // positive OrderIndex plus the moved category by Id, whatever its own parent or
                 // index.
                 var categories = await _flowsterContext.Category.Where(categ => categ.OrderIndex > 0 && categ.ParentId == parentID || categ.Id == categoryID)
                                                           .OrderBy(c => c.OrderIndex).ToListAsync();
                var current = categories.FirstOrDefault(ct => ct.Id == categoryID);
                if (current == null)
                {
                    return false;
                }
                // The category is taken out before inserting so it appears once; its ParentId is
                // not changed here.
                categories.RemoveAt(categories.IndexOf(current));
                // An orderIndex of 0 or one past the list length after removal makes Insert throw,
                // which lands in the catch and returns false.
                categories.Insert((int)orderIndex - 1,current);
                // Rewrites every loaded OrderIndex as 1..Count, which closes any gaps or
                // duplicates left in the old numbering.
                for (int i = 1; i <= categories.Count; i++)
                {
                    categories[i-1].OrderIndex = i;
                }
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("WFManagement.SetCategoryIndex()", ex);
            }
            return false;
        }

        /// <summary>
        /// Returns the Id of a non-deleted, case-insensitive name match under parentId, or -1.
        /// parentId -1 is the top level. Names are matched with lower() (EF Core 3.1 can't
        /// translate string.Compare).
        /// </summary>
        public async Task<int> CategoryExists(string categoryName, int parentId = -1)
        {
            // IsDeleted != true also treats a null IsDeleted as a live row.
            var existingCategory = await _flowsterContext.Category.FirstOrDefaultAsync(c => c.ParentId == parentId
                                                             && c.Name.ToLower() == categoryName.ToLower() && c.IsDeleted != true);
            return existingCategory != null ? existingCategory.Id : -1;
        }

        /// <summary>
        /// Looks up by Id alone, so deleted categories still return their name; null means no row.
        /// </summary>
        public async Task<string> GetCatNameById(int categoryId)
        {
            var existingCategory = await _flowsterContext.Category.FirstOrDefaultAsync(c => c.Id == categoryId);
            return existingCategory != null ? existingCategory.Name : null;
        }


        /// <summary>
        /// Checks base category names first, then Name translations in the given language only, and
        /// stops at the first hit. Base names are compared across every category regardless of
        /// parent or IsDeleted.
        /// </summary>
        public async Task<bool> CheckCategoryNameExists(string categoryName, int? categoryId, int languageId)
        {
            try
            {
                bool res;
                // With categoryId set, the category itself and its own translations are excluded,
                // so an unchanged name does not collide with itself when editing.
                if (categoryId != null)
                {
                    res = await _flowsterContext.Category.AnyAsync(o => o.Name.ToLower() == categoryName.ToLower() && o.Id != categoryId.Value);
                    if (!res)
                        res = await _flowsterContext.CategoryTranslations.AnyAsync(o => o.TranslationValue.ToLower() == categoryName.ToLower()
                                                                                     && o.CategoryId != categoryId.Value && o.TranslationFieldType == TranslationFieldTypes.Name
                                                                                     && o.LanguageId == languageId);
                    return res;
                }
                res = await _flowsterContext.Category.AnyAsync(o => o.Name.ToLower() == categoryName.ToLower());
                if (!res)
                    res = await _flowsterContext.CategoryTranslations.AnyAsync(o => o.TranslationValue.ToLower() == categoryName.ToLower()
                                                                                && o.TranslationFieldType == TranslationFieldTypes.Name
                                                                                && o.LanguageId == languageId);
                return res;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("CheckCategoryNameExists()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Creates or revives a category and returns its Id, or -1 when anything fails after the
        /// context is chosen.
        /// </summary>
        public async Task<int> CreateWorkflowCategory(WorkflowCategoryDto newCategory, int tenantId = 0)
        {
            var context = _flowsterContext;
            // A positive tenantId switches to that tenant's database, found through the master
            // mapping table, instead of the default context.
            if (tenantId > 0)
            {
                var mapping = await _flowsterMasterContext.MappingTenantDatabase.FirstOrDefaultAsync(m => m.IdTenant == tenantId);
                var db = await _flowsterMasterContext.Database.FirstOrDefaultAsync(d => d.Id == mapping.IdDatabase);
                context = new FlowsterContext(db);
            }
            try
            {
                // A live category with the same name under the parent wins. Failing that, a
                // deleted one is revived, so the name is reused instead of duplicated. Names are
                // matched with lower() (EF Core 3.1 can't translate string.Compare).
                var existingCat = await context.Category.FirstOrDefaultAsync(c => c.ParentId == newCategory.ParentId
                                                                 && c.Name.ToLower() == newCategory.Name.ToLower() && c.IsDeleted != true);
                if (existingCat == null)
                {
                    existingCat = await context.Category.FirstOrDefaultAsync(c => c.ParentId == newCategory.ParentId
                                                            && c.Name.ToLower() == newCategory.Name.ToLower());
                }
                // A match found by either query is revived here and keeps its Id; parent
                // permissions are not copied on this path.
                if (existingCat != null)
                {
                    existingCat.IsDeleted = false;
                    // An OrderIndex of -1 means the category has no position, so it is placed
                    // after the current maximum.
                    if (existingCat.OrderIndex == -1)
                    {
                        int orderIndex = 0;
                        if (existingCat.ParentId == -1)
                        {
                            // For top-level categories the maximum is taken over the whole
                            // Category table, not only rows whose parent is -1. A null maximum
                            // counts as 0.
                            orderIndex = await context.Category.MaxAsync(a => a.OrderIndex) ?? 0;
                        }
                        else
                        {
                            orderIndex = await context.Category.Where(a => a.ParentId == existingCat.ParentId).MaxAsync(a => a.OrderIndex) ?? 0;
                        }
                        existingCat.OrderIndex = orderIndex + 1;
                    }

                    await context.SaveChangesAsync();
                    return existingCat.Id;
                }
                var wfCategory = newCategory.ToDatabase();
                int orderIndex2 = -1;
                // If reading the maximum fails, orderIndex2 stays -1 and the new category gets
                // OrderIndex 0. Example: siblings whose highest index is 4 give the new category
                // 5.
                try
                {
                    if (newCategory.ParentId == -1)
                    {
                        orderIndex2 = await context.Category.MaxAsync(a => a.OrderIndex) ?? 0;
                    }
                    else
                    {
                        orderIndex2 = await context.Category.Where(a => a.ParentId == newCategory.ParentId).MaxAsync(a => a.OrderIndex) ?? 0;
                    }
                }
                catch
                {
                }
                wfCategory.OrderIndex = orderIndex2 + 1;
                wfCategory.IsDeleted = false;
                await context.Category.AddAsync(wfCategory);
                await context.SaveChangesAsync();

                // A child category inherits its parent's permissions by copying every
                // PermissionCategoryMapping row of the parent.
                if (wfCategory.ParentId != -1)
                {
                    // The rows are read from the default context without tracking, so they can be
                    // added again as new rows after their Id is reset to 0 and the database
                    // assigns keys.
                    var permissionToAdd = await _flowsterContext.PermissionCategoryMapping.AsNoTracking().Where(o => o.IdCategory == wfCategory.ParentId).ToListAsync();
                    foreach (var perm in permissionToAdd)
                    {
                        perm.IdCategory = wfCategory.Id;
                        perm.Id = 0;
                        await context.PermissionCategoryMapping.AddAsync(perm);
                    }
                    await context.SaveChangesAsync();
                }
                return wfCategory.Id;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("WFManagement.CreateWorkflowCategoryDto()", ex);
            }
            return -1;
        }

        #endregion
        #region DisplayName

        /// <summary>
        /// Returns the Id of the matching or new display name, or -1 on failure, including when
        /// newDisplayName.Parent is null.
        /// </summary>
        public async Task<int> CreateWorkflowDisplayNameDto(WorkflowDisplayNameDto newDisplayName, string username)
        {
            try
            {
                // A match is a row in the same category with either the same display name or the
                // given Id; a match is revived rather than duplicated.
                var displayName = await _flowsterContext.WfDisplayName.Include(c => c.Category).Where(dspName => (dspName.DisplayName == newDisplayName.DisplayName || dspName.Id == newDisplayName.IdWorkflowDisplayName)
                                                                             && dspName.IdCategory == newDisplayName.Parent.IdCategory).FirstOrDefaultAsync();
                if (displayName != null)
                {
                    displayName.IsDeleted = false;
                    await _flowsterContext.SaveChangesAsync();
                    return displayName.Id;
                }
                var wf_displayName = newDisplayName.ToDatabase();
                await _flowsterContext.WfDisplayName.AddAsync(wf_displayName);
                // Attaches the Category entity when the mapped object lacks it, provided the
                // IdCategory row exists.
                if (wf_displayName.Category == null)
                {
                    var category = await _flowsterContext.Category.FirstOrDefaultAsync(a => a.Id == wf_displayName.IdCategory);
                    if (category != null)
                    {
                        wf_displayName.Category = category;
                    }
                }
                await _flowsterContext.SaveChangesAsync();
                // The history entry is written after SaveChangesAsync because the new Id is only
                // assigned by the save.
                await AddWFHistoryLog(wf_displayName.Id, null, DateTime.Now, username, $"Workflow with name '{wf_displayName.DisplayName}' was created.");
                return wf_displayName.Id;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("WFManagement.CreateWorkflowDisplayNameDto()", ex);
            }
            return -1;
        }

        #endregion
        #region Versions

        /// <summary>
        /// A version with the same name under the same display name is revived. Otherwise a new row
        /// is added and its generated Id returned, or -1 on failure.
        /// </summary>
        public async Task<int> CreateWorkflowVersion(WorkflowVersionDto newVersion)
        {
            try
            {
                var version = await _flowsterContext.WfVersion.Where(v => v.Name == newVersion.VersionName && v.IdWfDisplayName == newVersion.Parent.IdWorkflowDisplayName).FirstOrDefaultAsync();
                if (version != null)
                {
                    version.IsDeleted = false;
                    await _flowsterContext.SaveChangesAsync();
                    return version.Id;
                }
                var wf_version = newVersion.ToDatabase();
                _flowsterContext.WfVersion.Add(wf_version);
                await _flowsterContext.SaveChangesAsync();
                return wf_version.Id;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("WFManagement.CreateWorkflowVersionDto()", ex);
            }
            return -1;
        }
        #endregion

        #region Timestamps

        /// <summary>
        /// Walks every timestamp of every version under the display name. Only timestampId, and
        /// only when isDefault is true, becomes default and gets snippet rows; all others are
        /// cleared. With isDefault false, timestampId is cleared too.
        /// </summary>
        public async Task<bool> ChangeActiveWorkflowTimestamp(string workflowSource, int timestampId, int displayNameId, bool isDefault)
        {
            try
            {               
                var versions = await _flowsterContext.WfVersion.Where(vs => vs.IdWfDisplayName.Equals(displayNameId)).ToListAsync();
                foreach (var version in versions)
                {
                    var timestamps = await _flowsterContext.WfTimestamp.Where(ts => ts.IdWfVersion == version.Id).ToListAsync();
                    foreach (var ts in timestamps)
                    {
                        if (isDefault && timestampId == ts.Id)
                        {
                            ts.IsDefault = true;
                            // The workflow XML is parsed only for the selected timestamp. A null
                            // XmlResolver stops external resources referenced by the document from
                            // being resolved.
                            XmlDocument xd = new XmlDocument();
                            xd.XmlResolver = null;
                            xd.PreserveWhitespace = true;
                            xd.LoadXml(workflowSource);

                            // The XmlNodeList indexer returns null when there are no matches, so a
                            // source without an EncryptedData element skips decryption.
                            if (xd.GetElementsByTagName("EncryptedData")[0] != null && xd.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                            {
                                // The document passes through the decrypt helper before it is read
                                // into an XElement for snippet extraction.
                                RALVIDOR.Helpers.Cryptography.Decrypt.RijndaelSymetricKeyDecrypt(xd, Globals.GetString(Globals.msb));
                            }

                            System.Xml.Linq.XElement xmlXElem = System.Xml.Linq.XElement.Load(new XmlNodeReader(xd));
                            List<int> snippetsIDs = GetSelectedSnippets(RALVIDOR.Flowster.RestApi.Infrastructure.XMLExtension.ConvertFromXMLToString(xmlXElem));
                            // Adds a WfSnippet row only when the pair is missing, so repeated
                            // calls do not duplicate rows; each addition is saved immediately.
                            foreach (var id in snippetsIDs)
                            {
                                if (!await _flowsterContext.WfSnippet.AnyAsync(x => x.IdSnippet == id && x.IdTimestamp == timestampId))
                                {
                                    _flowsterContext.WfSnippet.Add(new WfSnippet() { IdSnippet = id, IdTimestamp = timestampId });
                                    await _flowsterContext.SaveChangesAsync();
                                }
                            }
                        }
                        else
                        {
                            // Non-default timestamps lose every WfSnippet row, so snippet rows
                            // exist only for the default timestamp.
                            ts.IsDefault = false;
                            var snippets = await _flowsterContext.WfSnippet.Where(x => x.IdTimestamp == ts.Id).ToListAsync();
                            if (snippets.Any())
                            {
                                _flowsterContext.WfSnippet.RemoveRange(snippets);
                                await _flowsterContext.SaveChangesAsync();
                            }
                        }
                    }
                    // Persists the IsDefault changes for this version's timestamps.
                    await _flowsterContext.SaveChangesAsync();
                }
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ChangeActiveWorkflowTimestamp()", ex);
                // The exception is rethrown after logging, so callers see failures rather than a
                // false result.
                throw ex;
            }
        }
        #endregion

    }
}
