namespace GaldaLor.Filer.Vserver.Lun {
    /// <summary>
    /// Results from call to function LunSetSerialNumber
    /// Possible errors: 
    ///  5: Invalid input. Invalid serial number specified.
    ///  9: No such device.
    ///  13006: Invalid LUN path.
    ///  13017: Generic serial number error.
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("results")]
    public class LunSetSerialNumberResult : GaldaLor.ApiResult {
        /// <summary>
        /// No payload. The outcome comes back through the error codes listed above.
        /// </summary>
        public LunSetSerialNumberResult() {
        }
    }
}
