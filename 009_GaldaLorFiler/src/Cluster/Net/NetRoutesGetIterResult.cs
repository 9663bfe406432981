namespace GaldaLor.Filer.Cluster.Net {
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NetRoutesGetIterResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.Net.NetVsRoutesInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        
        /// <summary>
        /// Items arrive as net-vs-routes-info children. The list is null when the attributes-list
        /// wrapper is absent.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("net-vs-routes-info")]
        public GaldaLor.Filer.Cluster.Net.NetVsRoutesInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Null when next-tag is absent from the reply, and NumRecords is null the same way.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("num-records")]
        public global::System.Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
