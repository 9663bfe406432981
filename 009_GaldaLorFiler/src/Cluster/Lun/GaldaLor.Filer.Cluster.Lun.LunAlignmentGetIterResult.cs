/*
 * Holds the lun-alignment-get-iter reply: LunAlignInfo records, the next-tag string and a
 * num-records count. Each is a separate element under the shared results root, and no value is
 * derived from another.
 */
namespace GaldaLor.Filer.Cluster.Lun {
    using System = global::System;
    using global::System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class LunAlignmentGetIterResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.Lun.LunAlignInfo[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// num-records arrives as long?; null means the element was absent.
        /// </summary>
        private global::System.Nullable<long> NumRecordsField;
        /// <summary>
        /// Each record is one lun-align-info element inside attributes-list. A reply with the
        /// wrapper but no items gives an empty array, and one without the wrapper leaves null.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("lun-align-info")]
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        public GaldaLor.Filer.Cluster.Lun.LunAlignInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public System.Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
