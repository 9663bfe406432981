/*
 * Holds the reply to a GpoRestrictedGroupAppliedInfoGetIter call, read from a results root
 * element: the returned records, a next-tag string and a record count. No code here links NextTag
 * to a request's Tag or checks NumRecords against the array length. The class only carries what
 * was parsed.
 */
namespace GaldaLor.Filer.Vserver.Gpo {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// This element represents the result of <see cref="GpoRestrictedGroupAppliedInfoGetIter"/> method.
    /// </summary>
    [XmlRoot("results")]
    public partial class GpoRestrictedGroupAppliedInfoGetIterResult : GaldaLor.ApiResult {
        /// <summary>
        /// Filled from the attributes-list wrapper, with one entry per
        /// gpo-restricted-group-applied-info child. The array stays null when the wrapper is absent
        /// and is empty when the wrapper has no children.
        /// </summary>
        private GaldaLor.Filer.Vserver.Gpo.GpoRestrictedGroupAppliedInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Element attributes-list
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("gpo-restricted-group-applied-info")]
        public GaldaLor.Filer.Vserver.Gpo.GpoRestrictedGroupAppliedInfo[] AttributesList {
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
