/*
 * Records the outcome of one metrocluster check at node level: check name, cluster, node, result
 * text, when it ran, and one piece of extra information. Apart from having no aggregate field and
 * a single-string AdditionalInfo, its shape matches MetroclusterCheckAggregateInfo.
 */
namespace GaldaLor.Filer.Cluster.Metrocluster
{
    using global::GaldaLor.Filer.Cluster.Metrocluster;
    
    /// <summary>
    /// Metrocluster Check Node Info
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("metrocluster-check-node-info")]
    public partial class MetroclusterCheckNodeInfo : NaSerializable
    {
        /// <summary>
        /// A single string, so additional-info is read as one text value rather than as a list of
        /// lines.
        /// </summary>
        private string AdditionalInfoField;
        private string CheckField;
        private string ClusterNameField;
        /// <summary>
        /// Together with ClusterName and Check, it identifies which node-level check this record
        /// reports; none of these fields is validated here.
        /// </summary>
        private string NodeNameField;
        private string ResultField;
        /// <summary>
        /// Nullable 32-bit int; a response value beyond the int range makes deserialization fail
        /// rather than wrap.
        /// </summary>
        private int? TimestampField;
        /// <summary>
        /// Controls whether timestamp is written; the setter below raises it, and deserializing a
        /// timestamp element does the same.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TimestampSpecified;
        /// <summary>
        /// additional information that a user may need to correct any errors
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("additional-info")]
        public string AdditionalInfo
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
                // The flag goes up after the value is stored, including when null is assigned, so
                // it tracks assignment rather than content.
                this.TimestampSpecified = true;
            }
        }
    }
}
