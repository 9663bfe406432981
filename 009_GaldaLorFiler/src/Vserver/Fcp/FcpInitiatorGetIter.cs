/*
 * Paged query request for FcpAdapterInitiatorsInfo records, typed to FcpInitiatorGetIterResult. It
 * has the same four members as the other get-iter requests in this namespace family: a query
 * template, desired attributes, a record limit and a tag.
 */
namespace GaldaLor.Filer.Vserver.Fcp {
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("fcp-initiator-get-iter")]
    public partial class FcpInitiatorGetIter : NaApi<FcpInitiatorGetIterResult> {
        /// <summary>
        /// Raised by the MaxRecords setter and never cleared; until then, max-records is left out
        /// of the request.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        /// <summary>
        /// Query and DesiredAttributes share the FcpAdapterInitiatorsInfo type, which is also the
        /// entry type of the result list; a null template leaves its element out.
        /// </summary>
        private FcpAdapterInitiatorsInfo desiredAttributesField;
        
        private Nullable<long> maxRecordsField;
        
        private FcpAdapterInitiatorsInfo queryField;
        
        private string tagField;
        
        public FcpInitiatorGetIter() {
        }
        
        [XmlElement("desired-attributes")]
        public FcpAdapterInitiatorsInfo DesiredAttributes {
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
        public FcpAdapterInitiatorsInfo Query {
            get {
                return this.queryField;
            }
            set {
                this.queryField = value;
            }
        }
        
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
