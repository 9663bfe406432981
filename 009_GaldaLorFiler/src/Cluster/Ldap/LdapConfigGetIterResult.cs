/*
 * Maps the results element returned for ldap-config-get-iter onto an array of LdapConfig records
 * plus the tag and count used for paging. A caller reads AttributesList, then passes NextTag as
 * the Tag of a new LdapConfigGetIter to get the following page.
 */
namespace GaldaLor.Filer.Cluster.Ldap
{
    using global::GaldaLor.Filer.Cluster.Ldap;
    
    
    /// <summary>
    /// LDAP config-get information
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class LdapConfigGetIterResult : ApiResult
    {
        private LdapConfig[] AttributesListField;
        /// <summary>
        /// Opaque to this class and copied unchanged into LdapConfigGetIter.Tag; null means no
        /// next-tag element was read.
        /// </summary>
        private string NextTagField;
        /// <summary>
        /// Unlike the nullable fields that carry Specified flags, this one has none; null means
        /// num-records was absent.
        /// </summary>
        private long? NumRecordsField;
        /// <summary>
        /// Attributes from the retrieved LDAP record.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("ldap-config")]
        public LdapConfig[] AttributesList
        {
            get
            {
                return this.AttributesListField;
            }
            set
            {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Tag for the next set of results
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag
        {
            get
            {
                return this.NextTagField;
            }
            set
            {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// Number of records returned.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("num-records")]
        public long? NumRecords
        {
            get
            {
                return this.NumRecordsField;
            }
            set
            {
                this.NumRecordsField = value;
            }
        }
    }
}
