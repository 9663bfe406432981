/*
 * Deprecated copy of RuntimeTypeEnum; the names and values Unset 0, Default 1 and DCenter 2 match.
 */
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Deprecated
{
    [DataContract]
    public enum RuntimeTypeDeprecated
    {
        [EnumMember]
        Unset = 0,
        [EnumMember]
        Default = 1,
        [EnumMember]
        DCenter = 2
    }
}
