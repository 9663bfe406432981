/*
 * Handles the delete side of the workflow hierarchy (category, display name, version, timestamp)
 * and a few bookkeeping records: checkouts, approval mappings, change-history entries and stored
 * workflow outputs. Deletion runs top-down: DeleteWorkflowCategory recurses into child categories
 * and calls DeleteWorkflowDisplayName, which calls DeleteWorkflowVersion, which calls
 * DeleteWorkflowTimestamp for each timestamp. At every level a failure below stops the parent
 * before it is removed or flagged. After its children are processed, each parent checks what still
 * references it and picks either a hard Remove or an IsDeleted flag. All methods share the
 * injected _flowsterContext and _loggingService, and most public ones log exceptions and return
 * false, -1, null or an empty list instead of throwing.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using Microsoft.Extensions.Options;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.WebserviceManagementService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        /// <summary>
        /// Returns false when the version does not exist, when any of its timestamps fails to
        /// delete, or on an exception.
        /// </summary>
        public async Task<bool> DeleteWorkflowVersion(int id_workflowVersion, string username)
        {
            try
            {
                bool result = true;
                var existing = await _flowsterContext.WfVersion
                                   .FirstOrDefaultAsync(tsp => tsp.Id == id_workflowVersion);
                // A missing version counts as failure, so a parent that walks its children also
                // fails if a listed id has vanished in the meantime.
                if (existing == null) return false;

                // Delete timestamps
                List<int> timestampIds = await _flowsterContext.WfTimestamp
                    .Where(x => x.IdWfVersion == id_workflowVersion)
                    .Select(x => x.Id)
                    .ToListAsync();

                foreach (int idt in timestampIds)
                {
                    // Every timestamp is attempted even after one fails; the failure is only acted
                    // on once the loop ends.
                    if (!await DeleteWorkflowTimestamp(idt, username))
                        result = false;
                }

                // The version is left untouched when any timestamp deletion failed.
                if (!result) return false;

                // Soft delete first
                existing.IsDeleted = true;
                // The IsDeleted flag is saved before the check below, so the version stays flagged
                // even when it is not removed.
                await _flowsterContext.SaveChangesAsync();

                // The row is physically removed only when at least one of its timestamps still
                // exists with a Type other than "deleted"; if it has no timestamps, or all are
                // typed "deleted", it remains as a flagged row.
                if (await _flowsterContext.WfTimestamp
                    .AnyAsync(wf => wf.IdWfVersion == id_workflowVersion && wf.Type != "deleted"))
                {
                    // The entity is already tracked, so this lookup returns the same instance that
                    // was flagged above.
                    existing = await _flowsterContext.WfVersion
                                      .FirstOrDefaultAsync(tsp => tsp.Id == id_workflowVersion);
                    if (existing != null)
                    {
                        _flowsterContext.WfVersion.Remove(existing);
                        await _flowsterContext.SaveChangesAsync();
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("WFManagement.DeleteWorkflowVersionDto()", ex);
            }
            return false;
        }

        public async Task<bool> DeleteWorkflowInfoElement(int id)
        {
            try
            {
                // Returns false when no info element has this id; otherwise true unless an
                // exception occurs.
                var existing = await _flowsterContext.InfoElement
                                   .FirstOrDefaultAsync(tsp => tsp.Id == id);
                if (existing == null) return false;
                await _flowsterContext.SaveChangesAsync();
                var translations = _flowsterContext.InfoElementTranslations.Where(x => x.InfoElementId == id);
                // RemoveRange enumerates the query and marks the matching translations for removal
                // on the context; they reach the database only with the next SaveChangesAsync on
                // this context.
                _flowsterContext.InfoElementTranslations.RemoveRange(translations);
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("WFManagement.DeleteWorkflowInfoElement()", ex);
            }
            return false;
        }

        /// <summary>
        /// Returns false when the display name is missing, when any of its versions fails to
        /// delete, or on an exception.
        /// </summary>
        public async Task<bool> DeleteWorkflowDisplayName(int id_workflowDisplayName, string username)
        {
            try
            {
                bool result = true;
                var existing = await _flowsterContext.WfDisplayName
                                   .FirstOrDefaultAsync(tsp => tsp.Id == id_workflowDisplayName);
                if (existing == null) return false;

                // Delete versions
                existing.IsDeleted = false;
                // The flag is cleared and saved before the versions are processed, so it is set
                // again below only when the outcome calls for it.
                await _flowsterContext.SaveChangesAsync();

                List<int> versionIds = await _flowsterContext.WfVersion
                    .Where(x => x.IdWfDisplayName == id_workflowDisplayName)
                    .Select(x => x.Id)
                    .ToListAsync();

                foreach (int idv in versionIds)
                {
                    // Each version goes through the full version and timestamp deletion; one
                    // failure marks the whole call as failed but the remaining versions are still
                    // attempted.
                    if (!await DeleteWorkflowVersion(idv, username))
                        result = false;
                }

                if (!result) return false;

                // If any version is still unflagged the display name is removed; otherwise, if
                // only flagged versions remain, it is soft-deleted; with no versions at all
                // neither branch runs and the row keeps IsDeleted false.
                if (_flowsterContext.WfVersion.Any(wf => wf.IdWfDisplayName == id_workflowDisplayName && wf.IsDeleted == false))
                {
                    existing = await _flowsterContext.WfDisplayName
                                    .FirstOrDefaultAsync(tsp => tsp.Id == id_workflowDisplayName);
                    if (existing != null) _flowsterContext.WfDisplayName.Remove(existing);
                }
                else if (_flowsterContext.WfVersion.Any(wf => wf.IdWfDisplayName == id_workflowDisplayName && wf.IsDeleted == true)) // Soft delete
                {
                    existing = await _flowsterContext.WfDisplayName
                                    .FirstOrDefaultAsync(tsp => tsp.Id == id_workflowDisplayName);
                    existing.IsDeleted = true;
                }

                // A single save persists whichever of the removal or the flag was chosen above.
                await _flowsterContext.SaveChangesAsync();

                return result;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("WFManagement.DeleteWorkflowDisplayNameDto()", ex);
            }
            return false;
        }

        /// <summary>
        /// Returns false when the category is missing, when any of its display names fails to
        /// delete, or on an exception; a failed save below also yields false.
        /// </summary>
        public async Task<bool> DeleteWorkflowCategory(int wfCategoryId, string username)
        {
            try
            {
                bool result = true;
                var existing = await _flowsterContext.Category
                                    .FirstOrDefaultAsync(tsp => tsp.Id == wfCategoryId);
                if (existing == null) return false;
                var catList = await _flowsterContext.Category.Where(a => a.ParentId == wfCategoryId).ToListAsync();
                if (catList.Count > 0)
                {
                    foreach (var item in catList)
                    {
                        // Child categories are deleted first and their results are ignored, so a
                        // failing child does not stop this category.
                        await DeleteWorkflowCategory(item.Id, username);
                    }
                }
                List<int> wfDisplayNameIds = await _flowsterContext.WfDisplayName
                    .Where(wf => wf.IdCategory == wfCategoryId)
                    .Select(x => x.Id)
                    .ToListAsync();

                foreach (int idd in wfDisplayNameIds)
                {
                    try
                    {
                        // The inner try/catch makes an exception from one display name count as a
                        // failure without skipping the rest.
                        if (!await DeleteWorkflowDisplayName(idd, username))
                            result = false;
                    }
                    catch (Exception)
                    {
                        result = false;
                    }

                }

                if (!result) return false;

                existing = await _flowsterContext.Category
                                    .FirstOrDefaultAsync(tsp => tsp.Id == wfCategoryId);

                // If display names still point at the category it is soft-deleted with OrderIndex
                // -1, which also keeps it out of the renumbering below; otherwise the row is
                // removed.
                if (_flowsterContext.WfDisplayName.Any(wf => wf.IdCategory == wfCategoryId))
                {
                    existing.OrderIndex = -1;
                    existing.IsDeleted = true;
                }
                else if (existing != null)
                {
                    _flowsterContext.Category.Remove(existing);
                }
                try
                {
                    await _flowsterContext.SaveChangesAsync();
                }
                catch (Exception)
                {
                    result = false;
                }
                // existing.ParentId is still readable after Remove because the entity stays in
                // memory; only siblings with a positive OrderIndex take part.
                var newlist = await _flowsterContext.Category.Where(categ => categ.OrderIndex > 0
                                                                             && categ.ParentId == existing.ParentId)
                                                                             .OrderBy(c => c.OrderIndex).ToListAsync();
                // Closes gaps in the sibling order, for example indexes 2, 5 and 7 become 1, 2 and
                // 3.
                for (int i = 1; i <= newlist.Count; i++)
                {
                    newlist[i - 1].OrderIndex = i;
                }
                try
                {
                    await _flowsterContext.SaveChangesAsync();
                }
                catch (Exception)
                {
                    result = false;
                }
                return result;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("WFManagement.DeleteWorkflowCategory()", ex);
            }
            return false;
        }

        /// <summary>
        /// Returns false when no mapping exists for the timestamp or when any detail is still
        /// "toBeApproved"; in that case nothing is removed.
        /// </summary>
        internal async Task<bool> ResetApprovalMapping(int action_workflow_id)
        {
            try
            {
                ApprovalMapping query_timestamp = await _flowsterContext.ApprovalMapping
                    .FirstOrDefaultAsync(mapping => mapping.IdWfTimestampAction == action_workflow_id);

                if (query_timestamp != null)
                {
                    var detailsList = await _flowsterContext.ApprovalDetail
                        .Where(apd => apd.IdWfTimestamp == action_workflow_id)
                        .ToListAsync();

                    if (detailsList.Any(apd => apd.Status == "toBeApproved"))
                    {
                        return false;
                    }

                    // Details are removed and saved before the mapping, in two separate saves, so
                    // that if the second save fails the details are already gone.
                    _flowsterContext.ApprovalDetail.RemoveRange(detailsList);
                    await _flowsterContext.SaveChangesAsync();
                    _flowsterContext.ApprovalMapping.Remove(query_timestamp);
                    await _flowsterContext.SaveChangesAsync();
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                // Unlike the public methods here, exceptions are logged and then passed on to the
                // caller.
                await _loggingService.LogException("ResetApprovalMapping()", ex);
                throw ex;
            }
        }

        public async Task<Int32> AddCheckout(int IdTimestamp, int idGroupChild, string machine)
        {
            try
            {
                // Time is the server's local time at the moment the checkout is recorded.
                WfCheckout checkout = new WfCheckout
                {
                    IdGroupChild = idGroupChild,
                    IdWfTimestamp = IdTimestamp,
                    Time = DateTime.Now,
                    MachineName = machine
                };
                _flowsterContext.WfCheckout.Add(checkout);
                await _flowsterContext.SaveChangesAsync();

                // The Id is read after SaveChangesAsync, when Entity Framework has filled in the
                // generated key; -1 signals failure.
                return checkout.Id;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("WFManagement.AddCheckout()", ex);
            }

            return -1;
        }

        public async Task<bool> RemoveCheckout(int idCheckout)
        {
            try
            {

                var existing = await _flowsterContext.WfCheckout
                                   .FirstOrDefaultAsync(wf => idCheckout == wf.Id);
                // Returns false for an unknown id; otherwise the checkout row is removed at once.
                if (existing == null) return false;
                _flowsterContext.WfCheckout.Remove(existing);
                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("WFManagement.RemoveCheckout()", ex);
            }
            return false;
        }

        public async Task<bool> AddWFHistoryLog(int idDipsName, int? idTimestamp, DateTime timestamp, string identifier, string Operation)
        {
            try
            {
                WfChangesHistoryLog wf = new WfChangesHistoryLog();
                wf.IdWfDisplayName = idDipsName;
                // IdWfTimestamp is set only when a timestamp id is given, so display-name-level
                // entries leave it unset.
                if (idTimestamp!= null)
                    wf.IdWfTimestamp = idTimestamp;
                // The entry time comes from the caller, not from the clock here.
                wf.Timestamp = timestamp;
                wf.AdminUser = identifier;
                wf.Operation = Operation;
                _flowsterContext.WfChangesHistoryLog.Add(wf);
                await _flowsterContext.SaveChangesAsync();
                return true;

            }
            catch(Exception ex)
            {
                await _loggingService.LogException("WFManagement.AddWFHistoryLog()", ex);
            }
            return false;
        }

        public async Task<List<WfChangesHistoryLog>> GetWfHistory(int idDisp)
        {
            try
            {
                // Entries for the display name are returned newest first.
                return await _flowsterContext.WfChangesHistoryLog.Where(wf => wf.IdWfDisplayName == idDisp)
                   .OrderByDescending(w => w.Timestamp).ToListAsync();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("WFManagement.GetWfHistory()", ex);
                // An error yields an empty list, the same result as a display name with no
                // history.
                return new List<WfChangesHistoryLog>();
            }
        }

        public async Task<byte[]> GetWorkflowOutputs(string wfGuid)
        {
            try
            {

                // Only the first log row with this GUID is read.
                WfLog result = await _flowsterContext.WfLog.FirstOrDefaultAsync(x => x.WfGuid == wfGuid);
                if (result != null)
                {
                    return result.WfOutputs;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Administration error: GetWFOutputs: ", ex);
            }
            // Null is returned both when no log matches and when the query fails.
            return null;
        }


    }
}
