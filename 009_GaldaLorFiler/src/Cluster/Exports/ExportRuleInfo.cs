namespace GaldaLor.Filer.Cluster.Exports {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Attributes of an export-rule.
    /// </summary>
    [XmlRoot("export-rule-info")]
    public partial class ExportRuleInfo : NaSerializable {
        private string AnonymousUserIdField;
        private string ClientMatchField;
        private string ExportChownModeField;
        private string ExportNtfsUnixSecurityOpsField;
        private bool? IsAllowDevIsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAllowDevIsEnabledSpecified;
        private bool? IsAllowSetUidEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAllowSetUidEnabledSpecified;
        private string PolicyNameField;
        private string[] ProtocolField;
        private string[] RoRuleField;
        private long? RuleIndexField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RuleIndexSpecified;
        private string[] RwRuleField;
        private string[] SuperUserSecurityField;
        private string VserverNameField;
        /// <summary>
        /// Mapped user name or whether root user requests are
        /// mapped or gets denied
        /// </summary>
        [XmlElement("anonymous-user-id")]
        public string AnonymousUserId {
            get {
                // Free text. It holds either a mapped user name or the root mapping or deny
                // setting, and nothing here parses it.
                return this.AnonymousUserIdField;
            }
            set {
                this.AnonymousUserIdField = value;
            }
        }

        /// <summary>
        /// Client matching specification.
        /// </summary>
        [XmlElement("client-match")]
        public string ClientMatch {
            get {
                // The client match is sent as written; no format check happens on this side.
                return this.ClientMatchField;
            }
            set {
                this.ClientMatchField = value;
            }
        }

        /// <summary>
        /// Whether to allow or deny chown based on POSIX ownership
        /// rules.
        /// </summary>
        [XmlElement("export-chown-mode")]
        public string ExportChownMode {
            get {
                return this.ExportChownModeField;
            }
            set {
                this.ExportChownModeField = value;
            }
        }

        /// <summary>
        /// Whether to allow clients to change security
        /// descriptors.
        /// </summary>
        [XmlElement("export-ntfs-unix-security-ops")]
        public string ExportNtfsUnixSecurityOps {
            get {
                return this.ExportNtfsUnixSecurityOpsField;
            }
            set {
                this.ExportNtfsUnixSecurityOpsField = value;
            }
        }

        /// <summary>
        /// Does this export allow creation of special files ?
        /// </summary>
        [XmlElement("is-allow-dev-is-enabled")]
        public bool? IsAllowDevIsEnabled {
            get {
                // Null means the reply did not include the flag. Assigning null still raises
                // IsAllowDevIsEnabledSpecified.
                return this.IsAllowDevIsEnabledField;
            }
            set {
                this.IsAllowDevIsEnabledField = value;
                this.IsAllowDevIsEnabledSpecified = true;
            }
        }

        /// <summary>
        /// Does this export allow setUID and setGID ?
        /// </summary>
        [XmlElement("is-allow-set-uid-enabled")]
        public bool? IsAllowSetUidEnabled {
            get {
                return this.IsAllowSetUidEnabledField;
            }
            set {
                this.IsAllowSetUidEnabledField = value;
                this.IsAllowSetUidEnabledSpecified = true;
            }
        }

        /// <summary>
        /// Name of the export policy
        /// </summary>
        [XmlElement("policy-name")]
        public string PolicyName {
            get {
                return this.PolicyNameField;
            }
            set {
                this.PolicyNameField = value;
            }
        }

        /// <summary>
        /// List of access allowed protocols
        /// </summary>

        [XmlArray("protocol")]
        [XmlArrayItem("access-protocol")]

        public string[] Protocol {
            get {
                // Each protocol becomes its own access-protocol child under protocol; null omits
                // the protocol element.
                return this.ProtocolField;
            }
            set {
                this.ProtocolField = value;
            }
        }

        /// <summary>
        /// List of read-only security flavors
        /// </summary>

        [XmlArray("ro-rule")]
        [XmlArrayItem("security-flavor")]

        public string[] RoRule {
            get {
                // RoRule, RwRule and SuperUserSecurity all use security-flavor as the item name.
                // Only the wrapper element tells them apart, so the three XmlArray names must stay
                // distinct.
                return this.RoRuleField;
            }
            set {
                this.RoRuleField = value;
            }
        }

        /// <summary>
        /// Unique index number for export rules within an
        /// export-policy of a virtual storage server (Vserver)
        /// </summary>
        [XmlElement("rule-index")]
        public long? RuleIndex {
            get {
                // The index is unique only within one export policy of one Vserver. Identify a
                // rule by pairing it with PolicyName and VserverName.
                return this.RuleIndexField;
            }
            set {
                this.RuleIndexField = value;
                this.RuleIndexSpecified = true;
            }
        }

        /// <summary>
        /// List of read-write security flavors
        /// </summary>

        [XmlArray("rw-rule")]
        [XmlArrayItem("security-flavor")]

        public string[] RwRule {
            get {
                return this.RwRuleField;
            }
            set {
                this.RwRuleField = value;
            }
        }

        /// <summary>
        /// List of superuser security flavors
        /// </summary>

        [XmlArray("super-user-security")]
        [XmlArrayItem("security-flavor")]

        public string[] SuperUserSecurity {
            get {
                return this.SuperUserSecurityField;
            }
            set {
                this.SuperUserSecurityField = value;
            }
        }

        /// <summary>
        /// The name of the Vserver.
        /// </summary>
        [XmlElement("vserver-name")]
        public string VserverName {
            get {
                // This maps to vserver-name, not the vserver element used by other types in this
                // set.
                return this.VserverNameField;
            }
            set {
                this.VserverNameField = value;
            }
        }
    }
}
