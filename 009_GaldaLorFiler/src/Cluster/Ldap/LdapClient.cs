namespace GaldaLor.Filer.Cluster.Ldap
{
    using global::GaldaLor.Filer.Cluster.Ldap;
    
    /// <summary>
    /// Represents LDAP client configuration for an SVM.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("ldap-client")]
    public partial class LdapClient : NaSerializable
    {
        private string AdDomainField;
        private bool? AllowSslField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllowSslSpecified;
        private string BaseDnField;
        private string BaseScopeField;
        private bool? BindAsCifsServerField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BindAsCifsServerSpecified;
        private string BindDnField;
        private string BindPasswordField;
        private string GroupDnField;
        private string GroupScopeField;
        private bool? IsNetgroupByhostEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNetgroupByhostEnabledSpecified;
        private bool? IsOwnerField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsOwnerSpecified;
        private string LdapClientConfigField;
        private string MinBindLevelField;
        private string NetgroupByhostDnField;
        private string NetgroupByhostScopeField;
        private string NetgroupDnField;
        private string NetgroupScopeField;
        private string[] PreferredAdServersField;
        private int? QueryTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool QueryTimeoutSpecified;
        private string SchemaField;
        private string[] ServersField;
        private int? TcpPortField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TcpPortSpecified;
        private bool? UseStartTlsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseStartTlsSpecified;
        private string UserDnField;
        private string UserScopeField;
        private string VserverField;
        /// <summary>
        /// Specifies the Active Directory domain name.
        /// This optional field specifies the Active Directory domain
        /// name used by the LDAP client to discover LDAP servers and
        /// domain active directory servers for binding and to obtain
        /// information about users, groups, and netgroups. If specified
        /// value of this field also gets stored as part of "ldap-config".
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("ad-domain")]
        public string AdDomain
        {
            get
            {
                // This class holds one LDAP client configuration within an SVM. Null string
                // members are left out of the XML, and nullable members are written only once
                // assigned, so only the fields that were set are sent. AdDomain is plain text and
                // is not checked here.
                return this.AdDomainField;
            }
            set
            {
                this.AdDomainField = value;
            }
        }
        
        /// <summary>
        /// Specifies whether or not SSL secure protocol should be used for LDAP communication.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("allow-ssl")]
        public bool? AllowSsl
        {
            get
            {
                return this.AllowSslField;
            }
            set
            {
                this.AllowSslField = value;
                // AllowSsl and UseStartTls are separate flags. Each setter marks only its own
                // Specified flag, so sending one leaves the other out of the request.
                this.AllowSslSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies the starting point in the LDAP directory from which user
        /// lookup should occur. Default value depends on LDAP schema of an
        /// LDAP client configruation.  The base object may be specified as a standard
        /// LDAP distinguished name using the format as shown in the following example:
        /// For example, ou=users,dc=windows,dc=com is a distinguished name and
        /// dc=windows,dc=com is the domain name.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("base-dn")]
        public string BaseDn
        {
            get
            {
                // A distinguished name is a comma-separated list of attribute=value pairs, most
                // specific first, as in the example above. BaseDn, UserDn, GroupDn and the
                // netgroup DNs are plain strings and are not parsed here.
                return this.BaseDnField;
            }
            set
            {
                this.BaseDnField = value;
            }
        }
        
        /// <summary>
        /// Specifies the scope within which user lookup should be performed:
        /// <ul>
        /// <li>base_object_entry - Restrict the scope of user search to the base object. This effectively means that user lookup is not performed for LDAP clients of this config.</li>
        /// <li>single_level_below_base_object_entries - Restrict the search to the immediate child entries of the base object.</li>
        /// <li>all_entries_within_sub_tree - Allow users search across all entries within the sub-tree, including the base entry and all child entries of, any depth, subordinate to the base.</li>
        /// </ul>The default scope, when not specified in the command, is 'all_entries_within_sub_tree'.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("base-scope")]
        public string BaseScope
        {
            get
            {
                // Each scope member takes one of the three literal values listed, spelled exactly
                // with underscores. A null leaves the element out, and the stated sub-tree default
                // then applies.
                return this.BaseScopeField;
            }
            set
            {
                this.BaseScopeField = value;
            }
        }
        
        /// <summary>
        /// Specifies whether to bind with the CIFS server account associated with
        /// the vserver. If set to "true", subsequent operations of the API such as
        /// search, modify, and delete are performed with the CIFS server account.
        /// <b>Note:</b> AD and ldap-ad-" schema should not be used if this is set to "true".
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("bind-as-cifs-server")]
        public bool? BindAsCifsServer
        {
            get
            {
                return this.BindAsCifsServerField;
            }
            set
            {
                this.BindAsCifsServerField = value;
                // When BindAsCifsServer is true, BindDn and BindPassword may be left null.
                // Otherwise, supply the two together.
                this.BindAsCifsServerSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies the LDAP distinguished name of the bind user.
        /// Together with bind-password is used to create bind user on
        /// the LDAP server. This is optional if bind-as-cifs-server is true.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("bind-dn")]
        public string BindDn
        {
            get
            {
                // BindDn is used as a pair with BindPassword, so set or clear them together.
                return this.BindDnField;
            }
            set
            {
                this.BindDnField = value;
            }
        }
        
        /// <summary>
        /// Specifies the password of the bind user. Together with bind-dn, it
        /// is used to create a bind user on the LDAP server. This is optional
        /// if bind-as-cifs-server is true.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("bind-password")]
        public string BindPassword
        {
            get
            {
                return this.BindPasswordField;
            }
            set
            {
                this.BindPasswordField = value;
            }
        }
        
        /// <summary>
        /// Specifies the starting point in the directory service from which
        /// group lookup should occur. Default value depends on LDAP schema of an
        /// LDAP client configruation. The base object may be specified as a standard
        /// LDAP distinguished name using the format as shown in the field user-dn.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("group-dn")]
        public string GroupDn
        {
            get
            {
                // When GroupDn is null, a schema-dependent default applies. Two configs with
                // different Schema values can therefore search different places while both leave
                // GroupDn unset.
                return this.GroupDnField;
            }
            set
            {
                this.GroupDnField = value;
            }
        }
        
        /// <summary>
        /// Specifies the scope within which group lookup should be performed. 
        /// <ol>
        /// <li>base_object_entry - Restrict the scope of group search to the base object. This effectively means the group lookup is not performed for LDAP clients of this config.</li>
        /// <li>single_level_below_base_object_entries - Restrict the search to the  immediate child entries of the base object.</li>
        /// <li>all_entries_within_sub_tree - Allow group search across all entries within the sub-tree, including the base entry and all child entries
        /// of, any depth, subordinate to the base.</li>
        /// </ol>
        /// The default scope, when not specified in the command, is 'all_entries_within_sub_tree'.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("group-scope")]
        public string GroupScope
        {
            get
            {
                return this.GroupScopeField;
            }
            set
            {
                this.GroupScopeField = value;
            }
        }
        
        /// <summary>
        /// Specifies "true" if ldap-host netgroup members are matched against hostname alone
        /// and not against FQDN.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("is-netgroup-byhost-enabled")]
        public bool? IsNetgroupByhostEnabled
        {
            get
            {
                return this.IsNetgroupByhostEnabledField;
            }
            set
            {
                this.IsNetgroupByhostEnabledField = value;
                // This flag affects only ldap-host netgroup matching and has no effect on user or
                // group lookup.
                this.IsNetgroupByhostEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// If true, indicates that LDAP client represented by this object can have ldap-config information.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("is-owner")]
        public bool? IsOwner
        {
            get
            {
                return this.IsOwnerField;
            }
            set
            {
                this.IsOwnerField = value;
                this.IsOwnerSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies the LDAP client configuration name within the SVM.
        /// This name must be unique for all LDAP client configurations within the SVM.
        /// Also, the name must start with a letter, must be at least 3 characters,
        /// cannot contain a space, and cannot exceed 64 characters in length.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("ldap-client-config")]
        public string LdapClientConfig
        {
            get
            {
                // The name rules can be checked before sending. "ldap1" passes, while "1ldap"
                // starts with a digit, "ab" is too short and "my ldap" contains a space, so all
                // three break the rules above.
                return this.LdapClientConfigField;
            }
            set
            {
                this.LdapClientConfigField = value;
            }
        }
        
        /// <summary>
        /// Specifies the minimum acceptable bind authentication level which must
        /// be observed by the user when performing bind operations.
        /// Valid values are "anonymous" and "nonanonymous".
        /// The value "anonymous" provides a lesser degree of security than "nonanonymous".
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("min-bind-level")]
        public string MinBindLevel
        {
            get
            {
                // The value must be exactly "anonymous" or "nonanonymous", in lower case as
                // listed. Nothing here checks the spelling before it is sent.
                return this.MinBindLevelField;
            }
            set
            {
                this.MinBindLevelField = value;
            }
        }
        
        /// <summary>
        /// Specifies the LDAP distinguished name of the ldap-host netgroup search.
        /// If not specified, the distinguished name will be set to 'ou=netgroup.byhost' + base-dn.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("netgroup-byhost-dn")]
        public string NetgroupByhostDn
        {
            get
            {
                // If left null, this DN is derived from BaseDn by the rule above, so changing
                // BaseDn also moves the netgroup-by-host search.
                return this.NetgroupByhostDnField;
            }
            set
            {
                this.NetgroupByhostDnField = value;
            }
        }
        
        /// <summary>
        /// Specifies the scope within which ldap-host netgroup lookup should be performed.
        /// <ul>
        /// <li>base_object_entry - Restrict the scope of netgroup search to the base object. This effectively means the group lookup is not performed for LDAP clients of this config.</li>
        /// <li>single_level_below_base_object_entries - Restrict the search to the  immediate child entries of the base object.</li>
        /// <li>all_entries_within_sub_tree - Allow group search across all entries within the sub-tree,
        /// including the base entry and all child entries  of, any depth, subordinate to the base.</li>
        /// </ul>
        /// The default scope, when not specified in the command, is 'all_entries_within_sub_tree'.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("netgroup-byhost-scope")]
        public string NetgroupByhostScope
        {
            get
            {
                return this.NetgroupByhostScopeField;
            }
            set
            {
                this.NetgroupByhostScopeField = value;
            }
        }
        
        /// <summary>
        /// Specifies the LDAP distinguished name of the netgroup search.
        /// If not specified, the distinguished name will be set to 'ou=netgroup.byhost' + base-dn.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("netgroup-dn")]
        public string NetgroupDn
        {
            get
            {
                // NetgroupDn is a separate element from NetgroupByhostDn. Setting one does not
                // fill the other.
                return this.NetgroupDnField;
            }
            set
            {
                this.NetgroupDnField = value;
            }
        }
        
        /// <summary>
        /// Specifies the scope within which NIS group lookup should be performed.
        /// 
        /// <ul>
        /// <li>base_object_entry -Restrict the scope of group search to the base object. This effectively means the group lookup is not performed for LDAP clients of this config.</li>
        /// <li>single_level_below_base_object_entries-Restrict the search to the  immediate child entries of the base object.</li>
        /// <li>all_entries_within_sub_tree-Allow group search across all entries within the sub-tree,
        /// including the base entry and all child entries  of, any depth, subordinate to the base.</li>
        /// </ul>
        /// The default scope, when not specified in the command, is 'all_entries_within_sub_tree'.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("netgroup-scope")]
        public string NetgroupScope
        {
            get
            {
                return this.NetgroupScopeField;
            }
            set
            {
                this.NetgroupScopeField = value;
            }
        }
        
        /// <summary>
        /// Prefer these Active Directory domain controllers when establishing LDAP connection.
        /// Each server listed is tried. If all preferred servers are down, it falls back to discovery.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("preferred-ad-servers")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("ip-address")]
        public string[] PreferredAdServers
        {
            get
            {
                // Written as one ip-address child per entry inside preferred-ad-servers. A null
                // array omits the list, while an empty array sends an empty list element.
                return this.PreferredAdServersField;
            }
            set
            {
                this.PreferredAdServersField = value;
            }
        }
        
        /// <summary>
        /// Specifies the amount of time LDAP query waits to receive data before aborting.
        /// The time is in seconds and can be specified to a maximum of 120 sec.
        /// If not specified, a default value is set. The timeout is in seconds.
        /// Valid values are between 1 and 120 seconds.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("query-timeout")]
        public int? QueryTimeout
        {
            get
            {
                return this.QueryTimeoutField;
            }
            set
            {
                this.QueryTimeoutField = value;
                // Valid values run from 1 to 120, but the setter does no range check, so a value
                // such as 0 or 300 is sent as given.
                this.QueryTimeoutSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies the name of the default schema to use when
        /// performing LDAP operations to or from the LDAP servers.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("schema")]
        public string Schema
        {
            get
            {
                // The defaults for the DN members depend on the schema, so changing Schema can
                // shift every one of those members left null.
                return this.SchemaField;
            }
            set
            {
                this.SchemaField = value;
            }
        }
        
        /// <summary>
        /// Specifies the list of ip-addresses of "servers" where
        /// LDAP operations are performed. This is optional to configure.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("servers")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("ip-address")]
        public string[] Servers
        {
            get
            {
                // This list has the same shape as PreferredAdServers, and its items are IP
                // addresses rather than host names.
                return this.ServersField;
            }
            set
            {
                this.ServersField = value;
            }
        }
        
        /// <summary>
        /// Specifies the TCP port on the LDAP server to which the client connects.
        /// The standard port to be used is 389.
        /// For Example, if there are two LDAP servers running on
        /// ports 1389 and 2389, the user must specify 1389 and 2389 as
        /// tcp-port numbers.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("tcp-port")]
        public int? TcpPort
        {
            get
            {
                return this.TcpPortField;
            }
            set
            {
                this.TcpPortField = value;
                // The property holds a single port. A TCP port lies in 1 to 65535, but an int
                // holds more, so keeping within that range is up to the caller.
                this.TcpPortSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies if secure connection(TLS/SSL) must be initiated after establishing
        /// a simple connection to the LDAP server.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("use-start-tls")]
        public bool? UseStartTls
        {
            get
            {
                return this.UseStartTlsField;
            }
            set
            {
                this.UseStartTlsField = value;
                // StartTLS upgrades an already open plain connection to TLS on the same port, so
                // this flag pairs with the ordinary LDAP port rather than a separate TLS port.
                this.UseStartTlsSpecified = true;
            }
        }
        
        /// <summary>
        /// Indicates the distinguished name under which all user information can be accessible.
        /// Default value of user-dn depends on LDAP schema of an
        /// LDAP client configruation.
        /// The following example shows a user-dn for the AD IDMU LDAP schema:
        /// cn=Users,dc=windows,dc=com
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("user-dn")]
        public string UserDn
        {
            get
            {
                // If left null, the schema-dependent default applies, as it does for GroupDn.
                return this.UserDnField;
            }
            set
            {
                this.UserDnField = value;
            }
        }
        
        /// <summary>
        /// Specifies the scope within which user lookup should be performed:
        /// <ul>
        /// <li>base_object_entry - Restricts user lookup to the base object. This effectively means user lookup is not performed for LDAP clients of this config.</li>
        /// <li>single_level_below_base_object_entries - Limit the user lookup to the immediate child entries that are subordinate to the base object.</li>
        /// <li>all_entries_within_sub_tree - Restricts the scope of user search to all entries within the sub-tree, including the base entry and all child entries,
        /// of any depth, subordinate to the base.</li>
        /// </ul>
        /// The default scope, when not specified in the command, is 'all_entries_within_sub_tree'.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("user-scope")]
        public string UserScope
        {
            get
            {
                // UserScope and BaseScope both describe the user lookup scope. They are separate
                // elements, and this class does not keep them in step.
                return this.UserScopeField;
            }
            set
            {
                this.UserScopeField = value;
            }
        }
        
        /// <summary>
        /// Specifies the name of the Vserver that owns the LDAP configuration.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver
        {
            get
            {
                // Vserver scopes LdapClientConfig, whose name only has to be unique within that
                // Vserver.
                return this.VserverField;
            }
            set
            {
                this.VserverField = value;
            }
        }
    }
}
