/*
 * Edit request that pairs an id with a GroupContainerDto carrying the group's fields.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class GroupContainerEditVM
    {
        public int Id { get; set; }
        public GroupContainerDto GroupContainer { get; set; }
    }
}
