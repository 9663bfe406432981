/*
 * Sends a single host string under an snmp-traphost-delete root and reads a reply that adds
 * nothing to ApiResult. A null Host is left out of the XML.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snmp
{
	[XmlRootAttribute("snmp-traphost-delete")]
    public partial class SnmpTraphostDelete : NaApi<SnmpTraphostDeleteResult>
    {
        private string HostField;
        [XmlElementAttribute("host")]
        public string Host
        {
            get { return this.HostField; }
            set { this.HostField = value; }
        }
    }

    [XmlRootAttribute("results")]
    public class SnmpTraphostDeleteResult : ApiResult
    {
    }
}
