namespace RALVIDOR.Flowster.InstallerUtilsService.ViewModels
{
    /// <summary>
    /// An execution agent install as the installer posts it, and the live agent's parameters
    /// handed back to it.
    /// </summary>
    public class ExecutionAgentInstallerVM
    {
        public string ExecutionAgentAddress { get; set; }
        public string ExecutionAgentName { get; set; }
        public string ExecutionGroupName { get; set; }
        public string LocalHostname { get; set; }
        public string LocalIp { get; set; }
        public int TenantId { get; set; }
    }
}
