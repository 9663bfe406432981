using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Net
{
    /// <summary>
    /// The input for net-arp-active-entry-destroy.
    /// <para>
    /// Delete a active Address resolution protocol
    /// (ARP) entry. ARPs maybe be added to filer or discovered during
    /// normal protocol operation.
    /// </para>
    /// </summary>
    [XmlRoot("net-arp-active-entry-destroy")]
    public partial class NetArpActiveEntryDestroy : NaApi<NetArpActiveEntryDestroyResult>
    {
        private string NodeNameField;
        private string PortField;
        private string RemotehostField;
        private string SubnetGroupNameField;
        private string VserverNameField;
        /// <summary>
        /// Node name (in a Cluster) that has the ARP entry.
        /// </summary>
        [XmlElement("node-name")]
        public string NodeName
        {
            // All five members are plain strings with no Specified flag. Each is sent only when
            // non-null, and nothing here makes any of them required.
            get { return this.NodeNameField; }
            set { this.NodeNameField = value; }
        }

        /// <summary>
        /// The port, that the host is reachable from.
        /// </summary>
        [XmlElement("port")]
        public string Port
        {
            get { return this.PortField; }
            set { this.PortField = value; }
        }

        /// <summary>
        /// The remote host for which the ARP entry is destroyed.
        /// </summary>
        [XmlElement("remotehost")]
        public string Remotehost
        {
            // The remote host whose ARP entry is removed. It is sent exactly as given, with no
            // address parsing.
            get { return this.RemotehostField; }
            set { this.RemotehostField = value; }
        }

        /// <summary>
        /// The vlan (subnet-group) the ARP entry sits in.
        /// </summary>
        [XmlElement("subnet-group-name")]
        public string SubnetGroupName
        {
            get { return this.SubnetGroupNameField; }
            set { this.SubnetGroupNameField = value; }
        }

        /// <summary>
        /// The vserver in which the remote host is reachable from.
        /// </summary>
        [XmlElement("vserver-name")]
        public string VserverName
        {
            get { return this.VserverNameField; }
            set { this.VserverNameField = value; }
        }
    }
}
