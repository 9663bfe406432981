/*
 * Pairs a group id with the GroupChildDto list of users for that group.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class UserToGroupVM
    {
        public int GroupId { get; set; }

        public List<GroupChildDto> Users { get; set; }
    }
}
