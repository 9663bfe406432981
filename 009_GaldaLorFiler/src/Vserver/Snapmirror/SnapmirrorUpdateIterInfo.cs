/*
 * Per-relationship record for an iterative snapmirror update, serialized under
 * snapmirror-update-iter-info and derived from NaSerializable. It pairs a SnapmirrorInfo key with
 * the outcome fields seen in SnapmirrorUpdateResult, named without the result- prefix: error code
 * and message, job id, operation id and status. The numeric members carry Specified flags, and the
 * rest are present when non-null.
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
    ///The information returned by the iterative SnapMirror update.
    /// </summary>
    [XmlRoot("snapmirror-update-iter-info")]
    public partial class SnapmirrorUpdateIterInfo : NaSerializable
    {
        /// <summary>
        /// Null, with the flag false, when no error-code element was read.
        /// </summary>
        private Nullable<long> ErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        /// <summary>
        /// Decimal, matching the result-jobid type in SnapmirrorUpdateResult.
        /// </summary>
        private Nullable<decimal> JobidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobidSpecified;
        private string ResultOperationIdField;
        /// <summary>
        /// Nested SnapmirrorInfo element read from snapmirror-key; null when that element is
        /// absent.
        /// </summary>
        private SnapmirrorInfo SnapmirrorKeyField;
        /// <summary>
        /// Free-text status string with no parsing here.
        /// </summary>
        private string StatusField;

        /// <summary>
        ///Attribute: error-code
        /// </summary>
        [XmlElement("error-code")]
        public Nullable<long> ErrorCode
        {
            get { return this.ErrorCodeField; }
            set
            {
                this.ErrorCodeField = value;
                // Any assignment raises the flag, even one of null.
                this.ErrorCodeSpecified = true;
            }
        }


        /// <summary>
        ///Attribute: error-message
        /// </summary>
        [XmlElement("error-message")]
        public string ErrorMessage
        {
            get { return this.ErrorMessageField; }
            set { this.ErrorMessageField = value; }
        }


        /// <summary>
        ///Attribute: jobid
        /// </summary>
        [XmlElement("jobid")]
        public Nullable<decimal> Jobid
        {
            get { return this.JobidField; }
            set
            {
                this.JobidField = value;
                this.JobidSpecified = true;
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
        ///Attribute: snapmirror-key
        /// </summary>
        [XmlElement("snapmirror-key")]
        public SnapmirrorInfo SnapmirrorKey
        {
            get { return this.SnapmirrorKeyField; }
            set { this.SnapmirrorKeyField = value; }
        }


        /// <summary>
        ///Attribute: status
        /// </summary>
        [XmlElement("status")]
        public string Status
        {
            get { return this.StatusField; }
            set { this.StatusField = value; }
        }


	}


}
