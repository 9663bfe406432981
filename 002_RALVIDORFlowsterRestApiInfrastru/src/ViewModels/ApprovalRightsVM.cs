/*
 * Lists the groups and users tied to approval rights. Groups, Users and UsersApproval each start
 * as an empty list rather than null, so they can be added to or iterated at once.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ApprovalRightsVM
    {
        public List<GroupContainerDto> Groups { get; set; } = new List<GroupContainerDto>();
        public List<GroupChildDto> Users { get; set; } = new List<GroupChildDto>();
        public List<GroupChildDto> UsersApproval { get; set; } = new List<GroupChildDto>();
    }
}
