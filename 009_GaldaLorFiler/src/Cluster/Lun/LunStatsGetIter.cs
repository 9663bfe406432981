namespace GaldaLor.Filer.Cluster.Lun {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Gets statistics for qualifying LUNs in given vserver.
    /// </summary>
    [XmlRoot("lun-stats-get-iter")]
    public partial class LunStatsGetIter : NaApi<LunStatsGetIterResult> {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        /// <summary>
        /// Query picks which LUNs in the vserver are reported. DesiredAttributes limits the fields
        /// filled in each LunStatsInfo, which keeps large pages small.
        /// </summary>
        private LunStatsInfo DesiredAttributesField;
        
        /// <summary>
        /// With the default of 20, 65 LUNs need four calls returning 20, 20, 20 and 5 records. Each
        /// call passes the previous NextTag as Tag.
        /// </summary>
        private long? MaxRecordsField;
        
        private LunStatsInfo QueryField;
        
        private string TagField;
        
        /// <summary>
        /// The fields to return. This is a way to override the default query fields.
        /// </summary>
        [XmlElement("desired-attributes")]
        public LunStatsInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// The maximum number of records to return in this call. Default: 20
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Raises the flag so max-records goes out. A null value still counts as set.
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// A query that specifies which object to iterate over.
        /// </summary>
        [XmlElement("query")]
        public LunStatsInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// Tag from a previous call indicates where to start retrieving records.
        /// </summary>
        [XmlElement("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    /// <summary>
    /// Results returned by LunStatsGetIter API
    /// </summary>
    [XmlRoot("results")]
    public class LunStatsGetIterResult : ApiResult {
        
        /// <summary>
        /// This is null, not empty, when the response has no attributes-list element.
        /// </summary>
        private LunStatsInfo[] AttributesListField;
        
        private string NextTagField;
        
        /// <summary>
        /// Counts this call's records only. No total across pages is given.
        /// </summary>
        private long? NumRecordsField;
        
        /// <summary>
        /// List of lun-stats-info structures. Each lun-stats-info structure provides lun statistics details present on the vserver.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("lun-stats-info")]
        public LunStatsInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Tag to be used on subsequent iterator-get-next call to retrieve
        /// remaining records. If not present, this indicates all records have been
        /// retrieved.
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
        /// Number of records retrieved in this call.
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
