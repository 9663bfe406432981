/*
 * Per-volume outcome record under the volume-modify-iter-async-info root, derived from
 * NaSerializable. It pairs a VolumeAttributes key with an error code and message, a job id and a
 * status string. The code and the job id carry Specified flags, and the other members are present
 * when non-null.
 */
namespace GaldaLor.Filer.Vserver.Volume
{
	using global::System;
	using global::System.IO;
	using global::System.Xml.Serialization;
	using global::System.Xml;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;
    
    
    /// <summary>
    ///Important details about a volume that was potentially affected by a bulk operation.
    /// </summary>
    [XmlRoot("volume-modify-iter-async-info")]
    public partial class VolumeModifyIterAsyncInfo : NaSerializable
    {
        private Nullable<long> ErrorCodeField;
        /// <summary>
        /// Set when error-code is read or assigned; false means the element never appeared and was
        /// never set.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        /// <summary>
        /// Decimal job id, the same type as the job ids in the snapmirror result models.
        /// </summary>
        private Nullable<decimal> JobidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobidSpecified;
        private string StatusField;
        /// <summary>
        /// Nested VolumeAttributes read from volume-key; null when that element is missing.
        /// </summary>
        private VolumeAttributes VolumeKeyField;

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
                // Assignment raises the flag even for null.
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
        ///Attribute: status
        /// </summary>
        [XmlElement("status")]
        public string Status
        {
            get { return this.StatusField; }
            set { this.StatusField = value; }
        }


        /// <summary>
        ///Attribute: volume-key
        /// </summary>
        [XmlElement("volume-key")]
        public VolumeAttributes VolumeKey
        {
            get { return this.VolumeKeyField; }
            set { this.VolumeKeyField = value; }
        }


	}


}
