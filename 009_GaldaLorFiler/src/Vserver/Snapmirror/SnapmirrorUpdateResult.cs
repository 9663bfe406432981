/*
 * Reply model for snapmirror-update, read from a results root into an ApiResult subclass. Its
 * members match SnapmirrorInitializeResult one for one: error code and message, job id, operation
 * id and status, with Specified flags on the two numbers. SnapmirrorUpdateIterInfo models
 * per-relationship records of the same shape, named without the result- prefix.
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
    /// Results object of snapmirror-update API
    /// </summary>
	[XmlRoot("results")]
	public partial class SnapmirrorUpdateResult : ApiResult
	{
        private Nullable<long> ResultErrorCodeField;
        /// <summary>
        /// Set by XmlSerializer when result-error-code is read, and by the setter on any
        /// assignment.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        private string ResultErrorMessageField;
        /// <summary>
        /// Decimal rather than long, so very large job ids still fit.
        /// </summary>
        private Nullable<decimal> ResultJobidField;
        /// <summary>
        /// True once result-jobid is read or assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        /// <summary>
        /// Plain string; null when the reply omits result-operation-id.
        /// </summary>
        private string ResultOperationIdField;
        /// <summary>
        /// Status arrives as text, and nothing maps it to fixed values.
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
