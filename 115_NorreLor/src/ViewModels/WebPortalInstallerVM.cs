/*
 * Property bag describing a web portal: name, description and hash, local address, port, protocol,
 * machine name and IP, network share, platform GUID, URL, callback address and an InsertUpdate
 * value. Every property is a string, and nothing here validates the values.
 */
namespace NorreLor.ViewModels
{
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
        public string Url { get; set; }
        public string ServicePortalAddressForCallback { get; set; }
        public string InsertUpdate { get; set; }
    }
}
