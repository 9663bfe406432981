/*
 * Request for net-resolve: one host name goes out as host-name, and the addresses come back in
 * NetResolveResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Net
{
    [XmlRoot("net-resolve")]
    public partial class NetResolve : NaApi<NetResolveResult>
    {
        private string HostNameField;
        [XmlElement("host-name")]
        public string HostName
        {
            get
            {
                return HostNameField;
            }
            set
            {
                HostNameField = value;
            }
        }
    }
}
