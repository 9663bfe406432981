/*
 * Records one vote: the ids of the approval detail, group child and role, the voted role text and
 * a timestamp, plus navigation objects for the detail and the child.
 */
using System;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles
{
    public class VoteDto
    {
        public int Id { get; set; }

        public int IdApprovalDetail { get; set; }

        public int IdGroupChild { get; set; }

        public int IdRole { get; set; }

        public string RoleVoted { get; set; }

        public DateTime Timestamp { get; set; }


        public ApprovalDetailsDto Approval_Detail { get; set; }

        public Models.Administration.GroupChildDto GroupChild { get; set; }

    }
}
