/*
 * Holds the results reply of the asynchronous volume create call: a job id and a status string,
 * plus an error code and message when the reply reports them. The error code and job id are
 * nullable value types. Each has a Specified flag that its setter raises and that controls whether
 * XmlSerializer writes the element.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;



namespace GaldaLor.Filer.Vserver.Volume {
    [XmlRoot("results")]
    public partial class VolumeCreateAsyncResult: ApiResult {
        private long? ResultErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        private string ResultErrorMessageField;
        private decimal? ResultJobidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        private string ResultStatusField;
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

        /// <summary>
        /// This is a decimal rather than an integer type, so a job id parsed from the reply is kept
        /// without narrowing to long.
        /// </summary>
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
