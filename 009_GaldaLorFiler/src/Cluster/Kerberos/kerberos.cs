/*
 * Defines the request and result shapes for iterating Kerberos realm records. The request holds
 * two KerberosRealm values, one under desired-attributes and one under query, plus an optional
 * record cap and a tag string. The result returns an array of KerberosRealm records, a next-tag
 * string and a record count. Only MaxRecords carries a Specified flag, so it is written only after
 * its setter runs.
 */
using System.Xml.Serialization;
using GaldaLor;
using System.Xml;
namespace GaldaLor.Filer.Cluster.Kerberos {
    //===========================================================================
    // Custom APIs defined for this wsdl
    /// <summary>
    /// &lt;kerberos-realm-get-iter&gt;
    /// </summary>
    [XmlRootAttribute("kerberos-realm-get-iter")]
    public partial class KerberosRealmGetIter :
        NaApi<KerberosRealmGetIterResult> {
        /// <summary>
        /// DesiredAttributes and Query share the KerberosRealm type but serialize under different
        /// element names. Either one is omitted when null.
        /// </summary>
        private KerberosRealm DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private KerberosRealm QueryField;
        private string TagField;
  
        /// <summary>
        /// &lt;desired-attributes&gt;
        /// </summary>
        [XmlElement("desired-attributes")]
        public KerberosRealm DesiredAttributes {
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }
  
        /// <summary>
        /// &lt;max-records&gt;
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords {
            get { return this.MaxRecordsField; }
            // Calling this setter is what makes max-records appear in the request. Assigning null
            // still raises the flag.
            set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;query&gt;
        /// </summary>
        [XmlElement("query")]
        public KerberosRealm Query {
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }
  
        /// <summary>
        /// &lt;tag&gt;
        /// </summary>
        [XmlElement("tag")]
        public string Tag {
            get { return this.TagField; }
            set { this.TagField = value; }
        }
    }
  
    /// <summary>
    /// Result for &lt;kerberos-realm-get-iter&gt;
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class KerberosRealmGetIterResult :
        ApiResult {
        /// <summary>
        /// Serialized as an &lt;attributes-list&gt; wrapper with one &lt;kerberos-realm&gt; child
        /// per entry. A reply without the wrapper never assigns the property, so the array stays
        /// null and callers must check for null before iterating.
        /// </summary>
        private KerberosRealm[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// Unlike the request's MaxRecords, this nullable count has no Specified flag, so its
        /// setter records nothing beyond the value itself.
        /// </summary>
        private long? NumRecordsField;
  
        /// <summary>
        /// &lt;attributes-list&gt;
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("kerberos-realm")]
        public KerberosRealm[] AttributesList {
            get { return this.AttributesListField; }
            set { this.AttributesListField = value; }
        }
  
        /// <summary>
        /// &lt;next-tag&gt;
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag {
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
        }
  
        /// <summary>
        /// &lt;num-records&gt;
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords {
            get { return this.NumRecordsField; }
            set { this.NumRecordsField = value; }
        }
    }
}
