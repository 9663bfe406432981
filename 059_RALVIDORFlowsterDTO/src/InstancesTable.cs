using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the InstancesTable table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class InstancesTable
    {
        [DataMember]
        public long SurrogateInstanceId { get; set; }
        [DataMember]
        public string BlockingBookmarks { get; set; }
        [DataMember]
        public byte[] ComplexDataProperties { get; set; }
        [DataMember]
        public System.DateTime CreationTime { get; set; }
        [DataMember]
        public Nullable<byte> DataEncodingOption { get; set; }
        [DataMember]
        public string ExecutionStatus { get; set; }
        [DataMember]
        public System.Guid Id { get; set; }
        [DataMember]
        public Nullable<bool> IsCompleted { get; set; }
        [DataMember]
        public Nullable<bool> IsInitialized { get; set; }
        [DataMember]
        public Nullable<bool> IsReadyToRun { get; set; }
        [DataMember]
        public Nullable<bool> IsSuspended { get; set; }
        [DataMember]
        public string LastMachineRunOn { get; set; }
        [DataMember]
        public Nullable<System.DateTime> LastUpdated { get; set; }
        [DataMember]
        public Nullable<byte> MetadataEncodingOption { get; set; }
        [DataMember]
        public byte[] MetadataProperties { get; set; }
        [DataMember]
        public Nullable<System.DateTime> PendingTimer { get; set; }
        [DataMember]
        public byte[] PrimitiveDataProperties { get; set; }
        [DataMember]
        public Nullable<long> ServiceDeploymentId { get; set; }
        [DataMember]
        public long SurrogateIdentityId { get; set; }
        [DataMember]
        public Nullable<long> SurrogateLockOwnerId { get; set; }
        [DataMember]
        public string SuspensionExceptionName { get; set; }
        [DataMember]
        public string SuspensionReason { get; set; }
        [DataMember]
        public long Version { get; set; }
        [DataMember]
        public Nullable<System.Guid> WorkflowHostType { get; set; }
        [DataMember]
        public byte[] WriteOnlyComplexDataProperties { get; set; }
        [DataMember]
        public byte[] WriteOnlyPrimitiveDataProperties { get; set; }
    }
}
