/*
 * Two group kinds with explicit values; AdminGroup is 0, so it is also the default.
 */
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    public enum GroupTypeEnum
    {
        [EnumMember]
        AdminGroup = 0,
        [EnumMember]
        UserGroup = 1
      ,
    }
}
