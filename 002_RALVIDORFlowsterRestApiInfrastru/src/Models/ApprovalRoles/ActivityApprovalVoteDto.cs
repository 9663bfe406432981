/*
 * Plain record of one vote on an activity approval detail: the detail voted on, the group child
 * that voted, when, and the vote as text.
 */
using System;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles
{
    public class ActivityApprovalVoteDto
    {
        public int Id { get; set; }

        public int IdActivityApprovalDetail { get; set; }

        public int IdGroupChild { get; set; }

        public DateTime Timestamp { get; set; }

        public string Voted { get; set; }
    }
}
