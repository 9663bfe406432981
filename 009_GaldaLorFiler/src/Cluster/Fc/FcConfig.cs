namespace GaldaLor.Filer.Cluster.Fc
{
    /// <summary>
    /// Represents a cluster Fibre Channel configuration.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("fc-config")]
    public class FcConfig : GaldaLor.NaSerializable
    {

        /// <summary>
        /// All fields are plain strings as the server sends them. State, status and type are not
        /// parsed here, so comparisons must match the server's text exactly. Null fields are left
        /// out of the XML.
        /// </summary>
        private string AdapterNameField;

        private string AdapterStateField;

        private string AdapterStatusField;

        private string AdapterTypeField;

        private string NodeNameField;

        private string PendingFcTypeField;

        /// <summary>
        /// Identifies the FC switch adapter serving the cluster
        /// FC storage configuration.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("adapter-name")]
        public string AdapterName
        {
            get
            {
                return this.AdapterNameField;
            }
            set
            {
                this.AdapterNameField = value;
            }
        }

        /// <summary>
        /// Identifies the up/down state of the adapter in
        /// the cluster.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("adapter-state")]
        public string AdapterState
        {
            get
            {
                return this.AdapterStateField;
            }
            set
            {
                this.AdapterStateField = value;
            }
        }

        /// <summary>
        /// Indicates if adapter status is known or unknown.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("adapter-status")]
        public string AdapterStatus
        {
            get
            {
                return this.AdapterStatusField;
            }
            set
            {
                this.AdapterStatusField = value;
            }
        }

        /// <summary>
        /// Indicates if adapter type is initiator or target.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("adapter-type")]
        public string AdapterType
        {
            get
            {
                return this.AdapterTypeField;
            }
            set
            {
                this.AdapterTypeField = value;
            }
        }

        /// <summary>
        /// The cluster node name
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("node-name")]
        public string NodeName
        {
            get
            {
                return this.NodeNameField;
            }
            set
            {
                this.NodeNameField = value;
            }
        }

        /// <summary>
        /// Indicates if adapter type is not yet known.
        /// Its value is one of {"unknown", "initiator", "target"}.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("pending-fc-type")]
        public string PendingFcType
        {
            get
            {
                return this.PendingFcTypeField;
            }
            set
            {
                // Per the summary, this is one of unknown, initiator or target. The setter stores
                // any string without checking it.
                this.PendingFcTypeField = value;
            }
        }
    }
}
