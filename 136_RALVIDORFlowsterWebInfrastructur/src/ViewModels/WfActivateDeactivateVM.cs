/*
 * A workflow's activation state with its voting status: whether multiple votes are needed, whether
 * this user voted, and the voters as one string.
 */
namespace RALVIDOR.Flowster.Web.Infrastructure.ViewModels
{
    public class WfActivateDeactivateVM
    {
        public bool IsWfActive { get; set; }
        public bool RequiresMultipleVotes { get; set; }
        public bool UserHasVoted { get; set; }
        public string VotersString { get; set; }
    }
}
