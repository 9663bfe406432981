/*
 * Deserializes the reply to SisDisableAsync: a status string, an error code and message, and a job
 * id. The two numeric members have Specified flags, which XmlSerializer raises when the element is
 * present. A reply without result-jobid therefore leaves both ResultJobid null and
 * ResultJobidSpecified false.
 */
namespace GaldaLor.Filer.Vserver.Sis {
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SisDisableAsyncResult : ApiResult {
        /// <summary>
        /// False after reading a reply with no result-error-code element. It is true once that
        /// element was read or the setter ran.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        /// <summary>
        /// Tracks whether result-jobid was present, separately from the error code flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        private long? resultErrorCodeField;
        
        private string resultErrorMessageField;
        
        private decimal? resultJobidField;
        
        private string resultStatusField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("result-error-code")]
        public long? ResultErrorCode {
            get {
                return this.resultErrorCodeField;
            }
            set {
                this.resultErrorCodeField = value;
                ResultErrorCodeSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("result-error-message")]
        public string ResultErrorMessage {
            get {
                return this.resultErrorMessageField;
            }
            set {
                this.resultErrorMessageField = value;
            }
        }
        
        /// <summary>
        /// Typed decimal? rather than long?, so an integer job id above long.MaxValue
        /// (9223372036854775807) still parses.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("result-jobid")]
        public decimal? ResultJobid {
            get {
                return this.resultJobidField;
            }
            set {
                this.resultJobidField = value;
                ResultJobidSpecified = true;
            }
        }
        
        /// <summary>
        /// The status stays a raw string. Nothing here maps it to an enum or checks it against
        /// ResultErrorCode.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("result-status")]
        public string ResultStatus {
            get {
                return this.resultStatusField;
            }
            set {
                this.resultStatusField = value;
            }
        }
    }
}
