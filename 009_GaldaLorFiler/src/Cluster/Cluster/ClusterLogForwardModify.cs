namespace GaldaLor.Filer.Cluster.Cluster {
    using global::System.Xml.Serialization;

    /// <summary>
    /// This API is used to modify the cluster log forwarding parameters for the cluster.
    /// </summary>

    [XmlRoot("cluster-log-forward-modify")]
    public partial class ClusterLogForwardModify : global::GaldaLor.NaApi<ClusterLogForwardModifyResult>
    {
        private string DestinationField;
        private string FacilityField;
        private int? PortField;

        /// <summary>
        /// The destination where log messages will be forwarded. Possible values are a valid IP address or a domain name that resolves to a valid IP address.
        /// </summary>
        
        [XmlElement("destination")]
        public string Destination {
            get { return DestinationField; }
            // Sent as text. This class does not resolve or validate a domain name.
            set { DestinationField = value; }
        }
        
        /// <summary>
        /// The facility value included with forwarded log messages. Possible values are "primary" and "secondary".
        /// </summary>
        
        [XmlElement("facility")]
        public string Facility {
            get { return FacilityField; }
            set { FacilityField = value; }
        }
        
        /// <summary>
        /// The port on the destination to which log messages will be forwarded. Possible values are in the following range: (1 to 512, 514 to 4095, 4097 to 65535).
        /// </summary>
        
        [XmlElement("port")]
        public int? Port {
            // No range check happens here. The allowed set skips exactly two ports, 513 and 4096,
            // so 512 and 514 pass and 513 does not. 0 and anything above 65535 also fall outside
            // it.
            get { return PortField; }
            set { PortField = value; }
        }
    }

    /// <summary>
    /// ZAPI results for the <see cref="ClusterLogForwardModify"/> API.
    /// </summary>

    [XmlRoot("results")]
    public class ClusterLogForwardModifyResult : global::GaldaLor.ApiResult
    {
    }
}
