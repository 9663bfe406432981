namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances
{
    /// <summary>
    /// A user mapped to a tenant (master database User row).
    /// </summary>
    public class UserDto
    {
        public virtual int Id { get; set; }
        public virtual string SamAccount { get; set; }
        public virtual string Domain { get; set; }
        public virtual bool? IsMaster { get; set; }

        /// <summary>The master database row for this user (TenantsManagementService adds users so).</summary>
        public static explicit operator DAL.TenantLibrary.Database.User(UserDto user)
        {
            return new DAL.TenantLibrary.Database.User { Id = user.Id, SamAccount = user.SamAccount, Domain = user.Domain, IsMaster = user.IsMaster };
        }
    }
}
