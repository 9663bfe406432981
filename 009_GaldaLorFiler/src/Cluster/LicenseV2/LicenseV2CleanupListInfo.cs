namespace GaldaLor.Filer.Cluster.LicenseV2 {
    using System = global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// List the licenses that can be cleaned up.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("license-v2-cleanup-list-info")]
    public class LicenseV2CleanupListInfo : GaldaLor.NaApi<GaldaLor.Filer.Cluster.LicenseV2.LicenseV2CleanupListInfoResult> {
    }
    
    /// <summary>
    /// Result of listing the licenses that can be cleaned up.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class LicenseV2CleanupListInfoResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.LicenseV2.LicenseV2Cleanup[] LicensesField;
        
        /// <summary>
        /// Null, not empty, when the reply carries no licenses element. Check for null before
        /// iterating. The request itself sends no parameters.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("licenses")]
        [System.Xml.Serialization.XmlArrayItemAttribute("license-v2-cleanup")]
        public GaldaLor.Filer.Cluster.LicenseV2.LicenseV2Cleanup[] Licenses {
            get {
                return this.LicensesField;
            }
            set {
                this.LicensesField = value;
            }
        }
    }
}
