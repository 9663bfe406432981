/*
 * Sort choices under the contract name ReportingSortColumn. The first four columns run ASC 1 to 4
 * and then DESC 5 to 8. Only from Version on do the pairs alternate (9 and 10), so no odd/even
 * rule holds across the whole range.
 */
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    [DataContract(Name = "ReportingSortColumn")]
    public enum ReportingSortColumnEnum
    {
        [EnumMember]
        NoSort = 0,
        [EnumMember]
        ASCName = 1,
        [EnumMember]
        ASCExecBy = 2,
        [EnumMember]
        ASCExecAt = 3,
        [EnumMember]
        ASCDuration = 4,
        [EnumMember]
        DESCName = 5,
        [EnumMember]
        DESCExecBy = 6,
        [EnumMember]
        DESCExecAt = 7,
        [EnumMember]
        DESCDuration = 8,
        [EnumMember]
        ASCVersion = 9,
        [EnumMember]
        DESCVersion = 10,
        [EnumMember]
        ASCTimestamp = 11,
        [EnumMember]
        DESCTimestamp = 12,
        [EnumMember]
        ASCStatus = 13,
        [EnumMember]
        DESCStatus = 14,
        [EnumMember]
        ASCCategory = 15,
        [EnumMember]
        DESCCategory = 16
    }
}
