/*
 * Defines a paged request for symlink records and its reply. CifsSymlinkGetIter carries query and
 * desired-attributes templates of type CifsSymlink, a flagged max-records and a tag.
 * CifsSymlinkGetIterResult reads records from attributes-list as cifs-symlink children, plus
 * next-tag and num-records.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Cifs
{
	[XmlRoot("cifs-symlink-get-iter")]
    public partial class CifsSymlinkGetIter: NaApi<CifsSymlinkGetIterResult> {
        private CifsSymlink DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// This flag stays false until MaxRecords is set, so an untouched request sends no
        /// max-records element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private CifsSymlink QueryField;
        private string TagField;
        [XmlElement("desired-attributes")]
        public CifsSymlink DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [XmlElement("max-records")]
        public long? MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        [XmlElement("query")]
        public CifsSymlink Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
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

	[XmlRoot("results")]
    public partial class CifsSymlinkGetIterResult : ApiResult {
        private CifsSymlink[] AttributesListField;
        /// <summary>
        /// NextTag comes back as an opaque string; this code neither parses it nor links it to the
        /// request's Tag property.
        /// </summary>
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Three cifs-symlink children inside attributes-list read as a three-element array. An
        /// attributes-list with no children gives an empty array, and no attributes-list at all
        /// leaves the array null.
        /// </summary>
        [XmlArrayItem("cifs-symlink")]
        [XmlArray("attributes-list")]
        public CifsSymlink[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        [XmlElement("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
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
