/*
 * One XML record under lock-break-iter-info, pairing a LockInfo key with an optional error code
 * and error message.
 */
namespace GaldaLor.Filer.Vserver.Lock {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("lock-break-iter-info")]
    public partial class LockBreakIterInfo : NaSerializable {
        /// <summary>
        /// Set true when error-code is present on read, or when the ErrorCode setter runs; while it
        /// is false, the code is left out on write.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        
        /// <summary>
        /// Nullable, so a record without error-code reads back as null instead of 0.
        /// </summary>
        private long? errorCodeField;
        
        private string errorMessageField;
        
        private LockInfo lockKeyField;
        
        public LockBreakIterInfo() {
        }
        
        [XmlElement("error-code")]
        public long? ErrorCode {
            get {
                return this.errorCodeField;
            }
            set {
                this.errorCodeField = value;
                this.ErrorCodeSpecified = true;
            }
        }
        
        [XmlElement("error-message")]
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        [XmlElement("lock-key")]
        public LockInfo LockKey {
            get {
                return this.lockKeyField;
            }
            set {
                this.lockKeyField = value;
            }
        }
    }
}
