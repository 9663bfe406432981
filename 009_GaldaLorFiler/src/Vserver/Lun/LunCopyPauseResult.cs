namespace GaldaLor.Filer.Vserver.Lun {
    /// <summary>
    /// Results from call to function LunCopyPause
    /// Possible errors: 
    ///  13000: LUN copy operation not found.
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("results")]
    public class LunCopyPauseResult : GaldaLor.ApiResult {
        /// <summary>
        /// No payload. Error 13000 means no copy operation matched.
        /// </summary>
        public LunCopyPauseResult() {
        }
    }
}
