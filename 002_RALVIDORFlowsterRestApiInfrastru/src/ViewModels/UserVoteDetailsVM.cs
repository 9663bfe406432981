/*
 * A vote by the IdGroupChild user on the IdDetails record: a VoteTypeEnum value, a comment and a
 * byte payload.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class UserVoteDetailsVM
    {
        public int IdGroupChild { get; set; }

        public int IdDetails { get; set; }

        public VoteTypeEnum Vote { get; set; }

        public string comment { get; set; }

        public byte[] Value { get; set; }
    }
}
