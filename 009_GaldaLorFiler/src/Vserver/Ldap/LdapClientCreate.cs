/*
 * Represents an ldap-client-create request whose reply is parsed into LdapClientCreateResult,
 * which holds an LdapClient element named result. The request gathers the client configuration
 * name, two server lists, bind settings, search bases and scopes, the schema name, transport
 * options, a query timeout and a return-record flag. Seven nullable members (allow-ssl,
 * bind-as-cifs-server, is-netgroup-byhost-enabled, query-timeout, return-record, tcp-port,
 * use-start-tls) use the Specified pattern. Strings and the two arrays are omitted when null, and
 * the class checks none of the values.
 */
namespace GaldaLor.Filer.Vserver.Ldap {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Creates an LDAP client configuration.
    /// </summary>
    [XmlRoot("ldap-client-create")]
    public partial class LdapClientCreate : GaldaLor.NaApi<LdapClientCreateResult> {
        /// <summary>
        /// Held as text; the class does not check it against the bind or server settings.
        /// </summary>
        private string AdDomainField;
        private bool? AllowSslField;
        /// <summary>
        /// While this flag is false, allow-ssl is left out of the XML. The setter turns it on
        /// whenever AllowSsl is assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllowSslSpecified;
        private string BaseDnField;
        /// <summary>
        /// Each scope member is free text, so the class accepts any string and does not limit it to
        /// a set of scope names.
        /// </summary>
        private string BaseScopeField;
        private bool? BindAsCifsServerField;
        /// <summary>
        /// Controls whether bind-as-cifs-server is written. XmlIgnore keeps this flag out of the
        /// output.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BindAsCifsServerSpecified;
        private string BindDnField;
        /// <summary>
        /// The bind password is a plain string, written as element text when set and omitted when
        /// null, like every other string member.
        /// </summary>
        private string BindPasswordField;
        private string GroupDnField;
        private string GroupScopeField;
        private bool? IsNetgroupByhostEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNetgroupByhostEnabledSpecified;
        /// <summary>
        /// Nothing in this class requires this name, or any other member, to be set before
        /// serialization.
        /// </summary>
        private string LdapClientConfigField;
        /// <summary>
        /// Kept as free text; no ordering or allowed set of bind levels is enforced here.
        /// </summary>
        private string MinBindLevelField;
        private string NetgroupByhostDnField;
        private string NetgroupByhostScopeField;
        private string NetgroupDnField;
        private string NetgroupScopeField;
        /// <summary>
        /// Serialized as a preferred-ad-servers wrapper with one ip-address child per entry. The
        /// addresses are not parsed.
        /// </summary>
        private string[] PreferredAdServersField;
        /// <summary>
        /// Unlike the long counts used in other requests, this is an int, so values must fit in 32
        /// bits. No range is checked.
        /// </summary>
        private int? QueryTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool QueryTimeoutSpecified;
        private bool? ReturnRecordField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
        /// <summary>
        /// The schema is referenced by name only; nothing here checks that such a schema exists.
        /// </summary>
        private string SchemaField;
        /// <summary>
        /// Uses the same wrapper-and-ip-address layout as PreferredAdServers. A null array leaves
        /// servers out entirely, while an empty array writes an empty servers element.
        /// </summary>
        private string[] ServersField;
        /// <summary>
        /// An int? with a Specified flag; values outside the 0–65535 port range are not rejected
        /// here.
        /// </summary>
        private int? TcpPortField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TcpPortSpecified;
        /// <summary>
        /// UseStartTls and AllowSsl are independent flags; the class does not stop both being set
        /// true together.
        /// </summary>
        private bool? UseStartTlsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseStartTlsSpecified;
        private string UserDnField;
        /// <summary>
        /// This is one of five DN-and-scope pairs (base, user, group, netgroup and netgroup by
        /// host). Each member is written on its own, so a scope can be sent without its DN.
        /// </summary>
        private string UserScopeField;
        /// <summary>
        /// Element ad-domain
        /// </summary>
        [XmlElement("ad-domain")]
        public string AdDomain {
            get {
                return this.AdDomainField;
            }
            set {
                this.AdDomainField = value;
            }
        }
        
        /// <summary>
        /// Element allow-ssl
        /// </summary>
        [XmlElement("allow-ssl")]
        public bool? AllowSsl {
            get {
                return this.AllowSslField;
            }
            set {
                this.AllowSslField = value;
                // Every assignment, even of null, sets AllowSslSpecified. The element stays in the
                // request until the flag is cleared by hand.
                this.AllowSslSpecified = true;
            }
        }
        
        /// <summary>
        /// Element base-dn
        /// </summary>
        [XmlElement("base-dn")]
        public string BaseDn {
            get {
                return this.BaseDnField;
            }
            set {
                this.BaseDnField = value;
            }
        }
        
        /// <summary>
        /// Element base-scope
        /// </summary>
        [XmlElement("base-scope")]
        public string BaseScope {
            get {
                return this.BaseScopeField;
            }
            set {
                this.BaseScopeField = value;
            }
        }
        
        /// <summary>
        /// Element bind-as-cifs-server
        /// </summary>
        [XmlElement("bind-as-cifs-server")]
        public bool? BindAsCifsServer {
            get {
                return this.BindAsCifsServerField;
            }
            set {
                this.BindAsCifsServerField = value;
                // Follows the same Specified rule as AllowSsl: assigning BindAsCifsServer marks
                // bind-as-cifs-server for output.
                this.BindAsCifsServerSpecified = true;
            }
        }
        
        /// <summary>
        /// Element bind-dn
        /// </summary>
        [XmlElement("bind-dn")]
        public string BindDn {
            get {
                return this.BindDnField;
            }
            set {
                this.BindDnField = value;
            }
        }
        
        /// <summary>
        /// Element bind-password
        /// </summary>
        [XmlElement("bind-password")]
        public string BindPassword {
            get {
                return this.BindPasswordField;
            }
            set {
                this.BindPasswordField = value;
            }
        }
        
        /// <summary>
        /// Element group-dn
        /// </summary>
        [XmlElement("group-dn")]
        public string GroupDn {
            get {
                return this.GroupDnField;
            }
            set {
                this.GroupDnField = value;
            }
        }
        
        /// <summary>
        /// Element group-scope
        /// </summary>
        [XmlElement("group-scope")]
        public string GroupScope {
            get {
                return this.GroupScopeField;
            }
            set {
                this.GroupScopeField = value;
            }
        }
        
        /// <summary>
        /// Element is-netgroup-byhost-enabled
        /// </summary>
        [XmlElement("is-netgroup-byhost-enabled")]
        public bool? IsNetgroupByhostEnabled {
            get {
                return this.IsNetgroupByhostEnabledField;
            }
            set {
                this.IsNetgroupByhostEnabledField = value;
                // Setting this flag does not require NetgroupByhostDn or NetgroupByhostScope to be
                // set; each is written independently.
                this.IsNetgroupByhostEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Element ldap-client-config
        /// </summary>
        [XmlElement("ldap-client-config")]
        public string LdapClientConfig {
            get {
                return this.LdapClientConfigField;
            }
            set {
                this.LdapClientConfigField = value;
            }
        }
        
        /// <summary>
        /// Element min-bind-level
        /// </summary>
        [XmlElement("min-bind-level")]
        public string MinBindLevel {
            get {
                return this.MinBindLevelField;
            }
            set {
                this.MinBindLevelField = value;
            }
        }
        
        /// <summary>
        /// Element netgroup-byhost-dn
        /// </summary>
        [XmlElement("netgroup-byhost-dn")]
        public string NetgroupByhostDn {
            get {
                return this.NetgroupByhostDnField;
            }
            set {
                this.NetgroupByhostDnField = value;
            }
        }
        
        /// <summary>
        /// Element netgroup-byhost-scope
        /// </summary>
        [XmlElement("netgroup-byhost-scope")]
        public string NetgroupByhostScope {
            get {
                return this.NetgroupByhostScopeField;
            }
            set {
                this.NetgroupByhostScopeField = value;
            }
        }
        
        /// <summary>
        /// Element netgroup-dn
        /// </summary>
        [XmlElement("netgroup-dn")]
        public string NetgroupDn {
            get {
                return this.NetgroupDnField;
            }
            set {
                this.NetgroupDnField = value;
            }
        }
        
        /// <summary>
        /// Element netgroup-scope
        /// </summary>
        [XmlElement("netgroup-scope")]
        public string NetgroupScope {
            get {
                return this.NetgroupScopeField;
            }
            set {
                this.NetgroupScopeField = value;
            }
        }
        
        /// <summary>
        /// Element preferred-ad-servers
        /// </summary>
        [XmlArray("preferred-ad-servers")]
        [XmlArrayItem("ip-address")]
        public string[] PreferredAdServers {
            get {
                return this.PreferredAdServersField;
            }
            set {
                this.PreferredAdServersField = value;
            }
        }
        
        /// <summary>
        /// Element query-timeout
        /// </summary>
        [XmlElement("query-timeout")]
        public int? QueryTimeout {
            get {
                return this.QueryTimeoutField;
            }
            set {
                this.QueryTimeoutField = value;
                // Assigning QueryTimeout sets QueryTimeoutSpecified; if null is assigned, the flag
                // is still true.
                this.QueryTimeoutSpecified = true;
            }
        }
        
        /// <summary>
        /// Element return-record
        /// </summary>
        [XmlElement("return-record")]
        public bool? ReturnRecord {
            get {
                return this.ReturnRecordField;
            }
            set {
                this.ReturnRecordField = value;
                // Marks return-record as present on any assignment, including false.
                this.ReturnRecordSpecified = true;
            }
        }
        
        /// <summary>
        /// Element schema
        /// </summary>
        [XmlElement("schema")]
        public string Schema {
            get {
                return this.SchemaField;
            }
            set {
                this.SchemaField = value;
            }
        }
        
        /// <summary>
        /// Element servers
        /// </summary>
        [XmlArray("servers")]
        [XmlArrayItem("ip-address")]
        public string[] Servers {
            get {
                return this.ServersField;
            }
            set {
                this.ServersField = value;
            }
        }
        
        /// <summary>
        /// Element tcp-port
        /// </summary>
        [XmlElement("tcp-port")]
        public int? TcpPort {
            get {
                return this.TcpPortField;
            }
            set {
                this.TcpPortField = value;
                // TcpPortSpecified is turned on here. To send the request without tcp-port, leave
                // TcpPort unassigned or reset the flag.
                this.TcpPortSpecified = true;
            }
        }
        
        /// <summary>
        /// Element use-start-tls
        /// </summary>
        [XmlElement("use-start-tls")]
        public bool? UseStartTls {
            get {
                return this.UseStartTlsField;
            }
            set {
                this.UseStartTlsField = value;
                // Like the other Specified setters, this never clears the flag, so
                // UseStartTlsSpecified goes back to false only if it is set directly.
                this.UseStartTlsSpecified = true;
            }
        }
        
        /// <summary>
        /// Element user-dn
        /// </summary>
        [XmlElement("user-dn")]
        public string UserDn {
            get {
                return this.UserDnField;
            }
            set {
                this.UserDnField = value;
            }
        }
        
        /// <summary>
        /// Element user-scope
        /// </summary>
        [XmlElement("user-scope")]
        public string UserScope {
            get {
                return this.UserScopeField;
            }
            set {
                this.UserScopeField = value;
            }
        }
    }
}
