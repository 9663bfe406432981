using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Net
{
    /// <summary>
    /// The output for net-device-discovery-get-iter.
    /// <para>
    /// Returns the list of connected (via CDP) network devices that are
    /// seen by the filer.
    /// </para>
    /// </summary>
    [XmlRoot("results")]
    public partial class NetDeviceDiscoveryGetIterResult : ApiResult
    {
        private long? NumRecordsField;
        private string NextTagField;
        private NetDeviceDiscoveryInfo[] AttributesListField;
        /// <summary>
        /// The number of records in this batch. If not returned,
        /// means this is an invalid record.
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords
        {
            // Unlike the other nullable counts in these files, this setter sets no Specified flag.
            get { return this.NumRecordsField; }
            set { this.NumRecordsField = value; }
        }

        /// <summary>
        /// This is (to be) an opaque value, e.g., to allow a caller to
        /// continue where it left off after an interruption.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            // Null when the response has no next-tag element.
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
        }

        /// <summary>
        /// List of devices.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("net-device-discovery-info")]
        public NetDeviceDiscoveryInfo[] AttributesList
        {
            // Null when the response has no attributes-list element. Check it before iterating.
            get { return this.AttributesListField; }
            set { this.AttributesListField = value; }
        }
    }
}
