/*
 * Sort choices under the contract name ReportingPendingSortColumn. NoSort is 0, and after it each
 * column takes an ascending then a descending value. ASC values are therefore odd and DESC values
 * even; for example, Name is 3 and 4.
 */
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    [DataContract(Name = "ReportingPendingSortColumn")]
    public enum ReportingPendingSortColumnEnum
    {
        [EnumMember]
        NoSort = 0,
        [EnumMember]
        ASCId = 1,
        [EnumMember]
        DESCId = 2,
        [EnumMember]
        ASCName = 3,
        [EnumMember]
        DESCName = 4,
        [EnumMember]
        ASCVersion = 5,
        [EnumMember]
        DESCVersion = 6,
        [EnumMember]
        ASCSubmittedAt = 7,
        [EnumMember]
        DESCSubmittedAt = 8,
        [EnumMember]
        ASCRuntimeGroup = 9,
        [EnumMember]
        DESCRuntimeGroup = 10,
        [EnumMember]
        ASCRuntimeBinding = 11,
        [EnumMember]
        DESCRuntimeBinding = 12
    }
}
