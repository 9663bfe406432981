/*
 * Holds the results reply of the asynchronous volume destroy call, with the same four elements as
 * the create reply: job id, status, error code and error message. The nullable error code and job
 * id each pair with an XmlIgnore Specified flag that their setters set on any assignment and never
 * clear.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;



namespace GaldaLor.Filer.Vserver.Volume {
    /// <summary>
    /// Raw response for the [<see cref="VolumeDestroyAsync"/>].
    /// </summary>
    [XmlRoot("results")]
    public partial class VolumeDestroyAsyncResult: ApiResult {
        private long? ResultErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        private string ResultErrorMessageField;
        private decimal? ResultJobidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        private string ResultStatusField;
        /// <summary>
        /// When the reply has no such element, this stays null and ResultErrorCodeSpecified stays
        /// false, which lets a caller tell a missing code from a zero one.
        /// </summary>
        [XmlElement("result-error-code")]
        public long? ResultErrorCode {
            get {
                return this.ResultErrorCodeField;
            }
            set {
                this.ResultErrorCodeField = value;
                this.ResultErrorCodeSpecified = true;
            }
        }

        [XmlElement("result-error-message")]
        public string ResultErrorMessage {
            get {
                return this.ResultErrorMessageField;
            }
            set {
                this.ResultErrorMessageField = value;
            }
        }

        [XmlElement("result-jobid")]
        public decimal? ResultJobid {
            get {
                return this.ResultJobidField;
            }
            set {
                this.ResultJobidField = value;
                this.ResultJobidSpecified = true;
            }
        }

        [XmlElement("result-status")]
        public string ResultStatus {
            get {
                return this.ResultStatusField;
            }
            set {
                this.ResultStatusField = value;
            }
        }
    }
}
