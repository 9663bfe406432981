namespace RALVIDOR.Flowster.ExecutionAgent.Classes
{
    /// <summary>
    /// Global program configuration
    /// </summary>
    public static class Global
    {
        // Tenant instance identifier
        public static int TenantId;
        public static bool UseStaticHttpConnection { get; internal set; }
        public static int RuntimeGroupId;
        /// <summary>
        /// Identifies this agent to the server, e.g. when requesting logging settings.
        /// </summary>
        public static int AgentId;
    }
}
