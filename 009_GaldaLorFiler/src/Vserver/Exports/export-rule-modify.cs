/*
 * Builds the export-rule-modify request, which holds a policy name and a rule index alongside the
 * rule settings. Strings and string arrays are sent only when non-null. The two bool? switches are
 * sent only after their setters raise the matching Specified flags. Each array is written as a
 * wrapper element holding one child per entry. ExportRuleModifyResult maps the results root and
 * adds no members.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Exports
{
	[XmlRoot("export-rule-modify")]
    public partial class ExportRuleModify: NaApi<ExportRuleModifyResult> {
        /// <summary>
        /// AnonymousUserId is a string, so a numeric id is sent exactly as the caller formats it.
        /// </summary>
        private string AnonymousUserIdField;
        private string ClientMatchField;
        private string ExportChownModeField;
        private string ExportNtfsUnixSecurityOpsField;
        private bool? IsAllowDevIsEnabledField;
        /// <summary>
        /// Setting IsAllowDevIsEnabled to false still writes is-allow-dev-is-enabled with false,
        /// because output depends on the flag being raised, not on the value being true.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAllowDevIsEnabledSpecified;
        private bool? IsAllowSetUidEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAllowSetUidEnabledSpecified;
        private string PolicyNameField;
        /// <summary>
        /// Protocol entries are written as access-protocol children under protocol; two entries
        /// yield two children, and a null array leaves protocol out entirely.
        /// </summary>
        private string[] ProtocolField;
        /// <summary>
        /// RoRule, RwRule and SuperUserSecurity all use security-flavor as the item name under
        /// different wrappers. The same string list written to each therefore lands under a
        /// distinct parent element.
        /// </summary>
        private string[] RoRuleField;
        /// <summary>
        /// RuleIndex has no Specified flag, so nothing records whether it was assigned; its
        /// presence in the XML depends only on the value held.
        /// </summary>
        private long? RuleIndexField;
        private string[] RwRuleField;
        private string[] SuperUserSecurityField;
        [XmlElement("anonymous-user-id")]
        public string AnonymousUserId {
            get {
                return this.AnonymousUserIdField;
            }
            set {
                this.AnonymousUserIdField = value;
            }
        }
        
        [XmlElement("client-match")]
        public string ClientMatch {
            get {
                return this.ClientMatchField;
            }
            set {
                this.ClientMatchField = value;
            }
        }
        
        [XmlElement("export-chown-mode")]
        public string ExportChownMode {
            get {
                return this.ExportChownModeField;
            }
            set {
                this.ExportChownModeField = value;
            }
        }
        
        [XmlElement("export-ntfs-unix-security-ops")]
        public string ExportNtfsUnixSecurityOps {
            get {
                return this.ExportNtfsUnixSecurityOpsField;
            }
            set {
                this.ExportNtfsUnixSecurityOpsField = value;
            }
        }
        
        [XmlElement("is-allow-dev-is-enabled")]
        public bool? IsAllowDevIsEnabled {
            get {
                return this.IsAllowDevIsEnabledField;
            }
            set {
                this.IsAllowDevIsEnabledField = value;
                this.IsAllowDevIsEnabledSpecified = true;
            }
        }
        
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
        
        [XmlElement("policy-name")]
        public string PolicyName {
            get {
                return this.PolicyNameField;
            }
            set {
                this.PolicyNameField = value;
            }
        }
        
        [XmlArrayItem("access-protocol")]
        [XmlArray("protocol")]
        public string[] Protocol {
            get {
                return this.ProtocolField;
            }
            set {
                this.ProtocolField = value;
            }
        }
        
        [XmlArrayItem("security-flavor")]
        [XmlArray("ro-rule")]
        public string[] RoRule {
            get {
                return this.RoRuleField;
            }
            set {
                this.RoRuleField = value;
            }
        }
        
        [XmlElement("rule-index")]
        public long? RuleIndex {
            get {
                return this.RuleIndexField;
            }
            set {
                this.RuleIndexField = value;
            }
        }
        
        /// <summary>
        /// XmlArray and XmlArrayItem may appear in either order. RwRule lists them in the reverse
        /// order from RoRule with the same result.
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
    }

	[XmlRoot("results")]
    public partial class ExportRuleModifyResult : ApiResult {
    }
}
