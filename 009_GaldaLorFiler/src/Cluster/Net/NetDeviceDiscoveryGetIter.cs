using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Net
{
    /// <summary>
    /// The input for net-device-discovery-get-iter.
    /// <para>
    /// Returns the list of connected (via CDP) network devices that are
    /// seen by the filer.
    /// </para>
    /// </summary>
    [XmlRoot("net-device-discovery-get-iter")]
    public partial class NetDeviceDiscoveryGetIter : NaApi<NetDeviceDiscoveryGetIterResult>
    {
        private NetDeviceDiscoveryInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private NetDeviceDiscoveryInfo QueryField;
        private string TagField;
        /// <summary>
        /// Container for getting the attributes information 
        /// from the connected devices
        /// </summary>
        [XmlElement("desired-attributes")]
        public NetDeviceDiscoveryInfo DesiredAttributes
        {
            // Shares its type with Query. Fill in only the members you want returned; a null value
            // omits the element.
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }

        /// <summary>
        /// The number of records in the entire set to be returned
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            get { return this.MaxRecordsField; }
            set
            {
                this.MaxRecordsField = value;
                // The Specified flag ensures the element is written only after the property has
                // been assigned.
                this.MaxRecordsSpecified = true;
            }
        }

        [XmlElement("query")]
        public NetDeviceDiscoveryInfo Query
        {
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }

        /// <summary>
        /// This is (to be) an opaque value, e.g., to allow a caller to
        /// continue where it left off after an interruption.
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            // Send the previous result's NextTag here to continue. Leave it null to start from the
            // beginning.
            get { return this.TagField; }
            set { this.TagField = value; }
        }
    }
}
