namespace GaldaLor.Filer.Vserver.Iscsi {
    /// <summary>
    /// Results from call to function IscsiIsnsConfig
    /// Possible errors: 
    ///  9045: Primary iSNS Server change not permitted due to multipath configuration change.
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("results")]
    public class IscsiIsnsConfigResult : GaldaLor.ApiResult {
        /// <summary>
        /// No payload. Error 9045 is the refusal that Force overrides.
        /// </summary>
        public IscsiIsnsConfigResult() {
        }
    }
}
