/*
 * Older approval status contract with the first four ApprovalDetailsStatusEnum values, 0 to 3, and
 * without executed, notExecuted and error.
 */
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Deprecated
{
    [DataContract]
    public enum ApprovalDetailsStatusDeprecated
    {
        [EnumMember]
        toBeApproved = 0,
        [EnumMember]
        approved = 1,
        [EnumMember]
        denied = 2,
        [EnumMember]
        expired = 3
        ,
    }
}
