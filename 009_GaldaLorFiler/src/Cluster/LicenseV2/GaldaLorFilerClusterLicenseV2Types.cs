/*
 * Maps a license status listing and a risk record onto XML for XmlSerializer.
 * LicenseV2StatusListInfo is a request with no members, so it serializes as a bare
 * license-v2-status-list-info element. Its generic base argument selects
 * LicenseV2StatusListInfoResult as the reply, which holds the status array.
 * LicenseV2EntitlementRiskInfo is a standalone record of text fields plus per-node usage entries.
 */
namespace GaldaLor.Filer.Cluster.LicenseV2 {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("license-v2-status-list-info")]
    public partial class LicenseV2StatusListInfo : GaldaLor.NaApi<GaldaLor.Filer.Cluster.LicenseV2.LicenseV2StatusListInfoResult> {
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class LicenseV2StatusListInfoResult : GaldaLor.ApiResult {
        /// <summary>
        /// Null when the reply lacks a license-v2-status wrapper; otherwise one element per
        /// license-v2-status-info child.
        /// </summary>
        private GaldaLor.Filer.Cluster.LicenseV2.LicenseV2StatusInfo[] LicenseV2StatusField;
        
        /// <summary>
        /// The wrapper name differs from the attributes-list name used by the iterator replies, so
        /// this reply has its own mapping.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("license-v2-status")]
        [System.Xml.Serialization.XmlArrayItemAttribute("license-v2-status-info")]
        public GaldaLor.Filer.Cluster.LicenseV2.LicenseV2StatusInfo[] LicenseV2Status {
            get {
                return this.LicenseV2StatusField;
            }
            set {
                this.LicenseV2StatusField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("license-v2-entitlement-risk-info")]
    public partial class LicenseV2EntitlementRiskInfo : GaldaLor.NaSerializable {
        private string ActionField;
        /// <summary>
        /// Kept as text, separate from Action. No parsing or mapping between the two is done here.
        /// </summary>
        private string ActionCodeField;
        /// <summary>
        /// Per-node usage entries come from node-license-usage-info children and stay null when the
        /// wrapper is absent.
        /// </summary>
        private GaldaLor.Filer.Cluster.LicenseV2.NodeLicenseUsageInfo[] NodeLicenseUsageField;
        private string PackageField;
        /// <summary>
        /// Risk is stored as an uninterpreted string; no levels are defined in this class.
        /// </summary>
        private string RiskField;
        
        [System.Xml.Serialization.XmlElementAttribute("action")]
        public string Action {
            get {
                return this.ActionField;
            }
            set {
                this.ActionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("action-code")]
        public string ActionCode {
            get {
                return this.ActionCodeField;
            }
            set {
                this.ActionCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("node-license-usage")]
        [System.Xml.Serialization.XmlArrayItemAttribute("node-license-usage-info")]
        public GaldaLor.Filer.Cluster.LicenseV2.NodeLicenseUsageInfo[] NodeLicenseUsage {
            get {
                return this.NodeLicenseUsageField;
            }
            set {
                this.NodeLicenseUsageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("package")]
        public string Package {
            get {
                return this.PackageField;
            }
            set {
                this.PackageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("risk")]
        public string Risk {
            get {
                return this.RiskField;
            }
            set {
                this.RiskField = value;
            }
        }
    }
}
