/*
 * Describes one paged request over LDAP client configurations and the page that comes back, both
 * mapped by XmlSerializer. The request can carry a Query template of LdapClient fields to match, a
 * DesiredAttributes template naming what to return, a MaxRecords page size and a Tag. The result
 * returns the matched records in AttributesList, along with a NextTag and a NumRecords count.
 * Paging works by copying each result's NextTag into the Tag of the following request.
 */
namespace GaldaLor.Filer.Cluster.Ldap {
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Iterate over the LDAP client configurations.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("ldap-client-get-iter")]
    public partial class LdapClientGetIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Ldap.LdapClientGetIterResult> {
        private GaldaLor.Filer.Cluster.Ldap.LdapClient DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// MaxRecords writes its max-records element only when this flag is true; the setter turns
        /// it on, so leaving MaxRecords untouched sends no page size at all.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        /// <summary>
        /// Query and DesiredAttributes share the LdapClient type but are separate references; a
        /// null Query sends no query element.
        /// </summary>
        private GaldaLor.Filer.Cluster.Ldap.LdapClient QueryField;
        private string TagField;
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.Ldap.LdapClient DesiredAttributes {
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
        public GaldaLor.Filer.Cluster.Ldap.LdapClient Query {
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
    
    /// <summary>
    /// Result of iterating over the LDAP client configurations.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class LdapClientGetIterResult : GaldaLor.ApiResult {
        /// <summary>
        /// Read from an attributes-list wrapper with one ldap-client element per record. If the
        /// wrapper is absent the array stays null rather than empty, so check for null before
        /// iterating.
        /// </summary>
        private GaldaLor.Filer.Cluster.Ldap.LdapClient[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// Unlike the request's MaxRecords, NumRecords has no Specified companion; only its
        /// nullable value shows what was read.
        /// </summary>
        private global::System.Nullable<long> NumRecordsField;
        
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("ldap-client")]
        public GaldaLor.Filer.Cluster.Ldap.LdapClient[] AttributesList {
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
