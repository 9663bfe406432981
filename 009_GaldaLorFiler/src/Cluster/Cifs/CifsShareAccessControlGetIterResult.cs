namespace GaldaLor.Filer.Cluster.Cifs {
    using global::System.Xml.Serialization;
    
    
    [XmlRoot("results")]
    public partial class CifsShareAccessControlGetIterResult : ApiResult {
        private CifsShareAccessControl[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        [XmlArrayItem("cifs-share-access-control")]
        [XmlArray("attributes-list")]
        public CifsShareAccessControl[] AttributesList {
            // Check for null before iterating. The serializer does not assign this array when the
            // reply has no attributes-list element.
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// The next tag value to be used in the subsequent call. If all entries
        /// have been retrieved, no tag is returned. This element will not be present if
        /// there are no access-control entries to be returned.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// The number of records returned in this call.
        /// </summary>
        [XmlElement("num-records")]
        public global::System.Nullable<long> NumRecords {
            // This counts only this call's entries, not the running total. At max-records 20, 45
            // entries report 20, 20, then 5.
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
