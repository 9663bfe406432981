using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Quota
{
    /// <summary>
    /// The output for quota-policy-delete-iter.
    /// <para>
    /// Deletes Quota policy. A policy is a collection of quota
    /// rules. You can delete the cluster's or a Vserver's policy by
    /// using this API. When a policy is deleted, all the rules that
    /// it contained are also deleted. If the policy being deleted was
    /// the assigned policy for the Vserver, then the assigned policy
    /// becomes 'default'.
    /// </para>
    /// </summary>
    [XmlRoot("results")]
    public partial class QuotaPolicyDeleteIterResult : ApiResult
    {
        private long? NumFailedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private long? NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        private string NextTagField;
        private QuotaPolicyDeleteIterInfo[] FailureListField;
        private QuotaPolicyDeleteIterInfo[] SuccessListField;
        /// <summary>
        /// The total number of records where the delete failed.  If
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
                // Counts are filled whether or not any list was requested. The lists stay empty or
                // absent unless their flags were true.
                this.NumFailedSpecified = true;
            }
        }

        /// <summary>
        /// The total number of records where the delete succeeded. If
        /// return-success-list is set to "true", then
        /// success-records-ptr will contain records for
        /// number-succeeded number of objects that were successfully
        /// deleted.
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
        /// quota-policy-delete-iter.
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
        [XmlArrayItem("quota-policy-delete-iter-info")]
        public QuotaPolicyDeleteIterInfo[] FailureList
        {
            // Null when no failure-list element arrives. Check it before iterating, even if
            // NumFailed is non-zero.
            get { return this.FailureListField; }
            set { this.FailureListField = value; }
        }

        /// <summary>
        /// List of success records.  If return-success-list is set to
        /// "true", the success-records-ptr will contain success records
        /// of.
        /// </summary>
        [XmlArray("success-list")]
        [XmlArrayItem("quota-policy-delete-iter-info")]
        public QuotaPolicyDeleteIterInfo[] SuccessList
        {
            // Uses the same item element name as the failure list. Only the wrapper element
            // distinguishes success from failure.
            get { return this.SuccessListField; }
            set { this.SuccessListField = value; }
        }
    }
}
