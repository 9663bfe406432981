using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Nfs {
    /// <summary>
    /// Attributes about a probable set of exports.
    /// </summary>
    [XmlRootAttribute("exports-rule-info-2")]
    public partial class ExportsRuleInfo2 : NaSerializable {
        // The actual path name to be persisted within the configuration
        // of nfs exports. Example: /vol/vol1/q1.
private string ActualPathnameField;
        /// <summary>
        /// The stored, normalised path. Example: a user who types /vol/vol1/q1/ gets /vol/vol1/q1
        /// here, without the trailing slash.
        /// </summary>
        [XmlElement("actual-pathname")]
        public string ActualPathname {
            get {
                return ActualPathnameField;
            }
            set {
                ActualPathnameField = value;
            }
        }

        // The path name that the user invoked to create this rule.
        // Example: /vol/vol1/q1/, /vol/dummy_admin_share_vol, etc.
private string PathnameField;
        /// <summary>
        /// Kept as typed, so compare against ActualPathname rather than this.
        /// </summary>
        [XmlElement("pathname")]
        public string Pathname {
            get {
                return PathnameField;
            }
            set {
                PathnameField = value;
            }
        }

        // Names of the security rules associated with this pathname or
        // its descendant pathnames.
        private SecurityRuleInfo[] SecurityRulesField;
        /// <summary>
        /// May include rules inherited from descendant paths, not only this exact path.
        /// </summary>
        [XmlArray("security-rules")]
        [XmlArrayItem("security-rule-info")]
        public SecurityRuleInfo[] SecurityRules {
            get {
                return SecurityRulesField;
            }
            set {
                SecurityRulesField = value;
            }
        }
    }
}
