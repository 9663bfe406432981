namespace GaldaLor.Filer.Cluster.Fcp
{
    /// <summary>
    /// An instance of this class represents information about state of
    /// fcp-ports in a cluster.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("fcp-port-name-info")]
    public class FcpPortNameInfo : GaldaLor.NaSerializable
    {

        /// <summary>
        /// Serves both as a returned record and as the query or desired-attributes template of
        /// FcpPortNameGetIter, so most fields may be null.
        /// </summary>
        private string FcpAdapterField;

        private bool? IsUsedField;

        private string PortNameField;

        private string VserverField;

        /// <summary>
        /// The name of the fcp-adapter.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("fcp-adapter")]
        public string FcpAdapter
        {
            get
            {
                return this.FcpAdapterField;
            }
            set
            {
                this.FcpAdapterField = value;
            }
        }

        /// <summary>
        /// True if the port is in use as a port-name or a
        /// node-name.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("is-used")]
        public bool? IsUsed
        {
            get
            {
                return this.IsUsedField;
            }
            set
            {
                this.IsUsedField = value;
            }
        }

        /// <summary>
        /// The WWPN of the fcp-adapter.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("port-name")]
        public string PortName
        {
            get
            {
                return this.PortNameField;
            }
            set
            {
                this.PortNameField = value;
            }
        }

        /// <summary>
        /// The name of the Vserver to which the fcp adapter
        /// belongs. This element will be returned only for Cluster Vserver, not for Admin Vserver.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver
        {
            get
            {
                return this.VserverField;
            }
            set
            {
                // Null for records from the Admin Vserver, because vserver is returned only for
                // the Cluster Vserver.
                this.VserverField = value;
            }
        }
    }
}
