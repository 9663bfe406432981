/*
 * Lists the users and groups tied to one client; unlike ApprovalRightsVM, both lists start out
 * null.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ClientRightsVM
    {
        public int ClientId { get; set; }
        public List<GroupChildDto> Users { get; set; }
        public List<GroupContainerDto> Groups { get; set; }
    }
}
