/*
 * Holds the reply to a NameserviceNsswitchGetIter call under a results root: an array of
 * NamserviceNsswitchConfigInfo records, a next-tag string and a num-records count. These are
 * stored as parsed. The class checks nothing and has no paging logic of its own.
 */
namespace GaldaLor.Filer.Vserver.Nameservice {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// This element represents the result of <see cref="NameserviceNsswitchGetIter"/> method.
    /// </summary>
    [XmlRoot("results")]
    public partial class NameserviceNsswitchGetIterResult : GaldaLor.ApiResult {
        /// <summary>
        /// Each namservice-nsswitch-config-info child of attributes-list becomes one entry. A
        /// missing wrapper leaves the array null, and an empty wrapper yields an empty array.
        /// </summary>
        private GaldaLor.Filer.Vserver.Nameservice.NamserviceNsswitchConfigInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Element attributes-list
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("namservice-nsswitch-config-info")]
        public GaldaLor.Filer.Vserver.Nameservice.NamserviceNsswitchConfigInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Element next-tag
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
        /// Element num-records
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
