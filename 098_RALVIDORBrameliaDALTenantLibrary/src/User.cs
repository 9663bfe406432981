/*
 * Entity for a user identified by account name and domain, with an optional master flag, linked to
 * tenants via MappingTenantUser.
 */
using System.Collections.Generic;

#nullable disable

namespace RALVIDOR.Flowster.DAL.TenantLibrary.Database
{
    public class User
    {
        public User()
        {
            MappingTenantUser = new HashSet<MappingTenantUser>();
        }

        public int Id { get; set; }
        public string SamAccount { get; set; }
        public string Domain { get; set; }
        /// <summary>
        /// Nullable, so an unset value stays distinct from false.
        /// </summary>
        public bool? IsMaster { get; set; }

        public ICollection<MappingTenantUser> MappingTenantUser { get; set; }
    }
}
