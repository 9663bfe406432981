/*
 * Same yes 0 and no 1 as VoteTypeEnum, but without Description attributes.
 */
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Deprecated
{
    [DataContract]
    public enum VoteTypeDeprecated
    {
        [EnumMember]
        yes = 0,
        [EnumMember]
        no = 1
    }
}
