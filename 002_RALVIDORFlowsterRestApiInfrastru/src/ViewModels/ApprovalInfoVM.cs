/*
 * Flat record of one approval's state for display: role, user, type, status, voting and deny
 * details, submission and execution info, and a timestamp.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ApprovalInfoVM
    {
        public string RoleName { get; set; }
        public string User { get; set; }
        public string ApprovalType { get; set; }
        public string Status { get; set; }
        public string DenyComment { get; set; }
        /// <summary>
        /// Flags, counts and times such as IsSequential, NumberOfDays and SubmittedAt are stored as
        /// strings, so any parsing is left to the code that reads them.
        /// </summary>
        public string IsSequential { get; set; }
        public string VotedYes { get; set; }
        public string NumberOfDays { get; set; }
        public string DenyAction { get; set; }
        public string SubmittedAt { get; set; }
        public string SubmitterEmail { get; set; }
        public string Comments  { get; set; }
        public string ExecutedAt { get; set; }
        public string Timestamp { get; set; }
    }
}
