/*
 * Maintains workflow records through the shared _flowsterContext: display names, info elements and
 * their translations, and version names. It also reads cached category lists and walks hierarchies
 * of categories, group trees and linked snippets. Each write method changes tracked entities and
 * then calls SaveChangesAsync, and treats a positive affected-row count as success. Most public
 * methods log exceptions through _loggingService and rethrow them. GetLinkedSnippets and
 * GetParentCategoryId call themselves recursively, and CheckGroupsChildren collects its results
 * into the items collection.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
#endregion
namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService: IWFManagementService
    {
        /// <summary>
        /// The edit name and translations for given display name
        /// </summary>
        /// <returns></returns>
        public async Task<bool> EditDisplayName(WorkflowDisplayNameDto model) {
            try {
                WfDisplayName displayName = await _flowsterContext.WfDisplayName
                    .FirstOrDefaultAsync(a => a.Id == model.IdWorkflowDisplayName);
                // The entity is tracked, so this assignment and any translation swap below are
                // saved by the single SaveChangesAsync call.
                displayName.DisplayName = model.DisplayName;
                // Translations are replaced only when a non-empty list is supplied; a null or
                // empty list leaves the stored translations as they are.
                if (model.WfDisplayNameTranslations != null && model.WfDisplayNameTranslations.Count > 0) {
                    List<WfDisplayNameTranslation> origTrans = await _flowsterContext.WfDisplayNameTranslations
                        .Where(o => o.WfDisplayNameId == model.IdWorkflowDisplayName).ToListAsync();
                    // Existing rows are removed before the new collection is attached, so the old
                    // and new translations are not both kept for this display name.
                    _flowsterContext.RemoveRange(origTrans);
                    displayName.WfDisplayNameTranslations = model.WfDisplayNameTranslations;
                }

                // Returns true when at least one row was affected; a save that changes nothing
                // returns false.
                return await _flowsterContext.SaveChangesAsync() > 0;
            } catch (Exception e) {
                // The error is logged and then rethrown, so callers still receive the original
                // exception.
                await _loggingService.LogException("EditDisplayName()", e);
                throw;
            } 
        }

        /// <summary>
        /// The add a new infoelement entry into database
        /// </summary>
        /// <returns></returns>
        public async Task<int> AddInfoElement(WorkflowInfoElementDto model) {
            try {
                InfoElement toAdd = new InfoElement();
                // map the props...
                toAdd.CategoryId = model.CategoryId;
                toAdd.Name = model.Name;
                toAdd.Description = model.Description;
                toAdd.Type = model.Type;
                toAdd.Source = model.Source;
                toAdd.Sandbox = model.Sandbox;
                toAdd.Width = model.Width;
                toAdd.Height = model.Height;
                toAdd.Icon = model.Icon;
                // now add infoelement trans.
                _flowsterContext.Add(toAdd);
                // The element is saved first so that toAdd.Id holds the key from the database
                // before the translations point at it.
                int result = await _flowsterContext.SaveChangesAsync();
                if (model.InfoElementTranslations?.Any() == true) {
                    // Each translation is stamped with the new element's Id before insertion,
                    // whatever InfoElementId it arrived with.
                    model.InfoElementTranslations.ForEach(x => x.InfoElementId = toAdd.Id);
                    _flowsterContext.AddRange(model.InfoElementTranslations);
                    // When translations are saved, result holds the count from this second save
                    // instead of the first one.
                    result = await _flowsterContext.SaveChangesAsync();
                }
                // Returns the new Id, or -1 when the last save reported no affected rows.
                return result > 0 ? toAdd.Id : -1;
            } catch (Exception e) {
                await _loggingService.LogException("AddInfoElement()", e);
                throw;
            }
        }

        /// <summary>
        /// The edit a infoelement in the database
        /// </summary>
        /// <returns></returns>
        public async Task<bool> EditInfoElement(WorkflowInfoElementDto model) {
            try {
                InfoElement toEdit = await _flowsterContext.InfoElement
                    .FirstOrDefaultAsync(a => a.Id == model.Id);
                toEdit.CategoryId = model.CategoryId;
                toEdit.Name = model.Name;
                toEdit.Description = model.Description;
                toEdit.Type = model.Type;
                toEdit.Source = model.Source;
                toEdit.Sandbox = model.Sandbox;
                toEdit.Width = model.Width;
                toEdit.Height = model.Height;
                toEdit.Icon = model.Icon;

                // update translations
                if (model.InfoElementTranslations?.Count > 0) {
                    List<InfoElementTranslations> origTrans = await _flowsterContext.InfoElementTranslations
                        .Where(o => o.InfoElementId == model.Id).ToListAsync();
                    // Old translation rows are deleted and the incoming list becomes the element's
                    // collection, so the whole set is replaced in one save.
                    _flowsterContext.RemoveRange(origTrans);
                    toEdit.InfoElementTranslations = model.InfoElementTranslations;
                }
                
                int result = await _flowsterContext.SaveChangesAsync();
                return result > 0;
            } catch (Exception e) {
                await _loggingService.LogException("EditInfoElement()", e);
                throw;
            }
        }

        /// <summary>
        /// The delete a infoelement entry from database
        /// </summary>
        /// <returns></returns>
        public async Task<bool> DeleteInfoElement(int id) {
            try {
                // Translations and rights are loaded so the context tracks them together with the
                // element it removes.
                InfoElement toDelete = await _flowsterContext.InfoElement.Include(a=>a.InfoElementTranslations)
                    .Include(x=>x.InfoElementRights)
                    .FirstOrDefaultAsync(a => a.Id == id);
                // An unknown id returns false and nothing is saved.
                if (toDelete == null) {
                    // id not found
                    return false;
                }
                _flowsterContext.InfoElement.Remove(toDelete);
                int result = await _flowsterContext.SaveChangesAsync();
                return result > 0;
            } catch (Exception e) {
                await _loggingService.LogException("DeleteInfoElement()", e);
                throw;
            }
        }

        /// <summary>
        /// Edit the version name
        /// </summary>
        /// <returns></returns>
        public async Task<bool> EditVersionName(EditVersion editVersion) {
            try {
                // Timestamps are included so they can be moved to another version if this one is
                // merged away.
                WfVersion version = await _flowsterContext.WfVersion.Include(a => a.WfTimestamp)
                    .FirstOrDefaultAsync(a => a.Id == editVersion.Id);
                if (version == null) {
                    return false;
                }

                // Finds other non-deleted versions under the same display name that already use
                // the requested name, ordered by Id; a null IsDeleted counts as not deleted.
                IOrderedQueryable<WfVersion> existingVersions = _flowsterContext.WfVersion.Include(t => t.WfTimestamp).Include(d => d.WfDisplayName)
                    .Where(a => a.IdWfDisplayName == editVersion.DisplayNameId
                                && a.Id != editVersion.Id
                                && (a.IsDeleted ?? false) == false
                                && a.Name == editVersion.Name).OrderBy(a => a.Id);
                // The lowest-Id match survives the merge. Example: versions 3 and 7 are named "X"
                // and version 9 is renamed to "X", so version 3 is kept and versions 7 and 9 are
                // merged into it.
                WfVersion existingVersion = await existingVersions.FirstOrDefaultAsync();
                if (existingVersion != null) {
                    // The query runs again with Skip(1); the Id ordering makes it skip the same
                    // first row that was picked as existingVersion.
                    List<WfVersion> versionsToMerge = await existingVersions.Skip(1).ToListAsync();
                    versionsToMerge.Add(version);
                    for (int i = 0; i < versionsToMerge.Count; i++) {
                        foreach (WfTimestamp timestamp in versionsToMerge[i].WfTimestamp) {
                            // Every timestamp is moved to the surviving version before its owner
                            // is removed, so timestamps are not deleted together with the merged
                            // versions.
                            timestamp.IdWfVersion = existingVersion.Id;
                        }
                        _flowsterContext.WfVersion.Remove(versionsToMerge[i]);
                    }

                } else {
                    // When no version has a clashing name, the rename simply happens in place.
                    version.Name = editVersion.Name;
                }

                return await _flowsterContext.SaveChangesAsync() > 0;
            } catch (Exception e) {
                await _loggingService.LogException("EditVersionName()", e);
                throw;
            }
        }

        /// <summary>
        /// This method will get all the missing snippets from given timestampId
        /// </summary>
        /// <returns></returns>
        public async Task<List<Tuple<string, string, string, string>>> GetLinkedSnippets(int timestampId) {
            List<Tuple<string, string, string, string>> result = new List<Tuple<string, string, string, string>>();
            // Loads the version and display name so that each result tuple can carry this
            // workflow's display name.
            WfTimestamp timestamp = await _flowsterContext.WfTimestamp.Include(x => x.WfVersion)
                .Include(x => x.WfVersion.WfDisplayName).FirstOrDefaultAsync(x => x.Id == timestampId);
            XmlDocument xmlDoc = new XmlDocument();
            // With the resolver set to null, external resources referenced by the XML are not
            // fetched while it is loaded.
            xmlDoc.XmlResolver = null;
            xmlDoc.PreserveWhitespace = true;
            xmlDoc.LoadXml(timestamp.Source);
            // Encrypted sources are decrypted in place before the XML is queried for snippets.
            if (xmlDoc.GetElementsByTagName("EncryptedData")[0] != null &&
                xmlDoc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData") {
                RALVIDOR.Helpers.Cryptography.Decrypt.RijndaelSymetricKeyDecrypt(xmlDoc, Globals.GetString(Globals.msb));
            }
            // get sequence of all snippet name
            List<Tuple<string, string, string, string>> snippetSteps = XElement
                .Load(new XmlNodeReader(xmlDoc))
                .Descendants()
                .Where(d => d.Name.LocalName == "WfSnippet")
                .Select(x => new Tuple<string, string, string, string>(
                    x.Parent.Parent.Attributes().Where(p => p.Name == "DisplayName").Select(p => p.Value)
                        .FirstOrDefault() ?? x.Parent.Parent.Name.LocalName,
                    x.Attributes().Where(a => a.Name == "ID").Select(a => a.Value).FirstOrDefault(),
                    x.Attributes().Where(a => a.Name == "Name").Select(a => a.Value).FirstOrDefault(),
                    timestamp.WfVersion.WfDisplayName.DisplayName))
                .ToList();
            foreach (Tuple<string, string, string, string> snippet in snippetSteps) {
                // The ID attribute is used as a display name key; an ID that is missing or not
                // numeric makes int.Parse throw.
                int dnId = int.Parse(snippet.Item2);
                WfDisplayName missingDisplayName =
                    await _flowsterContext.WfDisplayName.FirstOrDefaultAsync(x => x.Id == dnId);
                // A snippet whose display name no longer exists, or whose text differs from the
                // Name attribute, is marked as missing. Example: ID 5 named "Approve" when display
                // name 5 reads "Approval" yields a red "Approve (missing)" item.
                if (missingDisplayName?.DisplayName != snippet.Item3) {
                    result.Add(new Tuple<string, string, string, string>(snippet.Item1, snippet.Item2,
                        "<i style=\"color:red\">" + snippet.Item3 + " (missing)</i>",
                        snippet.Item4));
                } else {
                    result.Add(snippet);
                }
                // now check default ts.
                WfTimestamp canvasTimestamp = await _flowsterContext.WfTimestamp.Include(x => x.WfVersion)
                    .Include(x => x.WfVersion.WfDisplayName).FirstOrDefaultAsync(x => x.IsDefault && x.WfVersion.WfDisplayName.Id == dnId);
                if (canvasTimestamp != null) {
                    // The recursive results are appended right after this snippet's entry, so
                    // nested snippets follow their parent in the list.
                    result.AddRange(await GetLinkedSnippets(canvasTimestamp.Id));
                }
            }

            return result;
        }


        /// <summary>
        /// The ge cache for given user
        /// </summary>
        /// <returns></returns>
        public async Task<List<WorkflowCategoryDto>> GetCacheForUser(int userId) {
            try {
                // check if is in cache...
                 
                List<WorkflowCategoryDto> response = null;
                CachedChecks cachedChecks =
                    await _flowsterContext.CachedChecks.FirstOrDefaultAsync(x => x.UserId == userId);

                // Returns null when the user has no cache row or the row holds no cached
                // categories.
                if (cachedChecks != null && cachedChecks.CachedCats != null) {
                    response =
                        RALVIDOR.Helpers.Serialization.DeserializeObject<List<WorkflowCategoryDto>>(
                        cachedChecks.CachedCats, false, true, false);
                }

                return response;
            } catch (Exception e) {
                await _loggingService.LogException("GetCacheForUser()", e);
                throw;
            }
        }

        /// <summary>
        /// This method will get the root parent category recursive
        /// </summary>
        /// <returns></returns>
        public async Task<int?> GetParentCategoryId(int? catId) {
            try {
                // A null catId matches no row, so cat is null and catId is returned unchanged.
                Category cat = await _flowsterContext.Category.FirstOrDefaultAsync(x => x.Id == catId);
                int? parentId = cat?.ParentId;
                // A null or -1 ParentId marks a root. Example: category 12 has parent 4, and 4 has
                // ParentId -1, so the result is 4.
                if (!parentId.HasValue || parentId.GetValueOrDefault() == -1) {
                    return catId;
                }
                // Each call moves one level up until a root is reached; an Id with no matching row
                // is treated as the root itself.
                return await GetParentCategoryId(parentId);
            } catch (Exception e) {
                await _loggingService.LogException("GetParentCategoryId()", e);
                throw;
            }
        }

        /// <summary>
        /// This method will check all the groups and subgroups
        /// </summary>
        /// <returns></returns>
        private List<GroupChildDto> CheckGroupsChildren(GroupUserBaseDto grp) {
            try {
                // Only GroupChildDto nodes are collected; other group types are walked through but
                // not added.
                if (grp is GroupChildDto) {
                    items.Add((GroupChildDto) grp);
                }
                // Depth-first walk: the children's results land in the same items collection, so
                // their return values are not needed.
                foreach (GroupUserBaseDto child in grp.Children) {
                    CheckGroupsChildren(child);
                }

                // Returns the shared items collection itself, so it also holds any entries it had
                // before this call.
                return items;
            } catch (Exception e) {
                _loggingService.LogException("CheckGroupsChildren()", e);
                throw;
            }
        }
    }
}
