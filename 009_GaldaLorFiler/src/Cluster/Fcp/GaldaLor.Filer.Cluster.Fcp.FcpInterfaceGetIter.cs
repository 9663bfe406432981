/*
 * Describes the fcp-interface-get-iter request as an object that XmlSerializer turns into XML, and
 * passes FcpInterfaceGetIterResult to NaApi as its reply type. Query and DesiredAttributes both
 * hold FcpInterfaceInfo objects, written under separate element names. MaxRecords and Tag are
 * scalar options, and every member is plain get/set storage with no validation.
 */
namespace GaldaLor.Filer.Cluster.Fcp {
    using System = global::System;
    using global::System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("fcp-interface-get-iter")]
    public partial class FcpInterfaceGetIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Fcp.FcpInterfaceGetIterResult> {
        private GaldaLor.Filer.Cluster.Fcp.FcpInterfaceInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// XmlSerializer writes max-records only while this is true. The MaxRecords setter raises
        /// it, so assigning even null marks the element for output. Only resetting this flag to
        /// false by hand drops the element again.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.Fcp.FcpInterfaceInfo QueryField;
        private string TagField;
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.Fcp.FcpInterfaceInfo DesiredAttributes {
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
        public GaldaLor.Filer.Cluster.Fcp.FcpInterfaceInfo Query {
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
