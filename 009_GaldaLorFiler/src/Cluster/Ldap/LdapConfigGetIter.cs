namespace GaldaLor.Filer.Cluster.Ldap
{
    using global::GaldaLor.Filer.Cluster.Ldap;
    
    /// <summary>
    /// Gets the ldap configuration information from the system. While
    /// it is possible to query for all ldap configuration information, users
    /// may use a filter to narrow down the information returned about those
    /// particular LDAP configuration information that interests  them. Please
    /// refer to ldap-config-info structure for the different search criteria that can
    /// be provided together to fetch the desired LDAP configuration information.
    /// <p>For example, if a user wants to fetch the complete ldap configuration
    /// information of the cluster, then the query element can be left out of the input.
    /// However, if the user only wants the ldap auth-config information, they
    /// can specify the ldap-auth-config as part of the query field in the input.</p>
    /// <p>The configurable information in this command will be deprecated in
    /// Data ONTAP 8.2.4 and 8.3.2, and instead the user should retrieve the information using command
    /// "ldap client show/clients show".</p>
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("ldap-config-get-iter")]
    public partial class LdapConfigGetIter : NaApi<LdapConfigGetIterResult>
    {
        private LdapConfig DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private LdapConfig QueryField;
        private string TagField;
        /// <summary>
        /// The LDAP attributes the caller wants to retrieve from the server.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public LdapConfig DesiredAttributes
        {
            get
            {
                // DesiredAttributes selects which LdapConfig fields come back, while Query filters
                // which records match. Both use the same type but are read independently.
                return this.DesiredAttributesField;
            }
            set
            {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// The maximum number of records to return in this call. Default: 20
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("max-records")]
        public long? MaxRecords
        {
            get
            {
                return this.MaxRecordsField;
            }
            set
            {
                this.MaxRecordsField = value;
                // Any assignment marks max-records for output. If left unassigned, the element is
                // omitted. With the stated default of 20, 45 records take three calls returning
                // 20, 20 and 5.
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// The query criteria that wants to be listed from the server.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("query")]
        public LdapConfig Query
        {
            get
            {
                return this.QueryField;
            }
            set
            {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// Tag from a previous ldap-config-get-iter call.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag
        {
            get
            {
                // Pass the previous result's NextTag to continue. Null sends no tag.
                return this.TagField;
            }
            set
            {
                this.TagField = value;
            }
        }
    }
}
