/*
 * Stores a workflow instance record through the Entity Framework context, either inserting a new
 * row or updating the newest existing row with the same Id. The caller passes a fully populated
 * SystemInstancesTable; its values are copied onto a fresh entity or onto the tracked one, and
 * SaveChangesAsync persists them. Failures are handed to the logging service rather than rethrown.
 */
using RALVIDOR.Base;
using RALVIDOR.Exceptions;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.Services.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;



namespace RALVIDOR.Flowster.PlatformHealth.LoggingService.Services
{
    public partial class AgentService : IAgentService
    {

        public async Task<bool> setDurableInstance(Flowster.DAL.DtoLibrary.Database.SystemInstancesTable setInstance)
        {
            try
            {
                // Rows with the same Id are sorted by LastUpdated, so the row with the latest
                // LastUpdated is the one that gets updated or compared.
                var existingInstance = await _flowsterContext.InstancesTable.Where(x => x.Id == (setInstance.Id)).OrderBy(x => x.LastUpdated).LastOrDefaultAsync();

                // Because && binds tighter than ||, a new row is inserted when no row exists. A
                // row is also inserted when the latest row's bookmarks start with the persist
                // prefix and the incoming ones do not. For example, stored
                // "RALVIDORPersistBookmark…" with incoming "Wait" inserts, while an incoming null
                // bookmark gives null, not false, and so updates instead.
                if (existingInstance == null || existingInstance.BlockingBookmarks?.StartsWith("RALVIDORPersistBookmark") == true && setInstance.BlockingBookmarks?.StartsWith("RALVIDORPersistBookmark") == false)
                {
                    // The new row starts with SurrogateIdentityId and Version both fixed at 1, and
                    // CreationTime set to now in UTC, whatever the input holds for those fields.
                    existingInstance = new Flowster.DAL.DtoLibrary.Database.SystemInstancesTable();
                    existingInstance.ExecutionStatus = setInstance.ExecutionStatus;
                    existingInstance.Id = setInstance.Id;
                    existingInstance.BlockingBookmarks = setInstance.BlockingBookmarks;
                    existingInstance.ComplexDataProperties = setInstance.ComplexDataProperties;
                    existingInstance.CreationTime = DateTime.UtcNow;
                    existingInstance.DataEncodingOption = setInstance.DataEncodingOption;
                    existingInstance.IsCompleted = setInstance.IsCompleted;
                    existingInstance.IsInitialized = setInstance.IsInitialized;
                    existingInstance.IsReadyToRun = setInstance.IsReadyToRun;
                    existingInstance.IsSuspended = setInstance.IsSuspended;
                    existingInstance.LastMachineRunOn = setInstance.LastMachineRunOn;
                    existingInstance.LastUpdated = setInstance.LastUpdated;
                    existingInstance.MetadataEncodingOption = setInstance.MetadataEncodingOption;
                    existingInstance.MetadataProperties = setInstance.MetadataProperties;
                    existingInstance.PendingTimer = setInstance.PendingTimer;
                    existingInstance.PrimitiveDataProperties = setInstance.PrimitiveDataProperties;
                    existingInstance.ServiceDeploymentId = setInstance.ServiceDeploymentId;
                    existingInstance.SurrogateIdentityId = 1;
                    existingInstance.SurrogateLockOwnerId = setInstance.SurrogateLockOwnerId;
                    existingInstance.SuspensionExceptionName = setInstance.SuspensionExceptionName;
                    existingInstance.SuspensionReason = setInstance.SuspensionReason;
                    existingInstance.Version = 1;
                    existingInstance.WorkflowHostType = setInstance.WorkflowHostType;
                    existingInstance.WriteOnlyComplexDataProperties = setInstance.WriteOnlyComplexDataProperties;
                    existingInstance.WriteOnlyPrimitiveDataProperties = setInstance.WriteOnlyPrimitiveDataProperties;

                    // The entity must be added to the set before SaveChangesAsync, or nothing is
                    // inserted.
                    _flowsterContext.InstancesTable.Add(existingInstance);
                    await _flowsterContext.SaveChangesAsync();
                }
                else
                {
                    // The update path changes only part of the columns. Metadata, primitive data,
                    // pending timer, host type and the write-only properties keep their stored
                    // values here.
                    existingInstance.ExecutionStatus = setInstance.ExecutionStatus;
                    existingInstance.BlockingBookmarks = setInstance.BlockingBookmarks;
                    existingInstance.ComplexDataProperties = setInstance.ComplexDataProperties;
                    existingInstance.CreationTime = DateTime.UtcNow;
                    existingInstance.DataEncodingOption = setInstance.DataEncodingOption;
                    existingInstance.IsCompleted = setInstance.IsCompleted;
                    existingInstance.IsInitialized = setInstance.IsInitialized;
                    existingInstance.IsReadyToRun = setInstance.IsReadyToRun;
                    existingInstance.IsSuspended = setInstance.IsSuspended;
                    existingInstance.LastMachineRunOn = setInstance.LastMachineRunOn;
                    existingInstance.LastUpdated = setInstance.LastUpdated;
                    existingInstance.ServiceDeploymentId = setInstance.ServiceDeploymentId;
                    existingInstance.SurrogateIdentityId = 1;
                    existingInstance.SurrogateLockOwnerId = setInstance.SurrogateLockOwnerId;
                    existingInstance.SuspensionExceptionName = setInstance.SuspensionExceptionName;
                    existingInstance.SuspensionReason = setInstance.SuspensionReason;
                    // Unlike the insert path, the update path takes Version from the caller.
                    existingInstance.Version = setInstance.Version;

                    await _flowsterContext.SaveChangesAsync();
                }

                return true;
            }
            catch (Exception ex)
            {
                // The exception message is appended directly after the method name, with no
                // separator. The method returns true here as well, so callers cannot tell failure
                // from success by the result.
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error, Environment.UserName, "setDurableInstance" + ex.Message, new SerializableException(ex));
                return true;
            }
        }
    }
}
