/*
 * Runtime kinds with Unset as 0, the default; the names and values match RuntimeTypeDeprecated.
 */
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    [DataContract]
    public enum RuntimeTypeEnum
    {
        [EnumMember]
        Unset = 0,
        [EnumMember]
        Default = 1,
        [EnumMember]
        DCenter = 2
    }
}
