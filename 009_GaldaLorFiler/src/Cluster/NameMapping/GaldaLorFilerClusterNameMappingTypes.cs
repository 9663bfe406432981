/*
 * Maps a Unix user listing exchange onto XML for XmlSerializer. NameMappingUnixUserGetIter sends
 * UnixUserInfo records as query and desired-attributes, plus optional max-records and tag
 * elements. Its generic base argument selects NameMappingUnixUserGetIterResult, which reads the
 * user array, next-tag and num-records from a results root shared with the other result classes.
 */
namespace GaldaLor.Filer.Cluster.NameMapping {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("name-mapping-unix-user-get-iter")]
    public partial class NameMappingUnixUserGetIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.NameMapping.NameMappingUnixUserGetIterResult> {
        private GaldaLor.Filer.Cluster.NameMapping.UnixUserInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// Raised by the MaxRecords setter or when max-records is read. It stays true until cleared
        /// directly.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        /// <summary>
        /// A null filter is omitted, so the request then carries no query element.
        /// </summary>
        private GaldaLor.Filer.Cluster.NameMapping.UnixUserInfo QueryField;
        /// <summary>
        /// Written as the tag element when non-null, with no format check here.
        /// </summary>
        private string TagField;
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.NameMapping.UnixUserInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public GaldaLor.Filer.Cluster.NameMapping.UnixUserInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NameMappingUnixUserGetIterResult : GaldaLor.ApiResult {
        /// <summary>
        /// Null if the reply has no attributes-list wrapper; an empty wrapper yields an empty
        /// array.
        /// </summary>
        private GaldaLor.Filer.Cluster.NameMapping.UnixUserInfo[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// A nullable long without a Specified flag, so a missing count reads as null.
        /// </summary>
        private global::System.Nullable<long> NumRecordsField;
        
        /// <summary>
        /// For example, two unix-user-info children under attributes-list produce a two-element
        /// UnixUserInfo array, in document order.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("unix-user-info")]
        public GaldaLor.Filer.Cluster.NameMapping.UnixUserInfo[] AttributesList {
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
