/*
 * Data source kinds, serialized under the contract name DataSourceType. Values 5 and 6 are
 * skipped, values up to 9 match DataSourceType, and JavaScript and Python are added.
 */
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    [DataContract(Name = "DataSourceType")]
    public enum DataSourceTypeEnum
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        SQL = 1,
        [EnumMember]
        AD = 2,
        [EnumMember]
        VM = 3,
        [EnumMember]
        PS = 4,
        [EnumMember]
        WMI = 7,
        [EnumMember]
        SSH = 8,
        [EnumMember]
        VMwareHostPicker = 9,
        [EnumMember]
        JavaScript = 10,
        [EnumMember]
        Python = 11
    }
}
