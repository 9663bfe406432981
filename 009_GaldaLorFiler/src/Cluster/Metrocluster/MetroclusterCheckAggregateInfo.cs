/*
 * Describes the outcome of one metrocluster check run against one aggregate: which check, on which
 * cluster and node, its result text, a timestamp and any extra guidance lines. It is a plain
 * serializable record that only stores values. All fields except the timestamp are reference types
 * the serializer leaves out when null, while Timestamp relies on TimestampSpecified.
 */
namespace GaldaLor.Filer.Cluster.Metrocluster
{
    using global::GaldaLor.Filer.Cluster.Metrocluster;
    
    /// <summary>
    /// Metrocluster Check Aggregate Info
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("metrocluster-check-aggregate-info")]
    public partial class MetroclusterCheckAggregateInfo : NaSerializable
    {
        /// <summary>
        /// An array, written as an additional-info element holding one string child per entry. In
        /// MetroclusterCheckNodeInfo, additional-info is a single string, so code reading both
        /// types must handle the two shapes separately.
        /// </summary>
        private string[] AdditionalInfoField;
        private string AggregateField;
        private string CheckField;
        private string ClusterNameField;
        private string NodeNameField;
        /// <summary>
        /// Free text as sent in the response; this class does not restrict it to any set of values.
        /// </summary>
        private string ResultField;
        /// <summary>
        /// A nullable 32-bit int with no unit conversion applied; a response value outside the int
        /// range makes deserialization fail.
        /// </summary>
        private int? TimestampField;
        /// <summary>
        /// Raised by the Timestamp setter; leave it false, or clear it, to keep timestamp out of
        /// serialized output.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TimestampSpecified;
        /// <summary>
        /// additional information that a user may need to correct any errors
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("additional-info")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("string")]
        public string[] AdditionalInfo
        {
            get
            {
                return this.AdditionalInfoField;
            }
            set
            {
                this.AdditionalInfoField = value;
            }
        }
        
        /// <summary>
        /// Aggregate for which the data protection status is reported
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("aggregate")]
        public string Aggregate
        {
            get
            {
                return this.AggregateField;
            }
            set
            {
                this.AggregateField = value;
            }
        }
        
        /// <summary>
        /// Check performed by metrocluster
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("check")]
        public string Check
        {
            get
            {
                return this.CheckField;
            }
            set
            {
                this.CheckField = value;
            }
        }
        
        /// <summary>
        /// Metrocluster cluster name
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("cluster-name")]
        public string ClusterName
        {
            get
            {
                return this.ClusterNameField;
            }
            set
            {
                this.ClusterNameField = value;
            }
        }
        
        /// <summary>
        /// Metrocluster node name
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
        /// result of the check
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("result")]
        public string Result
        {
            get
            {
                return this.ResultField;
            }
            set
            {
                this.ResultField = value;
            }
        }
        
        /// <summary>
        /// Time at which the check was run
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("timestamp")]
        public int? Timestamp
        {
            get
            {
                return this.TimestampField;
            }
            set
            {
                this.TimestampField = value;
                // Marks the timestamp as present even when null is assigned.
                this.TimestampSpecified = true;
            }
        }
    }
}
