/*
 * Defines the XML shapes for one request and its reply, for use with XmlSerializer.
 * FpolicyServerStatusGetIter is written as a fpolicy-server-status-get-iter element whose query,
 * desired-attributes, max-records and tag children come from its properties.
 * FpolicyServerStatusGetIterResult is read back from a results element. The request's generic base
 * argument names the reply class. That link matters because every result class in these namespaces
 * uses the same root name, results. Neither class holds logic beyond storing values behind plain
 * property wrappers.
 */
namespace GaldaLor.Filer.Cluster.Fpolicy {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("fpolicy-server-status-get-iter")]
    public partial class FpolicyServerStatusGetIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Fpolicy.FpolicyServerStatusGetIterResult> {
        private GaldaLor.Filer.Cluster.Fpolicy.FpolicyServerStatusInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// XmlSerializer's Specified convention applies here: max-records is written only while
        /// this flag is true, and reading the element sets it to true. The MaxRecords setter turns
        /// the flag on, so assigning even null marks the value as present. Only setting this field
        /// back to false drops the element again.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        /// <summary>
        /// Query and DesiredAttributes share the FpolicyServerStatusInfo type. A null reference is
        /// left out of the output, so an unset query sends no query element.
        /// </summary>
        private GaldaLor.Filer.Cluster.Fpolicy.FpolicyServerStatusInfo QueryField;
        /// <summary>
        /// Tag is carried as a plain string; nothing in these classes reads or checks its content.
        /// </summary>
        private string TagField;
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.Fpolicy.FpolicyServerStatusInfo DesiredAttributes {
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
        public GaldaLor.Filer.Cluster.Fpolicy.FpolicyServerStatusInfo Query {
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
    public partial class FpolicyServerStatusGetIterResult : GaldaLor.ApiResult {
        /// <summary>
        /// Stays null when the reply has no attributes-list wrapper, so callers need a null check
        /// before iterating.
        /// </summary>
        private GaldaLor.Filer.Cluster.Fpolicy.FpolicyServerStatusInfo[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// Unlike the request's MaxRecords, this has no Specified flag. It holds whatever
        /// num-records contained, or null when that element is absent.
        /// </summary>
        private global::System.Nullable<long> NumRecordsField;
        
        /// <summary>
        /// The array maps to an attributes-list wrapper with one fpolicy-server-status-info child
        /// per element. For example, a wrapper holding two such children deserializes to a
        /// two-element array.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("fpolicy-server-status-info")]
        public GaldaLor.Filer.Cluster.Fpolicy.FpolicyServerStatusInfo[] AttributesList {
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
