/*
 * Describes the lun-alignment-get-iter request for XmlSerializer, and names
 * LunAlignmentGetIterResult as its reply type through NaApi. The query and the desired-attributes
 * template are both LunAlignInfo objects. MaxRecords and Tag are scalar options stored without
 * checks.
 */
namespace GaldaLor.Filer.Cluster.Lun {
    using System = global::System;
    using global::System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("lun-alignment-get-iter")]
    public partial class LunAlignmentGetIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Lun.LunAlignmentGetIterResult> {
        private GaldaLor.Filer.Cluster.Lun.LunAlignInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// The MaxRecords setter raises this, including for null. While it is false, the serializer
        /// omits max-records whatever the field holds.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        /// <summary>
        /// Query is written under the query element and DesiredAttributes under desired-attributes.
        /// A null in either leaves that element out of the request.
        /// </summary>
        private GaldaLor.Filer.Cluster.Lun.LunAlignInfo QueryField;
        private string TagField;
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.Lun.LunAlignInfo DesiredAttributes {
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
        public GaldaLor.Filer.Cluster.Lun.LunAlignInfo Query {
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
}
