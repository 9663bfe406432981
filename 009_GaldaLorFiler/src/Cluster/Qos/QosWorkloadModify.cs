namespace GaldaLor.Filer.Cluster.Qos {
    using global::System.Xml.Serialization;
    /// <summary>
    /// Modify the properties of the specified QoS workload.
    /// Workload attributes such as "max-throughput" cannot
    /// be modified using this API.  Please use the
    /// qos-policy-group modify API to modify workload attributes.
    /// </summary>
    [XmlRoot("qos-workload-modify")]
    public partial class QosWorkloadModify : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Qos.QosWorkloadModifyResult> {
        private string ReadAheadField;
        private string WorkloadNameField;
        /// <summary>
        /// Specify whether to enable or disable readahead.
        /// </summary>
        [XmlElement("read-ahead")]
        public string ReadAhead {
            // Sent as text, not a bool. Limits such as max-throughput cannot be changed through
            // this call.
            get {
                return this.ReadAheadField;
            }
            set {
                this.ReadAheadField = value;
            }
        }
        
        /// <summary>
        /// Specify the unique name of the workload to be modified.
        /// </summary>
        [XmlElement("workload-name")]
        public string WorkloadName {
            // Must match the unique name of one existing workload.
            get {
                return this.WorkloadNameField;
            }
            set {
                this.WorkloadNameField = value;
            }
        }
    }
}
