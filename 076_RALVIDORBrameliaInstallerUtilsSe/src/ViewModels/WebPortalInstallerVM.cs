namespace RALVIDOR.Flowster.InstallerUtilsService.ViewModels
{
    /// <summary>
    /// A web portal (or web apps) install as the installer posts it, and the live portal's
    /// parameters handed back to it. The values are kept as the installer entered them.
    /// </summary>
    public class WebPortalInstallerVM
    {
        public string PortalName { get; set; }
        public string PortalDescription { get; set; }
        public string PortalHash { get; set; }
        public string LocalAddress { get; set; }
        public string PortalPort { get; set; }
        public string PortalNetworkShare { get; set; }
        public string LocalProtocol { get; set; }
        public string LocalMachineName { get; set; }
        public string LocalIP { get; set; }
        public string PlatformGuid { get; set; }
        public string ServicePortalAddressForCallback { get; set; }
        public string InsertUpdate { get; set; }
    }
}
