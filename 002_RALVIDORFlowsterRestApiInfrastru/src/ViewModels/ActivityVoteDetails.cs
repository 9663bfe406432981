/*
 * Holds one user's vote on an activity: resume values keyed by string, a comment, and abort,
 * resume and approval flags.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ActivityVoteDetails
    {
        public Dictionary<string, object> ResumeValues { get; set; }
        public string User { get; set; }
        public string Comment { get; set; }
        public bool Abort { get; set; }
        public bool ResumeWf { get; set; }
        public bool Approved { get; set; }
    }
}
