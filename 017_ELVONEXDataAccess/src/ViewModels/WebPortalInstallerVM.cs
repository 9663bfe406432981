namespace ELVONEX.DataAccess.ViewModels
{
    /// <summary>
    /// The web portal's service portal entry as the installer reads it.
    /// </summary>
    public class WebPortalInstallerVM
    {
        public string PortalName { get; set; }
        public string PortalDescription { get; set; }
        public string PortalHash { get; set; }
        public string PortalPort { get; set; }
        public string PortalNetworkShare { get; set; }
    }
}
