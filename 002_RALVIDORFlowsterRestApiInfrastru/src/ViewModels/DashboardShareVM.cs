/*
 * Sharing request for a dashboard: candidate users and groups, their select-list options, and the
 * ids chosen from each.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class DashboardShareVM
    {
        public int UserId { get; set; }
        public int DashboardId { get; set; }

        public ICollection<Models.Administration.GroupChildDto> Users { get; set; }
        public ICollection<Models.Administration.GroupChildDto> UserGroups { get; set; }

        public IEnumerable<SelectListItem> UsersValues { get; set; }
        public IEnumerable<SelectListItem> UserGroupsValues { get; set; }

        /// <summary>
        /// The selected ids are int arrays, while each SelectListItem holds its Value as a string.
        /// </summary>
        public int[] UsersSelectedValues { get; set; }
        public int[] UserGroupsSelectedValues { get; set; }
    }
}
