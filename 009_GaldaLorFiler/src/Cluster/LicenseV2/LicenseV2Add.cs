/*
 * Sends a batch of license codes in one license-v2-add request and reads back the outcome split
 * into two lists. Codes go out as a codes wrapper with one license-code-v2 element per string. The
 * result places entries either in LicenseV2FailureList, as LicenseV2Result items, or in
 * LicenseV2SuccessList, as LicenseV2Added items.
 */
namespace GaldaLor.Filer.Cluster.LicenseV2 {
    using System = global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Add one or more license codes.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("license-v2-add")]
    public partial class LicenseV2Add : GaldaLor.NaApi<GaldaLor.Filer.Cluster.LicenseV2.LicenseV2AddResult> {
        private string[] CodesField;
        
        [System.Xml.Serialization.XmlArrayAttribute("codes")]
        [System.Xml.Serialization.XmlArrayItemAttribute("license-code-v2")]
        public string[] Codes {
            get {
                return this.CodesField;
            }
            set {
                this.CodesField = value;
            }
        }
    }
    
    /// <summary>
    /// Result of adding license codes.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class LicenseV2AddResult : GaldaLor.ApiResult {
        /// <summary>
        /// Each list stays null when its wrapper element is missing from the reply, so test both
        /// for null before reading them.
        /// </summary>
        private GaldaLor.Filer.Cluster.LicenseV2.LicenseV2Result[] LicenseV2FailureListField;
        private GaldaLor.Filer.Cluster.LicenseV2.LicenseV2Added[] LicenseV2SuccessListField;
        
        [System.Xml.Serialization.XmlArrayAttribute("license-v2-failure-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("license-v2-result")]
        public GaldaLor.Filer.Cluster.LicenseV2.LicenseV2Result[] LicenseV2FailureList {
            get {
                return this.LicenseV2FailureListField;
            }
            set {
                this.LicenseV2FailureListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("license-v2-success-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("license-v2-added")]
        public GaldaLor.Filer.Cluster.LicenseV2.LicenseV2Added[] LicenseV2SuccessList {
            get {
                return this.LicenseV2SuccessListField;
            }
            set {
                this.LicenseV2SuccessListField = value;
            }
        }
    }
}
