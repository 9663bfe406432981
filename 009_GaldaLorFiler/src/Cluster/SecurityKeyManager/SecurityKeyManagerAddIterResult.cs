using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.SecurityKeyManager
{
    /// <summary>
    /// The output for security-key-manager-add-iter.
    /// <para>
    /// Asynchronously add key-manager(s) with given authentication details.
    /// </para>
    /// </summary>
    [XmlRoot("results")]
    public partial class SecurityKeyManagerAddIterResult : ApiResult
    {
        private long? NumFailedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private long? NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        private string NextTagField;
        private SecurityKeyManagerAddIterInfo[] FailureListField;
        private SecurityKeyManagerAddIterInfo[] SuccessListField;
        /// <summary>
        /// The total number of records where the add failed.  If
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
                // The counts are reported whether or not the return-*-list flags were set. The
                // matching list is filled only when its flag was true.
                this.NumFailedSpecified = true;
            }
        }

        /// <summary>
        /// The total number of records where the add succeeded. If
        /// return-success-list is set to "true", then
        /// success-records-ptr will contain records for
        /// number-succeeded number of objects that were successfully
        /// added.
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
        /// security-key-manager-add-iter.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            // Stays null when the response carries no next-tag element.
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
        }

        /// <summary>
        /// List of failed records. If return-failure-list is set to
        /// "true", the failed-records-ptr will contain records of.
        /// </summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("security-key-manager-add-iter-info")]
        public SecurityKeyManagerAddIterInfo[] FailureList
        {
            // Null when the response has no failure-list element. Check it before iterating, even
            // when NumFailed is above zero.
            get { return this.FailureListField; }
            set { this.FailureListField = value; }
        }

        /// <summary>
        /// List of success records.  If return-success-list is set to
        /// "true", the success-records-ptr will contain success records
        /// of.
        /// </summary>
        [XmlArray("success-list")]
        [XmlArrayItem("security-key-manager-add-iter-info")]
        public SecurityKeyManagerAddIterInfo[] SuccessList
        {
            // Each success entry shares the item type and element name with the failure list. Only
            // the wrapper element tells the two lists apart.
            get { return this.SuccessListField; }
            set { this.SuccessListField = value; }
        }
    }
}
