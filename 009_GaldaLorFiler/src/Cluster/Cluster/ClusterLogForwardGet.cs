using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Cluster
{
    /// <summary>
    /// Get the failure state of forwarding destination set by cluster-log-forward-create API.
    /// </summary>
    [XmlRoot("cluster-log-forward-get")]
    public partial class ClusterLogForwardGet : NaApi<ClusterLogForwardGetResult> {
        private ClusterLogForwardInfo DesiredAttributesField;
        private string DestinationField;
        private int? PortField;
        /// <summary>
        /// Return Cluster Log Forward Info.
        /// </summary>
        [XmlElement("desired-attributes")]
        public ClusterLogForwardInfo DesiredAttributes {
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }
        /// <summary>
        /// IP address or Fully qualified domain name of the destination host.
        /// </summary>
        
        [XmlElement("destination")]
        public string Destination {
            // A host goes in this one string either as an IP address or as a fully qualified name;
            // Port is carried separately.
            get { return this.DestinationField; }
            set { this.DestinationField = value; }
        }
        /// <summary>
        /// Network port across which the logs are sent to the destination system
        /// </summary>
        
        [XmlElement("port")]
        public int? Port {
            get { return this.PortField; }
            // This is an int? with no Specified flag and no range check, so values above 65535 are
            // accepted by this class.
            set { this.PortField = value; }
        }
    }
    
    [XmlRoot("results")]
    public partial class ClusterLogForwardGetResult : ApiResult
    {
        private ClusterLogForwardInfo AttributesField;
        [XmlElement("attributes")]
        public ClusterLogForwardInfo Attributes {
            get { return this.AttributesField; }
            set { this.AttributesField = value; }
        }
    }
}
