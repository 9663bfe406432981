/*
 * Paged query request for FcpInterfaceInfo records, typed to FcpInterfaceGetIterResult; the query,
 * desired attributes, limit and tag each map to their own element.
 */
namespace GaldaLor.Filer.Vserver.Fcp {
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("fcp-interface-get-iter")]
    public partial class FcpInterfaceGetIter : NaApi<FcpInterfaceGetIterResult> {
        /// <summary>
        /// Only the MaxRecords setter raises this flag, so max-records appears in the XML once a
        /// limit has been assigned and never before.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        /// <summary>
        /// A null template is omitted, so the request then carries no desired-attributes element.
        /// </summary>
        private FcpInterfaceInfo desiredAttributesField;
        
        private Nullable<long> maxRecordsField;
        
        private FcpInterfaceInfo queryField;
        
        private string tagField;
        
        public FcpInterfaceGetIter() {
        }
        
        [XmlElement("desired-attributes")]
        public FcpInterfaceInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [XmlElement("max-records")]
        public Nullable<long> MaxRecords {
            get {
                return this.maxRecordsField;
            }
            set {
                this.maxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        [XmlElement("query")]
        public FcpInterfaceInfo Query {
            get {
                return this.queryField;
            }
            set {
                this.queryField = value;
            }
        }
        
        /// <summary>
        /// Tag is stored as given; a null tag is omitted from the request.
        /// </summary>
        [XmlElement("tag")]
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }
}
