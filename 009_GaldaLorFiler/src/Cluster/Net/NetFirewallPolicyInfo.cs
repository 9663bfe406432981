/*
 * Maps one net-firewall-policy-info XML element to an object through XmlSerializer attributes. It
 * holds a policy name, service, vserver, ipspace and an allow list of address strings. Every
 * property passes straight through to its field, and the class has no Specified flags, since all
 * its members are reference types.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Net
{
    /// <summary>
    /// The output for net-firewall-policy-info.
    /// </summary>
    [XmlRoot("net-firewall-policy-info")]
    public partial class NetFirewallPolicyInfo : NaSerializable
    {
        private string[] AllowListField;
        private string IpspaceField;
        private string PolicyField;
        private string ServiceField;
        private string VserverField;
        /// <summary>
        /// Serialized as &lt;allow-list&gt; holding one &lt;ip-and-mask&gt; string per item. The
        /// strings are not parsed or checked here.
        /// </summary>
        [XmlArray("allow-list")]
        [XmlArrayItem("ip-and-mask")]
        public string[] AllowList
        {
            get { return this.AllowListField; }
            set { this.AllowListField = value; }
        }

        /// <summary>
        /// Name of the ipspace to which this policy belongs
        /// </summary>
        [XmlElement("ipspace")]
        public string Ipspace
        {
            get { return this.IpspaceField; }
            set { this.IpspaceField = value; }
        }

        [XmlElement("policy")]
        public string Policy
        {
            get { return this.PolicyField; }
            set { this.PolicyField = value; }
        }

        [XmlElement("service")]
        public string Service
        {
            get { return this.ServiceField; }
            set { this.ServiceField = value; }
        }

        [XmlElement("vserver")]
        public string Vserver
        {
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
    }
}
