/*
 * Same vote shape as UserVoteDetailsVM, but the voter and workflow are given as strings,
 * IdGroupChild and WFGuid.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class UserVoteDetailsVMByGuid
    {
        [Required]
        public string IdGroupChild { get; set; }

        [Required]
        public string WFGuid { get; set; }

        /// <summary>
        /// [Required] on an enum never fails, so an absent Vote stays at the enum's default value.
        /// </summary>
        [Required]
        [Description("yes | no")]
        public VoteTypeEnum Vote { get; set; }

        public string comment { get; set; }

        public byte[] Value { get; set; }
    }
}
