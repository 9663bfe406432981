namespace GaldaLor.Filer.Cluster.Qos {
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class QosPolicyGroupGetIterResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.Qos.QosPolicyGroupInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        
        /// <summary>
        /// Every reply root is named results, so NaApi&lt;QosPolicyGroupGetIterResult&gt; on the
        /// request selects this class. Null when attributes-list is absent.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("qos-policy-group-info")]
        public GaldaLor.Filer.Cluster.Qos.QosPolicyGroupInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// NumRecords is a long here, unlike the int in StorageDiskGetIterResult.
        /// </summary>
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
