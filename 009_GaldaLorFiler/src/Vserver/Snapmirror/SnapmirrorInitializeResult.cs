/*
 * Reply model for snapmirror-initialize, read from a results root into an ApiResult subclass. It
 * holds an error code and message, a job id, an operation id and a status string, each optional.
 * The two numeric members use Specified flags, which XmlSerializer sets when their elements
 * appear, so a caller can tell a missing value from a present one by the flag as well as by
 * HasValue.
 */
namespace GaldaLor.Filer.Vserver.Snapmirror
{
	using global::System;
	using global::System.IO;
	using global::System.Xml.Serialization;
	using global::System.Xml;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;

    /// <summary>
    /// Results object of snapmirror-initialize API
    /// </summary>
	[XmlRoot("results")]
	public partial class SnapmirrorInitializeResult : ApiResult
	{
        /// <summary>
        /// Nullable long; it is null and its flag false when the reply has no result-error-code.
        /// </summary>
        private Nullable<long> ResultErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        private string ResultErrorMessageField;
        /// <summary>
        /// Typed as decimal rather than long, so a job id beyond the long range still parses.
        /// </summary>
        private Nullable<decimal> ResultJobidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        private string ResultOperationIdField;
        /// <summary>
        /// Status arrives as free text; compare it against expected values yourself, as no enum
        /// parses it.
        /// </summary>
        private string ResultStatusField;

        /// <summary>
        ///Attribute: result-error-code
        /// </summary>
        [XmlElement("result-error-code")]
        public Nullable<long> ResultErrorCode
        {
            get { return this.ResultErrorCodeField; }
            set
            {
                this.ResultErrorCodeField = value;
                // The setter raises the flag on every assignment, null included.
                this.ResultErrorCodeSpecified = true;
            }
        }


        /// <summary>
        ///Attribute: result-error-message
        /// </summary>
        [XmlElement("result-error-message")]
        public string ResultErrorMessage
        {
            get { return this.ResultErrorMessageField; }
            set { this.ResultErrorMessageField = value; }
        }


        /// <summary>
        ///Attribute: result-jobid
        /// </summary>
        [XmlElement("result-jobid")]
        public Nullable<decimal> ResultJobid
        {
            get { return this.ResultJobidField; }
            set
            {
                this.ResultJobidField = value;
                this.ResultJobidSpecified = true;
            }
        }


        /// <summary>
        ///Attribute: result-operation-id
        /// </summary>
        [XmlElement("result-operation-id")]
        public string ResultOperationId
        {
            get { return this.ResultOperationIdField; }
            set { this.ResultOperationIdField = value; }
        }


        /// <summary>
        ///Attribute: result-status
        /// </summary>
        [XmlElement("result-status")]
        public string ResultStatus
        {
            get { return this.ResultStatusField; }
            set { this.ResultStatusField = value; }
        }


	}
}
