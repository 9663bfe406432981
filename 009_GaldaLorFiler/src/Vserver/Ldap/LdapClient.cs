namespace GaldaLor.Filer.Vserver.Ldap {
    using System = global::System;
    using System;
    
    /// <summary>
    /// LDAP client configuration.
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("ldap-client")]
    public partial class LdapClient : GaldaLor.NaSerializable {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllowSslSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BindAsCifsServerSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNetgroupByhostEnabledSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsOwnerSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool QueryTimeoutSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TcpPortSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseStartTlsSpecified;
        /// <summary>
        /// Ad-domain and servers are two ways to reach LDAP. Ad-domain takes precedence over the
        /// bind credentials, and SSL or StartTLS apply only when servers are set and ad-domain is
        /// empty.
        /// </summary>
        private string AdDomainField;
        
        private System.Nullable<bool> AllowSslField;
        
        private string BaseDnField;
        
        /// <summary>
        /// "base" searches only the DN itself, "onelevel" its direct children, and "subtree" the DN
        /// and all its descendants. "subtree" is the default.
        /// </summary>
        private string BaseScopeField;
        
        /// <summary>
        /// The description below requires ad-domain to be configured before this can be set.
        /// </summary>
        private System.Nullable<bool> BindAsCifsServerField;

        /// <summary>
        /// If BindDn and BindPassword are both null, the bind is anonymous unless ad-domain is
        /// configured, which overrides them.
        /// </summary>
        private string BindDnField;
        
        /// <summary>
        /// Serializing this object writes the password as element text, so any serialized copy
        /// holds the credential.
        /// </summary>
        private string BindPasswordField;
        
        /// <summary>
        /// The user, group, netgroup and netgroup-by-host DNs each fall back to BaseDn when null,
        /// so setting BaseDn alone covers all four lookups.
        /// </summary>
        private string GroupDnField;
        
        private string GroupScopeField;
        
        private System.Nullable<bool> IsNetgroupByhostEnabledField;

        /// <summary>
        /// Tells whether the Vserver or a cluster owns this configuration.
        /// </summary>
        private System.Nullable<bool> IsOwnerField;

        private string LdapClientConfigField;
        
        /// <summary>
        /// "anonymous", "simple" and "sasl" run from weakest to strongest, so a minimum of "simple"
        /// excludes anonymous binds.
        /// </summary>
        private string MinBindLevelField;
        
        private string NetgroupByhostDnField;
        
        private string NetgroupByhostScopeField;
        
        private string NetgroupDnField;
        
        private string NetgroupScopeField;
        
        /// <summary>
        /// Order matters: the first address is the most preferred. This list is used only when
        /// ad-domain is set.
        /// </summary>
        private string[] PreferredAdServersField;
        
        private System.Nullable<int> QueryTimeoutField;
        
        private string SchemaField;
        
        /// <summary>
        /// A null array omits servers, while an empty array writes an empty servers element, so the
        /// two are different requests.
        /// </summary>
        private string[] ServersField;
        
        private System.Nullable<int> TcpPortField;
        
        private System.Nullable<bool> UseStartTlsField;
        
        private string UserDnField;
        
        private string UserScopeField;
        
        private string VserverField;
        
        /// <summary>
        /// Active Directory Domain name.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("ad-domain")]
        public string AdDomain {
            get {
                return this.AdDomainField;
            }
            set {
                this.AdDomainField = value;
            }
        }
        
        /// <summary>
        /// Specify whether to use SSL(Secure Sockets Layer) to connect to LDAP server. Data ONTAP supports SSL version 3 and
        /// Transport Layer Security (TLS) version 1.0 for LDAP connections. Applicable only if the LDAP client
        /// configuration has servers configured and ad-domain is empty.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("allow-ssl")]
        public System.Nullable<bool> AllowSsl {
            get {
                return this.AllowSslField;
            }
            set {
                this.AllowSslField = value;
                // Any assignment sets AllowSslSpecified, which XmlSerializer checks before writing
                // allow-ssl. The flag stays set once assigned, even to null.
                this.AllowSslSpecified = true;
            }
        }
        
        /// <summary>
        /// Base Distinguished Name.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("base-dn")]
        public string BaseDn {
            get {
                return this.BaseDnField;
            }
            set {
                this.BaseDnField = value;
            }
        }
        
        /// <summary>
        /// Search scope for BaseDN. Possible values: "base", "onelevel", "subtree"
        ///  Default value is "subtree".
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("base-scope")]
        public string BaseScope {
            get {
                return this.BaseScopeField;
            }
            set {
                this.BaseScopeField = value;
            }
        }
        
        /// <summary>
        /// Specify whether the LDAP binding is to be done as cifs server account. If set to true, the LDAP bind operation is performed using the CIFS server account. The ad-domain must be configured to set this option.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("bind-as-cifs-server")]
        public System.Nullable<bool> BindAsCifsServer {
            get {
                return this.BindAsCifsServerField;
            }
            set {
                this.BindAsCifsServerField = value;
                // Any assignment sets BindAsCifsServerSpecified, and nothing here clears it.
                this.BindAsCifsServerSpecified = true;
            }
        }
        
        /// <summary>
        /// Optional Bind Distinguished Name. If not specified, Data ONTAP uses anonymous LDAP bind. ad-domain configured will take precedence over Bind Distinguished Name configured.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("bind-dn")]
        public string BindDn {
            get {
                return this.BindDnField;
            }
            set {
                this.BindDnField = value;
            }
        }
        
        /// <summary>
        /// Optional Authentication password. If not specified, Data ONTAP uses anonymous LDAP bind. ad-domain configured will take precedence over Authentication password configured.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("bind-password")]
        public string BindPassword {
            get {
                return this.BindPasswordField;
            }
            set {
                this.BindPasswordField = value;
            }
        }
        
        /// <summary>
        /// Optional domain for Group lookups. If not specified, the BaseDN will be used.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("group-dn")]
        public string GroupDn {
            get {
                return this.GroupDnField;
            }
            set {
                this.GroupDnField = value;
            }
        }
        
        /// <summary>
        /// Search scope for GroupDN. Possible values: "base", "onelevel", "subtree"
        /// Default value is "subtree".
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("group-scope")]
        public string GroupScope {
            get {
                return this.GroupScopeField;
            }
            set {
                this.GroupScopeField = value;
            }
        }
        
        /// <summary>
        /// Enable Netgroup-By-Host feature.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("is-netgroup-byhost-enabled")]
        public System.Nullable<bool> IsNetgroupByhostEnabled {
            get {
                return this.IsNetgroupByhostEnabledField;
            }
            set {
                this.IsNetgroupByhostEnabledField = value;
                // Any assignment sets IsNetgroupByhostEnabledSpecified, so the element is sent
                // once this is touched.
                this.IsNetgroupByhostEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Whether the LDAP Client belongs to the Vserver or a cluster.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("is-owner")]
        public System.Nullable<bool> IsOwner {
            get {
                return this.IsOwnerField;
            }
            set {
                this.IsOwnerField = value;
                this.IsOwnerSpecified = true;
            }
        }
        
        /// <summary>
        /// Name of the LDAP client configuration to be used to connect to the LDAP server.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("ldap-client-config")]
        public string LdapClientConfig {
            get {
                return this.LdapClientConfigField;
            }
            set {
                this.LdapClientConfigField = value;
            }
        }
        
        /// <summary>
        /// Minimum level of LDAP bind. Possible values: "anonymous", "simple", "sasl".
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("min-bind-level")]
        public string MinBindLevel {
            get {
                return this.MinBindLevelField;
            }
            set {
                this.MinBindLevelField = value;
            }
        }
        
        /// <summary>
        /// Optional domain for netgroup.byhost lookups. If not specified, the BaseDN will be used.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("netgroup-byhost-dn")]
        public string NetgroupByhostDn {
            get {
                return this.NetgroupByhostDnField;
            }
            set {
                this.NetgroupByhostDnField = value;
            }
        }
        
        /// <summary>
        /// Search scope for NetgroupByhostDN. Possible values: "base", "onelevel", "subtree"
        /// Default value is "subtree".
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("netgroup-byhost-scope")]
        public string NetgroupByhostScope {
            get {
                return this.NetgroupByhostScopeField;
            }
            set {
                this.NetgroupByhostScopeField = value;
            }
        }
        
        /// <summary>
        /// Optional domain for Netgroup lookups. If not specified, the BaseDN will be used.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("netgroup-dn")]
        public string NetgroupDn {
            get {
                return this.NetgroupDnField;
            }
            set {
                this.NetgroupDnField = value;
            }
        }
        
        /// <summary>
        /// Search scope for NetgroupDN. Possible values: "base", "onelevel", "subtree"
        /// Default value is "subtree".
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("netgroup-scope")]
        public string NetgroupScope {
            get {
                return this.NetgroupScopeField;
            }
            set {
                this.NetgroupScopeField = value;
            }
        }
        
        /// <summary>
        /// Lists the IPaddresses of preferred Active Directory servers in order of preference. Applicable only if ad-domain is configured.
        /// </summary>
        [global::System.Xml.Serialization.XmlArray("preferred-ad-servers")]
        [global::System.Xml.Serialization.XmlArrayItem("ip-address")]
        public string[] PreferredAdServers {
            get {
                return this.PreferredAdServersField;
            }
            set {
                this.PreferredAdServersField = value;
            }
        }
        
        /// <summary>
        /// The timeout (in sec) for queries to the LDAP server. Default value is 120 secs.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("query-timeout")]
        public System.Nullable<int> QueryTimeout {
            get {
                return this.QueryTimeoutField;
            }
            set {
                this.QueryTimeoutField = value;
                // The value is in seconds, and 120 is the default when omitted. Any assignment
                // sets QueryTimeoutSpecified, so the value is written.
                this.QueryTimeoutSpecified = true;
            }
        }
        
        /// <summary>
        /// Schema name to be used for LDAP queries.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("schema")]
        public string Schema {
            get {
                return this.SchemaField;
            }
            set {
                this.SchemaField = value;
            }
        }
        
        /// <summary>
        /// List of LDAP servers. Indentified by IPAddress.
        /// </summary>
        [global::System.Xml.Serialization.XmlArray("servers")]
        [global::System.Xml.Serialization.XmlArrayItem("ip-address")]
        public string[] Servers {
            get {
                return this.ServersField;
            }
            set {
                this.ServersField = value;
            }
        }
        
        /// <summary>
        /// TCP port number for connection. If not specified, Data ONTAP will use the default value which is 389 in normal cases,
        /// and 636 if allow-ssl is true.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("tcp-port")]
        public System.Nullable<int> TcpPort {
            get {
                return this.TcpPortField;
            }
            set {
                this.TcpPortField = value;
                // If this is left unspecified, the port is 389, or 636 when allow-ssl is true. Any
                // assignment sets TcpPortSpecified. Nothing here checks the valid TCP range of 1
                // to 65535.
                this.TcpPortSpecified = true;
            }
        }
        
        /// <summary>
        /// Specify whether to use TLS(Transport Layer Security) to secure a plain text LDAP connection.
        /// Applicable only if the LDAP client configuration has servers configured and ad-domain is empty.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("use-start-tls")]
        public System.Nullable<bool> UseStartTls {
            get {
                return this.UseStartTlsField;
            }
            set {
                this.UseStartTlsField = value;
                // StartTLS upgrades a plain connection on the same port, unlike allow-ssl. Both
                // apply only when servers are set and ad-domain is empty.
                this.UseStartTlsSpecified = true;
            }
        }
        
        /// <summary>
        /// Optional domain for User lookups. If not specified, the BaseDN will be used.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("user-dn")]
        public string UserDn {
            get {
                return this.UserDnField;
            }
            set {
                this.UserDnField = value;
            }
        }
        
        /// <summary>
        /// Search scope for UserDN. Possible values: "base", "onelevel", "subtree"
        /// Default value is "subtree".
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("user-scope")]
        public string UserScope {
            get {
                return this.UserScopeField;
            }
            set {
                this.UserScopeField = value;
            }
        }
        
        /// <summary>
        /// Name of the Vserver that owns the LDAP client configuration.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
}
