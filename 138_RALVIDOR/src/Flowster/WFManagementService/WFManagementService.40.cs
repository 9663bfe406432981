/*
 * Manages Flowster instances and the folders that group them, switches a fixed set of licensed
 * workflows on or off, and reports whether workflow timestamps are scheduled or checked out. All
 * of this goes through the shared _flowsterContext Entity Framework Core context. Instances are
 * linked to folders by InstanceFolderMapping rows, so adds, deletes and reads touch both tables.
 * Database entities are wrapped in CInstance and CInstanceFolder on the way out. Changes are
 * staged on the tracked context and committed with SaveChangesAsync. Failures are logged through
 * _loggingService; the folder and instance methods then rethrow, while the check and lookup
 * methods return a fallback value instead.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        #region FlowsterInstances

        /// <summary>
        /// Returns every folder as a CInstanceFolder, built from the folder row together with its
        /// mappings.
        /// </summary>
        public async Task<List<CInstanceFolder>> GetFlowsterInstances()
        {
            try
            {
                List<CInstanceFolder> result = new List<CInstanceFolder>();
                // Eager-loads each folder's mappings and, through them, the mapped instance rows,
                // so they are already in memory when each folder is handed to the CInstanceFolder
                // constructor.
                var res = _flowsterContext.InstanceFolder.Include(x => x.InstanceFolderMapping)
                    .Include(x => x.InstanceFolderMapping).ThenInclude(x => x.Instance).Select(p => p);
                // The query runs once here; folders without any mapping are still returned,
                // because Include does not filter the parent rows.
                foreach (var instance in await res.ToListAsync())
                {
                    result.Add(new CInstanceFolder(instance));
                }

                return result;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetFlowsterInstances) + "()", ex);
                throw ex;
            }
        }

        public async Task<List<CInstance>> GetFlowsterInstancesList()
        {
            try
            {
                List<CInstance> result = new List<CInstance>();
                // Loads every instance row as a flat list without folder data, unlike
                // GetFlowsterInstances.
                var instances = await _flowsterContext.FlowsterInstance.ToListAsync();
                foreach (var p in instances)
                {
                    result.Add(new CInstance(p));
                }

                return result;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetFlowsterInstancesList) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the new instance's database Id, or -1 when an instance with the same Name
        /// already exists; in that case nothing is written.
        /// </summary>
        public async Task<int> AddFlowsterInstance(CInstance instance, CInstanceFolder folder)
        {
            try
            {
                // Name uniqueness is checked by exact match, with a synchronous query, before
                // anything is added.
                if (_flowsterContext.FlowsterInstance.Any(x => x.Name == instance.Name))
                {
                    return -1;
                }
                
                var res = await _flowsterContext.FlowsterInstance.AddAsync(instance.ToDatabase());
                // The instance is saved first so the database assigns res.Entity.Id, which the
                // mapping row below needs as its InstanceId.
                await _flowsterContext.SaveChangesAsync();

                // Links the new instance to folder.ID; whether that folder exists is not checked
                // here.
                await _flowsterContext.InstanceFolderMapping.AddAsync(new DAL.DtoLibrary.Database.InstanceFolderMapping()
                {
                    FolderId = folder.ID,
                    InstanceId = res.Entity.Id,
                });
                await _flowsterContext.SaveChangesAsync();
                return res.Entity.Id;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetFlowsterInstancesList) + "()", ex);
                throw ex;
            }
        }

        public async Task<bool> EditFlowsterInstance(CInstance instance)
        {
            try
            {
                // Copies every editable field, Password included, onto the tracked row; when no
                // row has instance.ID nothing is changed, the save writes nothing, and true is
                // still returned.
                var dto = await _flowsterContext.FlowsterInstance.FirstOrDefaultAsync(x => x.Id == instance.ID);
                if (dto != null)
                {
                    dto.Guid = instance.GUID;
                    dto.Apiuser = instance.APIUser;
                    dto.Description = instance.Description;
                    dto.Name = instance.Name;
                    dto.Password = instance.Password;
                    dto.Url = instance.URL;
                }
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(EditFlowsterInstance) + "()", ex);
                throw ex;
            }
        }

        public async Task<bool> DeleteFlowsterInstance(CInstance instance)
        {
            try
            {
                // Removes the instance and its folder mapping in one SaveChangesAsync call;
                // returns true also when the Id matches no row.
                var instanceToDelete = await _flowsterContext.FlowsterInstance.FirstOrDefaultAsync(x => x.Id == instance.ID);
                if (instanceToDelete != null)
                {
                    // Only the first mapping for the instance is looked up; AddFlowsterInstance
                    // creates exactly one mapping per instance.
                    var instanceMap = await _flowsterContext.InstanceFolderMapping.FirstOrDefaultAsync(x => x.InstanceId == instanceToDelete.Id);
                    if (instanceMap != null)
                    {
                        _flowsterContext.InstanceFolderMapping.Remove(instanceMap);
                    }
                    _flowsterContext.FlowsterInstance.Remove(instanceToDelete);
                    await _flowsterContext.SaveChangesAsync();
                }
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(EditFlowsterInstance) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the new folder's Id, or -1 when a folder with the same name exists; the
        /// generated Id is only available after SaveChangesAsync.
        /// </summary>
        public async Task<int> AddFolderInstance(CInstanceFolder folder)
        {
            try
            {
                if (_flowsterContext.InstanceFolder.Any(x => x.Folder == folder.Name))
                {
                    return -1;
                }
                var res =await _flowsterContext.InstanceFolder.AddAsync(folder.ToDatabase());
                await _flowsterContext.SaveChangesAsync();
                return res.Entity.Id;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(AddFolderInstance) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns false when no folder has instance.ID or when another folder already uses the
        /// requested name; returns true after saving.
        /// </summary>
        public async Task<bool> EditFolderInstance(CInstanceFolder instance)
        {
            try
            {
                var instanceToEdit = await _flowsterContext.InstanceFolder.FirstOrDefaultAsync(x => x.Id == instance.ID);
                if (instanceToEdit != null)
                {
                    // Looks up a folder by the requested name to detect a clash. Example: renaming
                    // folder 5 to "Prod" while folder 7 is named "Prod" reaches the final else and
                    // returns false; if folder 5 itself is already "Prod", only Description is
                    // updated.
                    var existingFolder= await _flowsterContext.InstanceFolder.FirstOrDefaultAsync(x => x.Folder == instance.Name);
                    if (existingFolder == null) {
                        instanceToEdit.Folder = instance.Name;
                        instanceToEdit.Description = instance.Description;
                        instance.ParentID = instance.ParentID;
                    }
                    else if(existingFolder.Id == instance.ID)
                    {
                        instanceToEdit.Description = instance.Description;
                        instance.ParentID = instance.ParentID;
                    }
                    else
                    {
                        return false;

                    }
                    // Reached only from the first two branches; the rename or description change
                    // is written here.
                    await _flowsterContext.SaveChangesAsync();
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(EditFolderInstance) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the folder, every instance mapped to it and those mappings, then calls itself
        /// for each direct subfolder so the whole subtree is removed.
        /// </summary>
        public async Task<bool> DeleteFolderInstance(CInstanceFolder instance)
        {
            try
            {
                var instanceToDelete = await _flowsterContext.InstanceFolder.FirstOrDefaultAsync(x => x.Id == instance.ID);
                int folderId = instanceToDelete.Id;
                // Direct children are collected before the parent row is removed and saved.
                List<InstanceFolder> subfolderIds = await _flowsterContext.InstanceFolder.Where(x => x.ParentId == folderId).ToListAsync();
                if (instanceToDelete != null)
                {
                    // Gathers every mapping of this folder; the loop then removes each mapped
                    // instance row as well, not only its link.
                    var map = await _flowsterContext.InstanceFolderMapping.Where(x => x.FolderId == instanceToDelete.Id).ToListAsync();
                    foreach (var finstanceMap in map)
                    {
                        var instanceToRemove = await _flowsterContext.FlowsterInstance.FirstOrDefaultAsync(x =>x.Id == finstanceMap.InstanceId);
                        _flowsterContext.FlowsterInstance.Remove(instanceToRemove);
                    }
                    if (map != null)
                    {
                        _flowsterContext.InstanceFolderMapping.RemoveRange(map);
                    }
                    _flowsterContext.InstanceFolder.Remove(instanceToDelete);
                    // Each level of the recursion commits its own folder with a separate save.
                    await _flowsterContext.SaveChangesAsync();
                }
                foreach (var folder in subfolderIds)
                {
                    var element = new CInstanceFolder(folder);
                    // Each child is wrapped in CInstanceFolder to pass its Id back into this
                    // method; the recursion goes as deep as the folder tree.
                    await DeleteFolderInstance(element);
                }
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(DeleteFolderInstance) + "()", ex);
                throw ex;
            }
        }


        /// <summary>
        /// Marks every workflow timestamp whose file name contains one of three fixed fragments as
        /// enabled and default, and passes each to UpdateWorkflowTimestamp together with the
        /// username.
        /// </summary>
        public async Task<bool> EnableDcenterLicensedWorkflows(string username)
        {
            try
            {
                // Matching runs in memory on the list that GetWorkflowTimestamps returns; ToLower
                // makes it case-insensitive, so "DCMonitor_Main" matches "dcmonitor".
                var workflows = (await GetWorkflowTimestamps(false))
                    .Where(x => x.Filename.ToLower().Contains("dcmonitor")
                        || x.Filename.ToLower().Contains("instantsupportnotification")
                        || x.Filename.ToLower().Contains("vdiskmigration")
                    );

                // The updates run one after another, each awaited before the next starts.
                foreach (var workflow in workflows)
                {
                    workflow.IsEnabled = true;
                    workflow.IsDefault = true;
                    await UpdateWorkflowTimestamp(workflow, username);
                }
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(EnableDcenterLicensedWorkflows) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Mirror of EnableDcenterLicensedWorkflows over the same three name fragments; it clears
        /// both IsEnabled and IsDefault.
        /// </summary>
        public async Task<bool> DisableDcenterLicensedWorkflows(string username)
        {
            try
            {
                var workflows = (await GetWorkflowTimestamps(false))
                    .Where(x => x.Filename.ToLower().Contains("dcmonitor")
                        || x.Filename.ToLower().Contains("instantsupportnotification")
                        || x.Filename.ToLower().Contains("vdiskmigration")
                    );

                foreach (var workflow in workflows)
                {
                    workflow.IsEnabled = false;
                    workflow.IsDefault = false;
                    await UpdateWorkflowTimestamp(workflow, username);
                }
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(DisableDcenterLicensedWorkflows) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the IdGroupChild of the first checkout row for the timestamp, or -1 when there
        /// is none; errors are logged and also give -1.
        /// </summary>
        public async Task<int> CheckWfCheckout(int timestampId)
        {
            try
            {
                var wfCheckout = await _flowsterContext.WfCheckout
                    .FirstOrDefaultAsync(x => x.IdWfTimestamp == timestampId);
                if (wfCheckout != null)
                {
                    return wfCheckout.IdGroupChild;
                }
                return -1;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(CheckWfCheckout), ex);
                return -1;
            }
        }

        /// <summary>
        /// True when any schedule row references the timestamp; on error it returns true, so a
        /// failed lookup reports the workflow as scheduled.
        /// </summary>
        public async Task<bool> CheckWfScheduled(int timestampId)
        {
            try
            {
                var isScheduled = await _flowsterContext.WfSchedule
                    .FirstOrDefaultAsync(o => o.IdWfTimestamp == timestampId) != null;

                return isScheduled;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(CheckWfScheduled), ex);
                return true;
            }
        }


        /// <summary>
        /// Collects timestamp Ids, either for all non-deleted versions under a display name or for
        /// a single version, then returns true if any of them is scheduled or checked out; errors
        /// also give true.
        /// </summary>
        public async Task<bool> CheckForScheduledLocked(CheckForScheduledLockedVM model)
        {
            try
            {
                List<int> timestampIds = new List<int>();
                if (model.DisplayNameId != null)
                {
                    // Get Versions with WFDisplayName
                    var versionIds = await _flowsterContext.WfVersion
                        .Where(o => o.IdWfDisplayName == model.DisplayNameId.Value && o.IsDeleted != true)
                        .Select(o => o.Id)
                        .ToListAsync();


                    // Get Timestamps with Versions
                    timestampIds = await _flowsterContext.WfTimestamp
                        .Where(o => versionIds.Contains(o.IdWfVersion))
                        .Select(o => o.Id)
                        .ToListAsync();
                }
                // When both DisplayNameId and VersionId are set, this query replaces the
                // display-name result, so VersionId takes precedence. When neither is set, the
                // list stays empty and both checks below are false.
                if (model.VersionId != null)
                {
                    timestampIds = await _flowsterContext.WfTimestamp
                        .Where(o => o.IdWfVersion == model.VersionId.Value)
                        .Select(o => o.Id)
                        .ToListAsync();
                }


                // Check if WFTimestamp or Version or WFDisplayName are scheduled or checked out
                var isScheduled = _flowsterContext.WfSchedule
                    .Any(o => timestampIds.Contains(o.IdWfTimestamp));
                // These Any calls run synchronously; EF Core translates timestampIds.Contains into
                // an IN filter.
                var isCheckedOut = _flowsterContext.WfCheckout
                    .Any(o => timestampIds.Contains(o.IdWfTimestamp));


                // Example: version 12 has timestamps 40 and 41; if 41 has a WfCheckout row,
                // isCheckedOut is true and the method returns true even though neither timestamp
                // is scheduled.
                return isScheduled || isCheckedOut;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(CheckForScheduledLocked), ex);
                return true;
            }
        }
        #endregion

        /// <summary>
        /// Returns the WorkflowState rows whose Guid matches, as tracked entities; on error it logs
        /// and returns an empty list.
        /// </summary>
        public async Task<List<WorkflowState>> GetActivityStates(string guid)
        {
            try
            {
                var states = await _flowsterContext.WorkflowState.Where(x => x.Guid == guid).ToListAsync();
                return states;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetActivityStates), ex);
                return new List<WorkflowState>();

            }
        }

        public async Task<List<WfDisplayName>> GetWorkflowDisplayNames()
        {
            try
            {
                // The list is only read, so AsNoTracking skips change tracking; rows with
                // IdCategory 1 are left out.
                var wfDisplayNames = await _flowsterContext.WfDisplayName.AsNoTracking().Where(x => x.IdCategory != 1).ToListAsync();
                return wfDisplayNames;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetWorkflowDisplayNames), ex);
                return new List<WfDisplayName>();
            }
        }
    }
}
