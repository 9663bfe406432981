using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    /// <summary>
    /// toBeApproved is 0, so a default status reads as pending.
    /// </summary>
    [DataContract]
    public enum ApprovalDetailsStatusEnum
    {
        [EnumMember]
        toBeApproved = 0,
        [EnumMember]
        approved = 1,
        [EnumMember]
        denied = 2,
        [EnumMember]
        expired = 3,
        // After the vote: the approved workflow was started, could not be started, or the
        // approval failed (statuses the workflow service stores).
        [EnumMember]
        executed = 4,
        [EnumMember]
        notExecuted = 5,
        [EnumMember]
        error = 6,
    }
}
