/*
 * Describes an export-rule-create request whose result type, ExportRuleCreateResult, is the type
 * argument of its NaApi base. Scalar settings map to single elements, and the four string arrays
 * map to wrapper elements that hold one child per entry. The three nullable members with Specified
 * flags are written only once their setters have run, while unset reference members stay null and
 * are left out.
 */
namespace GaldaLor.Filer.Vserver.Exports {
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("export-rule-create")]
    public partial class ExportRuleCreate : NaApi<ExportRuleCreateResult> {
        /// <summary>
        /// Raised by the IsAllowDevIsEnabled setter; while it is false, XmlSerializer omits
        /// is-allow-dev-is-enabled, so a new instance sends no value for it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAllowDevIsEnabledSpecified;
        /// <summary>
        /// Same switch for is-allow-set-uid-enabled, raised by the IsAllowSetUidEnabled setter.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAllowSetUidEnabledSpecified;
        /// <summary>
        /// Same switch for rule-index; the backing field is private, so only the RuleIndex setter
        /// can raise it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RuleIndexSpecified;
        
        private string anonymousUserIdField;
        
        private string clientMatchField;
        
        private string exportChownModeField;
        
        private string exportNtfsUnixSecurityOpsField;
        
        private Nullable<bool> isAllowDevIsEnabledField;
        
        private Nullable<bool> isAllowSetUidEnabledField;
        
        private string policyNameField;
        
        private string[] protocolField;
        
        private string[] roRuleField;
        
        private Nullable<long> ruleIndexField;
        
        private string[] rwRuleField;
        
        private string[] superUserSecurityField;
        
        public ExportRuleCreate() {
        }
        
        /// <summary>
        /// String members such as AnonymousUserId have no flags: a null value is simply not
        /// serialized, and any non-null string produces its element.
        /// </summary>
        [XmlElement("anonymous-user-id")]
        public string AnonymousUserId {
            get {
                return this.anonymousUserIdField;
            }
            set {
                this.anonymousUserIdField = value;
            }
        }
        
        [XmlElement("client-match")]
        public string ClientMatch {
            get {
                return this.clientMatchField;
            }
            set {
                this.clientMatchField = value;
            }
        }
        
        [XmlElement("export-chown-mode")]
        public string ExportChownMode {
            get {
                return this.exportChownModeField;
            }
            set {
                this.exportChownModeField = value;
            }
        }
        
        [XmlElement("export-ntfs-unix-security-ops")]
        public string ExportNtfsUnixSecurityOps {
            get {
                return this.exportNtfsUnixSecurityOpsField;
            }
            set {
                this.exportNtfsUnixSecurityOpsField = value;
            }
        }
        
        [XmlElement("is-allow-dev-is-enabled")]
        public Nullable<bool> IsAllowDevIsEnabled {
            get {
                return this.isAllowDevIsEnabledField;
            }
            // The value and the flag are set together, and the flag is only ever raised here,
            // never cleared, so after any assignment the element stays in the output.
            set {
                this.isAllowDevIsEnabledField = value;
                this.IsAllowDevIsEnabledSpecified = true;
            }
        }
        
        [XmlElement("is-allow-set-uid-enabled")]
        public Nullable<bool> IsAllowSetUidEnabled {
            get {
                return this.isAllowSetUidEnabledField;
            }
            set {
                this.isAllowSetUidEnabledField = value;
                this.IsAllowSetUidEnabledSpecified = true;
            }
        }
        
        [XmlElement("policy-name")]
        public string PolicyName {
            get {
                return this.policyNameField;
            }
            set {
                this.policyNameField = value;
            }
        }
        
        /// <summary>
        /// With these attributes, Protocol {"a","b"} serializes as
        /// &lt;protocol&gt;&lt;access-protocol&gt;a&lt;/access-protocol&gt;&lt;access-protocol&gt;b&lt;/access-protocol&gt;&lt;/protocol&gt;;
        /// a null array writes nothing and an empty one writes an empty protocol element.
        /// </summary>
        [XmlArray("protocol")]
        [XmlArrayItem("access-protocol")]
        public string[] Protocol {
            get {
                return this.protocolField;
            }
            set {
                this.protocolField = value;
            }
        }
        
        /// <summary>
        /// RoRule, RwRule and SuperUserSecurity share one layout: each entry becomes a
        /// security-flavor child of its own wrapper, so the same item name appears under three
        /// different parents.
        /// </summary>
        [XmlArray("ro-rule")]
        [XmlArrayItem("security-flavor")]
        public string[] RoRule {
            get {
                return this.roRuleField;
            }
            set {
                this.roRuleField = value;
            }
        }
        
        /// <summary>
        /// RuleIndex is a 64-bit nullable, and its flag follows the same set-once rule as the
        /// boolean members above.
        /// </summary>
        [XmlElement("rule-index")]
        public Nullable<long> RuleIndex {
            get {
                return this.ruleIndexField;
            }
            set {
                this.ruleIndexField = value;
                this.RuleIndexSpecified = true;
            }
        }
        
        [XmlArray("rw-rule")]
        [XmlArrayItem("security-flavor")]
        public string[] RwRule {
            get {
                return this.rwRuleField;
            }
            set {
                this.rwRuleField = value;
            }
        }
        
        [XmlArray("super-user-security")]
        [XmlArrayItem("security-flavor")]
        public string[] SuperUserSecurity {
            get {
                return this.superUserSecurityField;
            }
            set {
                this.superUserSecurityField = value;
            }
        }
    }
}
