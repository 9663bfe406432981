/*
 * Renames, moves and merges workflow display names, edits and merges categories, and deletes
 * workflow timestamps, all through the Entity Framework context `_flowsterContext`. The data forms
 * a chain: a category holds display names, a display name holds versions, and a version holds
 * timestamps. Each method returns true on success and false when a record is not found or a rule
 * blocks the change. Any exception is passed to `_loggingService.LogException` and turned into a
 * false result. Some methods call `SaveChangesAsync` several times, so a failure partway through
 * can leave the earlier saves in place.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Scheduler;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Webservice;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.WebserviceManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
            /// <summary>
            /// Updates a display name's text and category. If another display name in the target
            /// category already has that text, the record is merged into that one and then deleted.
            /// </summary>
            internal async Task<bool> EditWorkflowDisplayNameDto(WorkflowDisplayNameDto name, string username)
            {
                try
                {
                    // Loads the display name with its versions and their timestamps, because a
                    // merge has to move both.
                    WfDisplayName existing = _flowsterContext.WfDisplayName.Include(wv => wv.WfVersion).Include(wv => wv.WfVersion).ThenInclude(wv => wv.WfTimestamp).FirstOrDefault(tsp => tsp.Id.Equals(name.IdWorkflowDisplayName));
                    if (existing == null)
                    {
                        return false;
                        
                    }
                    // Looks for a conflict: a different display name with the requested text in
                    // the requested category. A null `name.Parent` throws here and the method
                    // returns false.
                    WfDisplayName sameName = _flowsterContext.WfDisplayName.Include(wv => wv.WfVersion).Include(wv => wv.WfVersion).ThenInclude(wv => wv.WfTimestamp).FirstOrDefault(tsp => tsp.DisplayName.Equals(name.DisplayName) && !tsp.Id.Equals(name.IdWorkflowDisplayName) && tsp.IdCategory.Equals(name.Parent.IdCategory));

                    // With no conflict, the change is a plain rename and move.
                    if (sameName == null)
                    {
                        existing.DisplayName    = name.DisplayName;
                        existing.IdCategory     = name.Parent.IdCategory;
                    } else
                    {
                        //merge timestamps
                        foreach(WfVersion vrs in existing.WfVersion.ToList())
                        {
                            vrs.IdWfDisplayName     = sameName.Id;
                            // Finds a version on the target with the same `Name`. The `Id` check
                            // keeps the version that was just reassigned from matching itself.
                            WfVersion nameMatches   = sameName.WfVersion.FirstOrDefault(v => v.Name == vrs.Name && v.Id != vrs.Id);
                            foreach (WfTimestamp ws in vrs.WfTimestamp)
                            {
                                // When the target already has a default timestamp in any of its
                                // versions, moved timestamps lose their default flag. This keeps
                                // the target's current default.
                                if(sameName.WfVersion.Any(x => x.WfTimestamp.Any(y => y.IsDefault)))
                                {
                                    ws.IsDefault = false;
                                }
                                // On a name match, timestamps move onto the target's version, so
                                // the now-empty source version can be removed below. Versions
                                // without a match stay whole under the new display name.
                                if(nameMatches != null)
                                    ws.IdWfVersion = nameMatches.Id;
                            }
                            if (nameMatches != null)
                                _flowsterContext.WfVersion.Remove(vrs);
                        }
                        // Points the caller's DTO at the surviving display name.
                        name.IdWorkflowDisplayName = sameName.Id;
                        // Saves the reassignments before logging and before removing `existing`,
                        // so no versions still reference it when it is deleted.
                        await _flowsterContext.SaveChangesAsync();
                        await AddWFHistoryLog(sameName.Id, null, DateTime.Now, username, "Merged timestamps to '" + sameName.DisplayName + "'.");
                        await AddWFHistoryLog(existing.Id, null, DateTime.Now, username, "Removed '" + existing.DisplayName + "'. Delete because of merge.");
                        // The history entry for `existing` was written just before its row is
                        // removed, so the log holds its final name.
                        _flowsterContext.WfDisplayName.Remove(existing);

                    }
                    await                       _flowsterContext.SaveChangesAsync();
                    return true;
                } catch (Exception ex)
                {
                            await           _loggingService.LogException("WFManagement.EditWorkflowDisplayNameDto()", ex);
                }
                return false;
            }
                /// <summary>
                /// Overwrites a category's fields and, when translations are supplied, replaces all
                /// of its translations.
                /// </summary>
                public async Task<bool>         EditWorkflowCategoryDto(WorkflowCategoryDto category)
                {
                    try
                    {
                        Category existing = await _flowsterContext.Category.FirstOrDefaultAsync(tsp => tsp.Id.Equals(category.IdCategory));

                        if (existing == null)
                        {
                            return false;
                        }
                        existing.Name               = category.Name;
                        existing.Description        = category.Description;
                        existing.Icon               = category.Icon;
                        existing.IsSnippetCategory  = category.IsSnippetCategory;

                        //IMPLEMENTED -> SAVE CATEGORY TRANSLATIONS
                        category.IdCategory = existing.Id;
                        // A null or empty translation list leaves the stored translations
                        // unchanged, so a caller cannot clear them through this method.
                        if (category.CategoryTranslations != null && category.CategoryTranslations.Count > 0)
                        {
                            // Removes the stored rows and attaches the new collection in the same
                            // unit of work. The single save below then commits the deletes, the
                            // inserts and the field updates together.
                            List<CategoryTranslation> existings = await _flowsterContext.CategoryTranslations.Where(o => o.CategoryId == category.IdCategory).ToListAsync<CategoryTranslation>();
                            _flowsterContext.RemoveRange(existings);
                            existing.CategoryTranslations = category.CategoryTranslations;
                        }
                        await                       _flowsterContext.SaveChangesAsync();
                        return true;
                    } catch (Exception ex)
                    {
                            await                   _loggingService.LogException("WFManagement.EditWorkflowCategoryDto()", ex);
                    }
                    return false;
                }
            /// <summary>
            /// Folds category `cat` into `categResult`. The primary takes the name, description and
            /// snippet flag from `categResult` but keeps its icon. All display names move to the
            /// primary, and the secondary is deleted.
            /// </summary>
            public async Task<bool>             MergeCategories(WorkflowCategoryDto categResult, WorkflowCategoryDto cat)
            {
                try
                {
                    Category primary    = _flowsterContext.Category.FirstOrDefault(tsp => tsp.Id.Equals(categResult.IdCategory));
                    // Only the secondary needs its display names loaded, since those are the
                    // records being moved.
                    Category secondary  = _flowsterContext.Category.Include(c => c.WfDisplayName).FirstOrDefault(tsp => tsp.Id.Equals(cat.IdCategory));
                    if(primary == null || secondary == null)
                    {
                        return false;
                    }    
                    primary.Name                = categResult.Name;
                    primary.Description         = categResult.Description;
                    // Display names are only re-pointed. Two names with the same text, one from
                    // each category, both end up in the primary without being merged, unlike the
                    // merge in `EditWorkflowDisplayNameDto`.
                    foreach (WfDisplayName wfd in secondary.WfDisplayName)
                    {
                        wfd.IdCategory          = primary.Id;
                    }
                    primary.IsSnippetCategory   = categResult.IsSnippetCategory;
                    // Saves the moves before the removal, so no display name still references the
                    // secondary when it is deleted.
                    await                           _flowsterContext.SaveChangesAsync();
                    _flowsterContext.Category.Remove(secondary);

                    await                           _flowsterContext.SaveChangesAsync();
                    return true;
                } catch (Exception ex)
                {
                            await               _loggingService.LogException("WFManagement.MergeCategories()", ex);
                }
                return false;
            }
             //ha közben ki van jelölve valakinek akkor nem engedjük, várjon rá amíg nem szabadul fel
            public async Task<bool>                                     DeleteWorkflowTimestamp(int id_workflowTimestamp, string username)
            {
                try
                {
                    // Loads every related collection the method inspects or removes: groups,
                    // users, checkouts, logs and schedules.
                    WfTimestamp existing = await _flowsterContext.WfTimestamp.Include(wt => wt.WfGroup).ThenInclude(wg => wg.Group).Include(wt => wt.WfUser).ThenInclude(wu => wu.GroupChild).Include(wt => wt.WfCheckout).ThenInclude(wc => wc.GroupChild).Include(wt => wt.WfLog).Include(wt => wt.WfSchedule)
                         .FirstOrDefaultAsync(tsp => tsp.Id == id_workflowTimestamp);
                    // Refuses to delete a timestamp that is missing, has any schedule, or has any
                    // checkout.
                    if (existing == null || ((existing.WfSchedule != null && existing.WfSchedule.Count > 0) || (existing.WfCheckout != null && existing.WfCheckout.Count > 0)))
                    {
                        return false; 
                    }
                    // Keeps the version id so `CleanupVersions` can run after the timestamp has
                    // been saved as deleted or changed.
                    int version = existing.IdWfVersion;
                    (await _webserviceManagementService.GetWebservices()).Where(wb => wb.IdWfTimestamp == id_workflowTimestamp).ToList().ForEach(wb =>
                        {
                            // Removes each webservice bound to this timestamp through the
                            // webservice service, not through this context.
                            _webserviceManagementService.DeleteWebServiceWorkflow(wb);
                        }
                    );
                    // An action timestamp owns the approval details stored under its own id. Those
                    // details go first, then the mapping that names it as the action.
                    if (existing.Type == "action")
                    {
                        ApprovalMapping mapp = await _flowsterContext.ApprovalMapping.FirstOrDefaultAsync(m => m.IdWfTimestampAction == id_workflowTimestamp);
                        if (mapp != null)
                        {
                            List<ApprovalDetail> details = await _flowsterContext.ApprovalDetail.Where(d => d.IdWfTimestamp == id_workflowTimestamp).ToListAsync();
                            if (details != null && details.Count > 0)
                            {
                                _flowsterContext.ApprovalDetail.RemoveRange(details);
                                await                   _flowsterContext.SaveChangesAsync();
                            }
                            _flowsterContext.ApprovalMapping.Remove(mapp);
                            await                       _flowsterContext.SaveChangesAsync();
                        }
                    }
                    // For an approval timestamp, the details are keyed by the paired action
                    // timestamp (`mapp.IdWfTimestampAction`), not by this timestamp. Its role
                    // mapping is also removed.
                    if (existing.Type == "approval")
                    {
                        ApprovalMapping mapp = await _flowsterContext.ApprovalMapping.FirstOrDefaultAsync(m => m.IdWfTimestampApproval == id_workflowTimestamp);
                        if (mapp != null)
                        {
                            List<ApprovalDetail> ad = await _flowsterContext.ApprovalDetail.Where(d => d.IdWfTimestamp == mapp.IdWfTimestampAction).ToListAsync();
                            if (ad != null && ad.Count > 0)
                            {
                                _flowsterContext.ApprovalDetail.RemoveRange(ad);
                                await                   _flowsterContext.SaveChangesAsync();
                            }
                            _flowsterContext.ApprovalMapping.Remove(mapp);
                            await                       _flowsterContext.SaveChangesAsync();
                        }
                        RoleMapping rmmap           = await _flowsterContext.RoleMapping.FirstOrDefaultAsync(r => r.IdWfTimestamp == id_workflowTimestamp);
                        if (rmmap != null)
                        {
                            _flowsterContext.RoleMapping.Remove(rmmap);
                            await                       _flowsterContext.SaveChangesAsync();
                        }
                    }
                    // A timestamp with log entries is only marked `deleted` and loses its default
                    // flag, so the row the history refers to remains.
                    if (existing.WfLog.Any())
                    {
                        existing.Type           = "deleted";
                        existing.IsDefault      = false;
                    } else
                    {
                        // With no logs, parameters and parameter groups are deleted through helper
                        // methods first, and then the timestamp's own child rows are removed.
                        await DeleteParameters(id_workflowTimestamp);
                        await DeleteParameterGroups(id_workflowTimestamp);
                        foreach (WfLog log in existing.WfLog.ToList())
                        {
                            _flowsterContext.WfLog.Remove(log);
                        }
                        foreach (WfCheckout checkout in existing.WfCheckout.ToList())
                        {
                            _flowsterContext.WfCheckout.Remove(checkout);
                        }
                        // User and group assignments are removed before the timestamp itself is
                        // removed.
                        ICollection<WfUser> subusers = existing.WfUser;
                        if (subusers.Any())
                            _flowsterContext.WfUser.RemoveRange(subusers);
                        ICollection<WfGroup> sub = existing.WfGroup;
                        if (sub.Any())
                            _flowsterContext.WfGroup.RemoveRange(sub);
                        _flowsterContext.WfTimestamp.Remove(existing);
                    }
                    // Runs for both the soft and the hard delete, before the pending changes are
                    // saved.
                    await CleanupGVMappings(existing.Id);
                    await           _flowsterContext.SaveChangesAsync();
                    await CleanupVersions(version, username);

                    return true;
                } catch (Exception ex)
                {
                            // The label here reads `DeleteWorkflowTimestampDto`, while the method
                            // is named `DeleteWorkflowTimestamp`. Search logs for that label.
                            await           _loggingService.LogException("WFManagement.DeleteWorkflowTimestampDto()", ex);
                }
                return false;
            }
    }
}
