using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Net
{
    /// <summary>
    /// The input for net-interface-revert.
    /// <para>
    /// Reverts the logical interface to the configured node and
    /// port. After confirming that the configured node and port are
    /// operational, the logical interface is reverted to its configured
    /// node and port. If the port is in a port failover group, then
    /// this API also confirms that the port is properly configured
    /// based on the information in the failover group by testing for
    /// connectivity with other ports in the failover group. This API
    /// does not effect the home port/home node.
    /// </para>
    /// </summary>
    [XmlRoot("net-interface-revert")]
    public partial class NetInterfaceRevert : NaApi<NetInterfaceRevertResult>
    {
        private string InterfaceNameField;
        private string VserverField;
        /// <summary>
        /// The name of the logical interface to be reverted.
        /// </summary>
        [XmlElement("interface-name")]
        public string InterfaceName
        {
            // The result type adds no members, so nothing beyond the base result comes back.
            // Success shows only as a call that raised no error.
            get { return this.InterfaceNameField; }
            set { this.InterfaceNameField = value; }
        }

        /// <summary>
        /// The name of the Vserver that hosts the requested
        /// logical interface(LIF). This field is ignored if given on a
        /// cluster shell.
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver
        {
            // Sent as given even on a cluster shell, where the server ignores it. A null string is
            // not written.
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
    }
}
