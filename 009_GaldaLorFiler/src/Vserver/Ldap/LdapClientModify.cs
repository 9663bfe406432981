namespace GaldaLor.Filer.Vserver.Ldap
{
    using global::System.Xml.Serialization;


    /// <summary>
    /// <para>Modify a Vserver's LDAP client configuration information. Applies
    /// only to administrative Vservers.</para>
    /// </summary>
    [XmlRoot("ldap-client-modify")]
    public partial class LdapClientModify : NaApi<LdapClientModifyResult>
    {
        private bool? AllowSslField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllowSslSpecified;
        private bool? BindAsCifsServerField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BindAsCifsServerSpecified;
        private bool? IsNetgroupByhostEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNetgroupByhostEnabledSpecified;
        private int? QueryTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool QueryTimeoutSpecified;
        private int? TcpPortField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TcpPortSpecified;
        private bool? UseStartTlsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseStartTlsSpecified;
        /// <summary>
        /// <para>[attribute be Optional (Not required)]
        /// Short active directory domain name of LDAP servers being contacted.</para>
        /// </summary>
        [XmlElement("ad-domain")]
        public string AdDomain { get; set; }

        /// <summary>
        /// <para>[attribute be Optional (Not required)] Indicates whether SSL
        /// communication with LDAP servers should be allowed</para>
        /// </summary>
        [XmlElement("allow-ssl")]
        public bool? AllowSsl
        {
            // Every nullable value-type member in this request pairs a backing field with a
            // Specified flag raised by its setter. Only members assigned through these setters are
            // marked. Reference members such as BindPassword and the DN strings have no flag and
            // are omitted when null.
            get { return AllowSslField; }
            set
            {
                AllowSslField = value;
                AllowSslSpecified = true;
            }
        }

        /// <summary>
        /// <para>[attribute be Optional (Not required)] Search base for LDAP queries.</para>
        /// </summary>
        [XmlElement("base-dn")]
        public string BaseDn { get; set; }

        /// <summary>
        /// <para>[attribute be Optional (Not required)]
        /// Scope used for LDAP searches.
        /// Possible values: subtree - Searches contents of all nested directories. 
        /// onelevel - Searches contents
        /// of top-level directory only. base - Searches for and returns information on the
        /// base DN only.</para>
        /// </summary>
        [XmlElement("base-scope")]
        public string BaseScope { get; set; }

        /// <summary>
        /// <para>[attribute be Optional (Not required)]
        /// Indicates if binding should be performed using the
        /// credentials of the CIFS server.</para>
        /// </summary>
        [XmlElement("bind-as-cifs-server")]
        public bool? BindAsCifsServer
        {
            // Assigning false still raises the flag, so false is written as a setting in its own
            // right, not treated as unset.
            get { return BindAsCifsServerField; }
            set
            {
                BindAsCifsServerField = value;
                BindAsCifsServerSpecified = true;
            }
        }

        /// <summary>
        /// <para>[attribute be Optional (Not required)] Distinguished name of bind user specified
        /// in LDAP configuration.</para>
        /// </summary>
        [XmlElement("bind-dn")]
        public string BindDn { get; set; }

        /// <summary>
        /// <para>[attribute be Optional (Not required)]
        /// Password for this client to authenticate with.</para>
        /// </summary>
        [XmlElement("bind-password")]
        public string BindPassword { get; set; }

        /// <summary>
        /// <para>[attribute be Optional (Not required)]
        /// Search base for LDAP queries for group information.
        /// If not specified, defaults to the name service base DN.</para>
        /// </summary>
        [XmlElement("group-dn")]
        public string GroupDn { get; set; }

        /// <summary>
        /// <para>[attribute be Optional (Not required)] Scope used for LDAP
        /// searches for group information.</para>
        /// </summary>
        [XmlElement("group-scope")]
        public string GroupScope { get; set; }

        /// <summary>
        /// <para>[attribute be Optional (Not required)]
        /// is netgroup by host enabled?</para>
        /// </summary>
        [XmlElement("is-netgroup-byhost-enabled")]
        public bool? IsNetgroupByhostEnabled
        {
            // Setting this flag does not set NetgroupByhostDn or NetgroupByhostScope. Those are
            // independent string members, each omitted when null.
            get { return IsNetgroupByhostEnabledField; }
            set
            {
                IsNetgroupByhostEnabledField = value;
                IsNetgroupByhostEnabledSpecified = true;
            }
        }

        /// <summary>
        /// <para>[Required member of 'Input']
        /// Name of the LDAP client configuration.</para>
        /// </summary>
        [XmlElement("ldap-client-config")]
        public string LdapClientConfig { get; set; }

        /// <summary>
        /// <para>[attribute be Optional (Not required)]
        /// Minimum bind authentication level.
        /// Possible values: anonymous - An unauthenticated
        /// bind for LDAP client will be performed if the first bind with
        /// credentials fails. simple - A simple bind with credentials will
        /// be performed. sasl - A Simple Authentication and Security Layer
        /// (SASL) bind with credentials will be performed.</para>
        /// </summary>
        [XmlElement("min-bind-level")]
        public string MinBindLevel { get; set; }

        /// <summary>
        /// <para>[attribute be Optional (Not required)] Search base DN for
        /// netgroup by host queries.</para>
        /// </summary>
        [XmlElement("netgroup-byhost-dn")]
        public string NetgroupByhostDn { get; set; }

        /// <summary>
        /// <para>[attribute be Optional (Not required)] Scope for netgroup by
        /// host queries.</para>
        /// </summary>
        [XmlElement("netgroup-byhost-scope")]
        public string NetgroupByhostScope { get; set; }

        /// <summary>
        /// <para>[attribute be Optional (Not required)] Search base for
        /// LDAP queries for netgroup information.</para>
        /// </summary>
        [XmlElement("netgroup-dn")]
        public string NetgroupDn { get; set; }

        /// <summary>
        /// <para>[attribute be Optional (Not required)] Scope setting used for LDAP
        /// searches for netgroup information.</para>
        /// </summary>
        [XmlElement("netgroup-scope")]
        public string NetgroupScope { get; set; }

        /// <summary>
        /// <para>[attribute be Optional (Not required)]
        /// List of preferred Active Directory servers by IP address,
        /// in order of priority.</para>
        /// </summary>
        [XmlArrayAttribute("preferred-ad-servers")]
        [XmlArrayItemAttribute("ip-address")]
        public string[] PreferredAdServers { get; set; }

        /// <summary>
        /// <para>[attribute be Optional (Not required)]
        /// Timeout before a LDAP server is believed to be unresponsive.</para>
        /// </summary>
        [XmlElement("query-timeout")]
        public int? QueryTimeout
        {
            // No unit is stated for this timeout. The value is passed through as given, with no
            // range check.
            get { return QueryTimeoutField; }
            set
            {
                QueryTimeoutField = value;
                QueryTimeoutSpecified = true;
            }
        }

        /// <summary>
        /// <para>[attribute be Optional (Not required)] A meta schema
        /// to be used for the schema. A meta schema is comprised of
        /// a set of attribute descriptions (presence, equality, approximate
        /// and/or order matching rules as well as the attribute syntax)
        /// that the client will use to send properly formed queries to the
        /// LDAP servers. If used, the credentials for this Vserver should allow
        /// access to their own rootDSE in the directory.</para>
        /// </summary>
        [XmlElement("schema")]
        public string Schema { get; set; }

        /// <summary>
        /// <para>[attribute be Optional (Not required)]
        /// List of LDAP servers (identified by their IP addresses),
        /// most preferred first, to be contacted during LDAP queries.</para>
        /// </summary>
        [XmlArrayAttribute("servers")]
        [XmlArrayItemAttribute("ip-address")]
        public string[] Servers { get; set; }

        /// <summary>
        /// <para>[attribute be Optional (Not required)] LDAP servers' TCP port
        /// number.</para>
        /// </summary>
        [XmlElement("tcp-port")]
        public int? TcpPort
        {
            // The port is an int? passed through unchanged. Nothing here checks that it lies in
            // the 1 to 65535 TCP range.
            get { return TcpPortField; }
            set
            {
                TcpPortField = value;
                TcpPortSpecified = true;
            }
        }

        /// <summary>
        /// <para>[attribute be Optional (Not required)]
        /// Indicates that communication with the LDAP servers should use
        /// Transport Layer Security (TLS).</para>
        /// </summary>
        [XmlElement("use-start-tls")]
        public bool? UseStartTls
        {
            // AllowSsl and UseStartTls are separate flagged members. Assigning one neither sets
            // nor clears the other.
            get { return UseStartTlsField; }
            set
            {
                UseStartTlsField = value;
                // The array members Servers and PreferredAdServers are written in array order,
                // which is the priority order the server reads. A null array is omitted, while an
                // empty array writes an empty element.
                UseStartTlsSpecified = true;
            }
        }

        /// <summary>
        /// <para>[attribute be Optional (Not required)]
        /// Search base for LDAP queries for user information.</para>
        /// </summary>
        [XmlElement("user-dn")]
        public string UserDn { get; set; }

        /// <summary>
        /// <para>[attribute be Optional (Not required)]
        /// Scope setting used for LDAP searches for user information.</para>
        /// </summary>
        [XmlElement("user-scope")]
        public string UserScope { get; set; }
    }
}
