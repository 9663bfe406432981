using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Options
{
    /// <summary>
    /// The output for options-modify-iter.
    /// <para>
    /// Modifies name, value and/or setability, for pre-existing
    /// options. Returns status and optional failure object for list of
    /// options attempted to be modified. Value and setability may be
    /// set independently. The returned failure list will include the
    /// options not found or failures, otherwise empty.
    /// </para>
    /// </summary>
    [XmlRoot("results")]
    public partial class OptionsModifyIterResult : ApiResult
    {
        private long? NumFailedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private long? NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        private string NextTagField;
        private OptionsModifyIterInfo[] FailureListField;
        private OptionsModifyIterInfo[] SuccessListField;
        /// <summary>
        /// The total number of records where the modify failed.  If
        /// return-failed-records is set to "true", then
        /// failed-records-ptr will contain records for num-failed
        /// number of objects where the failure(s) occurred.
        /// </summary>
        [XmlElement("num-failed")]
        public long? NumFailed
        {
            get { return this.NumFailedField; }
            set
            {
                this.NumFailedField = value;
                // Reported whether or not the return-*-list flags were set. The lists are filled
                // only when requested.
                this.NumFailedSpecified = true;
            }
        }

        /// <summary>
        /// The total number of records where the modify succeeded. If
        /// return-success-list is set to "true", then
        /// success-records-ptr will contain records for
        /// number-succeeded number of objects that were successfully
        /// modified.
        /// </summary>
        [XmlElement("num-succeeded")]
        public long? NumSucceeded
        {
            get { return this.NumSucceededField; }
            set
            {
                this.NumSucceededField = value;
                this.NumSucceededSpecified = true;
            }
        }

        /// <summary>
        /// Tag value to be passed into the next iteration of
        /// options-modify-iter.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            // Null when the response has no next-tag element.
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
        }

        /// <summary>
        /// List of failed records. If return-failure-list is set to
        /// "true", the failed-records-ptr will contain records of.
        /// </summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("options-modify-iter-info")]
        public OptionsModifyIterInfo[] FailureList
        {
            // Per the summary, options that were not found land here too. Null when no
            // failure-list element is present.
            get { return this.FailureListField; }
            set { this.FailureListField = value; }
        }

        /// <summary>
        /// List of success records.  If return-success-list is set to
        /// "true", the success-records-ptr will contain success records
        /// of.
        /// </summary>
        [XmlArray("success-list")]
        [XmlArrayItem("options-modify-iter-info")]
        public OptionsModifyIterInfo[] SuccessList
        {
            // Shares its item element name with FailureList. Only the wrapper element tells the
            // two apart.
            get { return this.SuccessListField; }
            set { this.SuccessListField = value; }
        }
    }
}
