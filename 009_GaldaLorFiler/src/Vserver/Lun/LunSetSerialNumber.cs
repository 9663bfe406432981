namespace GaldaLor.Filer.Vserver.Lun {
    /// <summary>
    /// Sets or clears a serial number on the target LUN. The serial
    ///  number is a 12-character string consisting only of the [A-Za-z0-9]
    ///  character range.
    /// 
    ///  The "serial-number" element must be an empty string if clearing
    ///  a previously-set serial number. If setting a new serial number, the
    ///  "serial-number" element must consist of 12 characters in the
    ///  [A-Za-z0-9] character range.
    /// 
    ///  If the supplied "path" refers to a LUN that is serial-number
    ///  capable, the operation succeeds. If a LUN is not "serial-number"
    ///  capable, an ENODEV is returned.
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("lun-set-serial-number")]
    public class LunSetSerialNumber : GaldaLor.NaApi<LunSetSerialNumberResult> {
        
        /// <summary>
        /// Path selects the LUN. A LUN that cannot hold a serial number fails with error 9, not
        /// with a validation error.
        /// </summary>
        private string PathField;
        
        /// <summary>
        /// A null value leaves the element out entirely, which is not the documented clearing
        /// request. "Ab3xYz901234" is a valid value: 12 characters, all in [A-Za-z0-9]. The setter
        /// checks nothing.
        /// </summary>
        private string SerialNumberField;
        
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
        
        /// <summary>
        /// The serial number value. An unset serial number is
        /// specified with an empty string. A user-provided serial number
        /// must consist of exactly 12 characters that fall in the
        /// set of [A-Za-z0-9].
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("serial-number")]
        public string SerialNumber {
            get {
                return this.SerialNumberField;
            }
            set {
                this.SerialNumberField = value;
            }
        }
    }
}
