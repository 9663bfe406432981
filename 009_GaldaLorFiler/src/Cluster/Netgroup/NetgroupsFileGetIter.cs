namespace GaldaLor.Filer.Cluster.Netgroup {
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Esta API proporciona la información sobre los archivos de grupos de red (netgroups) que se especifican en el
    /// argumento 'query'. Si no se especifica la opción 'query', entonces esta API obtiene una lista de todas las
    /// configuraciones del sistema.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("netgroups-file-get-iter")]
    public partial class NetgroupsFileGetIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Netgroup.NetgroupsFileGetIterResult> {
        private GaldaLor.Filer.Cluster.Netgroup.NetgroupsFileConfigInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.Netgroup.NetgroupsFileConfigInfo QueryField;
        private string TagField;
        
        /// <summary>
        /// Attributes to return for each netgroup file configuration.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.Netgroup.NetgroupsFileConfigInfo DesiredAttributes {
            // This uses the same type as Query and the result items. Here it marks which fields
            // come back, not values to match.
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
            // Largest page size. When more configurations match, NextTag carries the rest.
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// Query to select the netgroup file configurations.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public GaldaLor.Filer.Cluster.Netgroup.NetgroupsFileConfigInfo Query {
            // A null query leaves the element out. The summary says the call then returns every
            // configuration.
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
    /// Result of iterating over the netgroup file configurations.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NetgroupsFileGetIterResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.Netgroup.NetgroupsFileConfigInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        
        /// <summary>
        /// Attributes of netgroup file configurations.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("netgroups-file-config-info")]
        public GaldaLor.Filer.Cluster.Netgroup.NetgroupsFileConfigInfo[] AttributesList {
            // Holds at most MaxRecords entries. It is null when the reply has no attributes-list
            // element, so test for null before iterating.
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Tag for retrieving the next set of netgroup configurations.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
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
            // Counts the entries in this page only, not the total across all iterations.
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
