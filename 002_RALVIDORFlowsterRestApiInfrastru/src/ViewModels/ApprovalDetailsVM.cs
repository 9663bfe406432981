/*
 * Describes approval details as a three-level tree. A timestamp entry, with its description,
 * mapping flag and days valid, holds roles, and each role holds users that have a name and type.
 */
using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ApprovalDetailsVM
    {
        public int TimestampId { get; set; }
        public string TimestampFullName { get; set; }
        public string Description { get; set; }
        public bool ApprovalIsMapped { get; set; }
        public int DaysValid { get; set; }

        /// <summary>
        /// Roles has no initializer, so it stays null until it is set.
        /// </summary>
        public List<ApprovalDetailsRoleVM> Roles { get; set; }
    }

    public class ApprovalDetailsRoleVM
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Users likewise starts null.
        /// </summary>
        public List<ApprovalDetailsUserVM> Users { get; set; }
    }

    public class ApprovalDetailsUserVM
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
    }
}
