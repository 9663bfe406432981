namespace GaldaLor.Filer.Vserver.Lun {
    /// <summary>
    /// Results from call to function LunUnsetDeviceId
    /// Possible errors: 
    ///  13007: Another LUN exists with the same id for another path.
    ///  13010: LUN is offline.
    ///  13012: A LUN not found at specified path.
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("results")]
    public class LunUnsetDeviceIdResult : GaldaLor.ApiResult {
        /// <summary>
        /// Kept for XmlSerializer. This call returns no payload.
        /// </summary>
        public LunUnsetDeviceIdResult() {
        }
    }
}
