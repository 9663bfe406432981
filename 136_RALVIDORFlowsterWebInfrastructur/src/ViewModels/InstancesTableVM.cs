/*
 * A persisted workflow instance row carried through DataContract serialization. It holds identity
 * and version numbers, the lock owner, serialized data and metadata blobs with their encoding
 * options, timers, suspension details and status flags.
 */
using System;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.Web.Infrastructure.ViewModels
{
    /// <summary>
    /// With IsReference true, DataContractSerializer writes each object once and refers back to it
    /// by id, preserving shared and cyclic references.
    /// </summary>
    [DataContract(IsReference = true)]
    public class InstancesTableVM
    {
        [DataMember]
        public Nullable<long> SurrogateLockOwnerId { get; set; }
        [DataMember]
        public byte[] PrimitiveDataProperties { get; set; }
        [DataMember]
        public byte[] ComplexDataProperties { get; set; }
        [DataMember]
        public byte[] WriteOnlyPrimitiveDataProperties { get; set; }
        [DataMember]
        public byte[] WriteOnlyComplexDataProperties { get; set; }
        [DataMember]
        public byte[] MetadataProperties { get; set; }
        [DataMember]
        public Nullable<byte> DataEncodingOption { get; set; }
        [DataMember]
        public Nullable<byte> MetadataEncodingOption { get; set; }
        [DataMember]
        public Nullable<System.DateTime> PendingTimer { get; set; }
        /// <summary>
        /// Unlike the Nullable members, CreationTime, Id, SurrogateInstanceId, Version and
        /// SurrogateIdentityId always hold a value, defaulting to their type's zero when unset.
        /// </summary>
        [DataMember]
        public System.DateTime CreationTime { get; set; }
        [DataMember]
        public Nullable<System.DateTime> LastUpdated { get; set; }
        [DataMember]
        public Nullable<System.Guid> WorkflowHostType { get; set; }
        [DataMember]
        public Nullable<long> ServiceDeploymentId { get; set; }
        [DataMember]
        public string SuspensionExceptionName { get; set; }
        [DataMember]
        public string SuspensionReason { get; set; }
        [DataMember]
        public string BlockingBookmarks { get; set; }
        [DataMember]
        public string LastMachineRunOn { get; set; }
        [DataMember]
        public string ExecutionStatus { get; set; }
        [DataMember]
        public Nullable<bool> IsInitialized { get; set; }
        [DataMember]
        public Nullable<bool> IsSuspended { get; set; }
        [DataMember]
        public Nullable<bool> IsReadyToRun { get; set; }
        [DataMember]
        public Nullable<bool> IsCompleted { get; set; }
        [DataMember]
        public System.Guid Id { get; set; }
        [DataMember]
        public long SurrogateInstanceId { get; set; }
        [DataMember]
        public long Version { get; set; }
        [DataMember]
        public long SurrogateIdentityId { get; set; }
    }
}
