/*
 * Paged query request for FpolicyScopeConfig records, typed to FpolicyPolicyScopeGetIterResult. It
 * carries a query template and a desired-attributes template of that type, a max-records limit and
 * a tag.
 */
namespace GaldaLor.Filer.Vserver.Fpolicy {
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("fpolicy-policy-scope-get-iter")]
    public partial class FpolicyPolicyScopeGetIter : NaApi<FpolicyPolicyScopeGetIterResult> {
        /// <summary>
        /// Raised only by the MaxRecords setter and never reset; a request whose limit is never
        /// assigned omits max-records entirely.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        private FpolicyScopeConfig desiredAttributesField;
        
        private Nullable<long> maxRecordsField;
        
        private FpolicyScopeConfig queryField;
        
        private string tagField;
        
        public FpolicyPolicyScopeGetIter() {
        }
        
        [XmlElement("desired-attributes")]
        public FpolicyScopeConfig DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// MaxRecords is a 64-bit nullable with no range check here, so zero or negative values go
        /// out as given.
        /// </summary>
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
        public FpolicyScopeConfig Query {
            get {
                return this.queryField;
            }
            set {
                this.queryField = value;
            }
        }
        
        /// <summary>
        /// Tag and the two templates have no flags; each is written exactly when it is non-null.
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
