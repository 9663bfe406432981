using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class SystemLockOwnersTable
    {
        public long SurrogateLockOwnerId { get; set; }
        public byte[] ComplexLockOwnerData { get; set; }
        public bool DeletesInstanceOnCompletion { get; set; }
        public byte? EncodingOption { get; set; }
        public bool EnqueueCommand { get; set; }
        public Guid Id { get; set; }
        public DateTime LockExpiration { get; set; }
        public string MachineName { get; set; }
        public byte[] PrimitiveLockOwnerData { get; set; }
        public Guid? WorkflowHostType { get; set; }
        public byte WorkflowIdentityFilter { get; set; }
        public byte[] WriteOnlyComplexLockOwnerData { get; set; }
        public byte[] WriteOnlyPrimitiveLockOwnerData { get; set; }
    }
}
