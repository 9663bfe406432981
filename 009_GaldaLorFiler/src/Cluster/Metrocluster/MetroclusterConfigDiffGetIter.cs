namespace GaldaLor.Filer.Cluster.Metrocluster {
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// The XML returned by the server for this call
    ///&lt;results status="passed"&gt;
    ///  &lt;attributes-list&gt;
    ///    &lt;config-cluster-diff-info&gt;
    ///      &lt;destination-cluster-attributes&gt;
    ///        &lt;config-cluster-attribute-info&gt;
    ///          &lt;attribute&gt;
    ///          Name of the attribute on which differences in
    /// configurations were found.
    ///          &lt;/attribute&gt;
    ///          &lt;destination-cluster-value&gt;
    ///          Value recorded on the destination cluster.
    ///          &lt;/destination-cluster-value&gt;
    ///          &lt;source-cluster-value&gt;
    ///          Value recorded on the source cluster.
    ///          &lt;/source-cluster-value&gt;
    ///        &lt;/config-cluster-attribute-info&gt;
    ///      &lt;/destination-cluster-attributes&gt;
    ///      &lt;severity&gt;
    ///      Severity of mcc-check error.
    ///      &lt;/severity&gt;
    ///      &lt;source-cluster-attributes&gt;
    ///        &lt;config-cluster-attribute-info&gt;
    ///          &lt;attribute&gt;
    ///          Name of the attribute on which differences in
    /// configurations were found.
    ///          &lt;/attribute&gt;
    ///          &lt;destination-cluster-value&gt;
    ///          Value recorded on the destination cluster.
    ///          &lt;/destination-cluster-value&gt;
    ///          &lt;source-cluster-value&gt;
    ///          Value recorded on the source cluster.
    ///          &lt;/source-cluster-value&gt;
    ///        &lt;/config-cluster-attribute-info&gt;
    ///      &lt;/source-cluster-attributes&gt;
    ///    &lt;/config-cluster-diff-info&gt;
    ///  &lt;/attributes-list&gt;
    ///  &lt;num-records&gt;Number of attribute records returned.&lt;/num-records&gt;
    ///&lt;/results&gt;
    ///
    /// Obtiene las diferencias de configuración entre el clúster de origen
    /// y el de destino de Metrocluster.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("metrocluster-config-diff-get-iter")]
    public partial class MetroclusterConfigDiffGetIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Metrocluster.MetroclusterConfigDiffGetIterResult> {
        private GaldaLor.Filer.Cluster.Metrocluster.ConfigClusterDiffInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.Metrocluster.ConfigClusterDiffInfo QueryField;
        private string TagField;
        
        /// <summary>
        /// Attributes to return for each configuration difference.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.Metrocluster.ConfigClusterDiffInfo DesiredAttributes {
            // This uses the same type as Query and the result items. Here it only chooses which
            // fields each returned record carries.
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// Maximum number of records to return in an iteration.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            // Largest page size. When more differences exist, NextTag leads to the next page.
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Sets the Specified flag so XmlSerializer writes max-records. Leaving the
                // property unassigned keeps the element out of the request.
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// Query to select the configuration differences.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public GaldaLor.Filer.Cluster.Metrocluster.ConfigClusterDiffInfo Query {
            // Filter on the differences to return. Fields left null are not written, so they do
            // not narrow the match.
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// Tag from a previous iteration.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            // Null on the first page. After that, pass NextTag from the previous result.
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    /// <summary>
    /// The XML returned by the server for this call
    ///&lt;results status="passed"&gt;
    ///  &lt;attributes-list&gt;
    ///    &lt;config-cluster-diff-info&gt;
    ///      &lt;destination-cluster-attributes&gt;
    ///        &lt;config-cluster-attribute-info&gt;
    ///          &lt;attribute&gt;
    ///          Name of the attribute on which differences in
    /// configurations were found.
    ///          &lt;/attribute&gt;
    ///          &lt;destination-cluster-value&gt;
    ///          Value recorded on the destination cluster.
    ///          &lt;/destination-cluster-value&gt;
    ///          &lt;source-cluster-value&gt;
    ///          Value recorded on the source cluster.
    ///          &lt;/source-cluster-value&gt;
    ///        &lt;/config-cluster-attribute-info&gt;
    ///      &lt;/destination-cluster-attributes&gt;
    ///      &lt;severity&gt;
    ///      Severity of mcc-check error.
    ///      &lt;/severity&gt;
    ///      &lt;source-cluster-attributes&gt;
    ///        &lt;config-cluster-attribute-info&gt;
    ///          &lt;attribute&gt;
    ///          Name of the attribute on which differences in
    /// configurations were found.
    ///          &lt;/attribute&gt;
    ///          &lt;destination-cluster-value&gt;
    ///          Value recorded on the destination cluster.
    ///          &lt;/destination-cluster-value&gt;
    ///          &lt;source-cluster-value&gt;
    ///          Value recorded on the source cluster.
    ///          &lt;/source-cluster-value&gt;
    ///        &lt;/config-cluster-attribute-info&gt;
    ///      &lt;/source-cluster-attributes&gt;
    ///    &lt;/config-cluster-diff-info&gt;
    ///  &lt;/attributes-list&gt;
    ///  &lt;num-records&gt;Number of attribute records returned.&lt;/num-records&gt;
    ///&lt;/results&gt;
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class MetroclusterConfigDiffGetIterResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.Metrocluster.ConfigClusterDiffInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        
        /// <summary>
        /// Attributes of error records discovered during
        /// Metrocluster configuration comparison
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("config-cluster-diff-info")]
        public GaldaLor.Filer.Cluster.Metrocluster.ConfigClusterDiffInfo[] AttributesList {
            // Each entry carries a severity plus separate source and destination attribute lists.
            // Each item in those lists gives an attribute name and the value seen on both
            // clusters.
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Tag for retrieving the next set of error records.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            // Pass this back as Tag to fetch the next page of difference records.
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// Number of attribute records returned.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public System.Nullable<long> NumRecords {
            // Counts the records in this page only. Null means the element was absent from the
            // reply.
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
