namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances
{
    /// <summary>
    /// An execution agent mapped to a tenant (master database Agents row).
    /// </summary>
    public class AgentDto
    {
        public virtual int Id { get; set; }
        public virtual string AgentName { get; set; }
        public virtual string Endpoint { get; set; }
        public virtual int? Type { get; set; }
    }
}
