/*
 * Maps one storage-array-port element: array identity, connection and speed strings, port names, a
 * queue depth and a list of per-port statistics. Only MaxQueueDepth has a Specified flag, which
 * its setter raises. ArrayId and the strings are written whenever they are non-null.
 */
namespace GaldaLor.Filer.Cluster.StorageArray
{
    using global::System.Xml.Serialization;

    [XmlRoot("storage-array-port")]
    public partial class StorageArrayPort: NaSerializable
    {
        /// <summary>
        /// This is true once MaxQueueDepth is assigned, even to null, and the setter never clears
        /// it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxQueueDepthSpecified;
        private int? maxQueueDepth;

        /// <summary>
        /// The array id is a decimal, so ids beyond the range of long still deserialize. It has no
        /// flag, unlike MaxQueueDepth.
        /// </summary>
        [XmlElement("array-id")]
        public decimal? ArrayId { get; set; }
        [XmlElement("array-name")]
        public string ArrayName { get; set; }
        [XmlElement("connection-type")]
        public string ConnectionType { get; set; }
        [XmlElement("max-queue-depth")]
        public int? MaxQueueDepth
        {
            get { return maxQueueDepth; }
            set { maxQueueDepth = value; MaxQueueDepthSpecified = true; }
        }
        /// <summary>
        /// Statistics are wrapped in port-stat-info, and each entry is named
        /// storage-array-port-stats.
        /// </summary>
        [XmlArray("port-stat-info")]
        [XmlArrayItem("storage-array-port-stats")]
        public StorageArrayPortStats[] PortStatInfo { get; set; }
        [XmlElement("switch-port")]
        public string SwitchPort { get; set; }
        [XmlElement("target-port-speed")]
        public string TargetPortSpeed { get; set; }
        [XmlElement("utilization-policy")]
        public string UtilizationPolicy { get; set; }
        [XmlElement("wwnn")]
        public string Wwnn { get; set; }
        [XmlElement("wwpn")]
        public string Wwpn { get; set; }
    }
}
