using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class SystemInstancesTable
    {
        public long SurrogateInstanceId { get; set; }
        public string BlockingBookmarks { get; set; }
        public byte[] ComplexDataProperties { get; set; }
        public DateTime CreationTime { get; set; }
        public byte? DataEncodingOption { get; set; }
        public string ExecutionStatus { get; set; }
        public Guid Id { get; set; }
        public bool? IsCompleted { get; set; }
        public bool? IsInitialized { get; set; }
        public bool? IsReadyToRun { get; set; }
        public bool? IsSuspended { get; set; }
        public string LastMachineRunOn { get; set; }
        public DateTime? LastUpdated { get; set; }
        public byte? MetadataEncodingOption { get; set; }
        public byte[] MetadataProperties { get; set; }
        public DateTime? PendingTimer { get; set; }
        public byte[] PrimitiveDataProperties { get; set; }
        public long? ServiceDeploymentId { get; set; }
        public long SurrogateIdentityId { get; set; }
        public long? SurrogateLockOwnerId { get; set; }
        public string SuspensionExceptionName { get; set; }
        public string SuspensionReason { get; set; }
        public long Version { get; set; }
        public Guid? WorkflowHostType { get; set; }
        public byte[] WriteOnlyComplexDataProperties { get; set; }
        public byte[] WriteOnlyPrimitiveDataProperties { get; set; }
        public bool? ExecutorRunning { get; set; }
        public DateTime? SavedTime { get; set; }
        public DateTime? StartedOn { get; set; }

        // Restore point of a snippet instance, as the execution agent (121) fills it; not stored
        // in the table.
        [NotMapped] public string Guid { get; set; }
        [NotMapped] public string CreateDate { get; set; }
        [NotMapped] public string UpdateDate { get; set; }
        [NotMapped] public bool IsActive { get; set; }
        [NotMapped] public string WfVersionId { get; set; }
        [NotMapped] public Guid InstanceId { get; set; }
        [NotMapped] public int? CallingWorkflowTransferId { get; set; }
        [NotMapped] public int ActivityId { get; set; }
        [NotMapped] public string ActivityDisplayName { get; set; }
        [NotMapped] public int Started { get; set; }
        [NotMapped] public int AccountId { get; set; }
    }
}
