/*
 * Paged query request for IscsiIsnsInfo records, typed to IscsiIsnsGetIterResult, with query and
 * desired-attributes templates, a record limit and a tag.
 */
namespace GaldaLor.Filer.Vserver.Iscsi {
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("iscsi-isns-get-iter")]
    public partial class IscsiIsnsGetIter : NaApi<IscsiIsnsGetIterResult> {
        /// <summary>
        /// Raised only in the MaxRecords setter: max-records is omitted until a limit has been
        /// assigned, and stays in the output afterwards.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        private IscsiIsnsInfo desiredAttributesField;
        
        private Nullable<long> maxRecordsField;
        
        /// <summary>
        /// Query and DesiredAttributes share IscsiIsnsInfo, which is also the entry type of the
        /// result array; a null template leaves its element out.
        /// </summary>
        private IscsiIsnsInfo queryField;
        
        private string tagField;
        
        public IscsiIsnsGetIter() {
        }
        
        [XmlElement("desired-attributes")]
        public IscsiIsnsInfo DesiredAttributes {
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
        public IscsiIsnsInfo Query {
            get {
                return this.queryField;
            }
            set {
                this.queryField = value;
            }
        }
        
        /// <summary>
        /// Tag text goes out unchanged.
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
