namespace GaldaLor.Filer.Vserver.Lun {
    /// <summary>
    /// Clears the device id set on the target LUN. This API is removed when the committed
    ///  capability level is Cdot 8.3 version.
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("lun-unset-device-id")]
    public class LunUnsetDeviceId : GaldaLor.NaApi<LunUnsetDeviceIdResult> {
        
        /// <summary>
        /// When this is left null, device-id-type is omitted and the default described below,
        /// "ieee-nonconsec", applies.
        /// </summary>
        private string DeviceIdTypeField;
        
        /// <summary>
        /// Path is the only identifier of the target LUN. Errors 13012 and 13010 cover a wrong path
        /// and an offline LUN.
        /// </summary>
        private string PathField;
        
        /// <summary>
        /// Device id type to clear. Possible values: "ieee-nonconsec", "z-os-base". Default value is "ieee-nonconsec".
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("device-id-type")]
        public string DeviceIdType {
            get {
                return this.DeviceIdTypeField;
            }
            set {
                this.DeviceIdTypeField = value;
            }
        }
        
        /// <summary>
        /// Path to the LUN.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
    }
}
