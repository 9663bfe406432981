/*
 * Vote values yes (0) and no (1), each with a matching lowercase Description; VoteTypeDeprecated
 * uses the same values.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    [DataContract]
    public enum VoteTypeEnum
    {
        [EnumMember, Description("yes")]
        yes = 0,
        [EnumMember, Description("no")]
        no = 1
    }
}
