namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    /// <summary>
    /// The master database's Agents.Type: a Windows execution agent or a Linux one.
    /// </summary>
    public enum AgentTypeEnum
    {
        Agent = 0,
        LinuxAgent = 1
    }
}
