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
    }
}
