using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Quota
{
    /// <summary>
    /// The input for quota-policy-delete-iter.
    /// <para>
    /// Deletes Quota policy. A policy is a collection of quota
    /// rules. You can delete the cluster's or a Vserver's policy by
    /// using this API. When a policy is deleted, all the rules that
    /// it contained are also deleted. If the policy being deleted was
    /// the assigned policy for the Vserver, then the assigned policy
    /// becomes 'default'.
    /// </para>
    /// </summary>
    [XmlRoot("quota-policy-delete-iter")]
    public partial class QuotaPolicyDeleteIter : NaApi<QuotaPolicyDeleteIterResult>
    {
        private bool? ContinueOnFailureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        private long? MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private bool? ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        private bool? ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private string TagField;
        private QuotaPolicyInfo QueryField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        /// <summary>
        /// Set to "true" to continue to attempt deletion for the
        /// remaining records after a failure. If
        /// continue-on-failure is set to "true" and the delete
        /// fails for any record, the error is reported and the
        /// operation continues to delete the next record. The
        /// default setting is "false", which will cause the
        /// operation to stop after the first failure occurs.
        /// </summary>
        [XmlElement("continue-on-failure")]
        public bool? ContinueOnFailure
        {
            get { return this.ContinueOnFailureField; }
            set
            {
                this.ContinueOnFailureField = value;
                // The Specified flag is what lets XmlSerializer emit this element. Assigning any
                // value, null included, marks it for output.
                this.ContinueOnFailureSpecified = true;
            }
        }

        /// <summary>
        /// Sent only once assigned, using the same Specified pattern as the other nullable members.
        /// </summary>
        [XmlElement("max-failure-count")]
        public long? MaxFailureCount
        {
            get { return this.MaxFailureCountField; }
            set
            {
                this.MaxFailureCountField = value;
                this.MaxFailureCountSpecified = true;
            }
        }

        /// <summary>
        /// Set to "true" to return the list of successful records.
        /// Default is "false", which means that no list will be
        /// returned. Specifying "false" will cause the Tag field to be
        /// ignored and any existing unread list of results for this
        /// iterator to be deleted.
        /// </summary>
        [XmlElement("return-success-list")]
        public bool? ReturnSuccessList
        {
            get { return this.ReturnSuccessListField; }
            set
            {
                this.ReturnSuccessListField = value;
                this.ReturnSuccessListSpecified = true;
            }
        }

        /// <summary>
        /// Set to "true" to return the list of failed records.
        /// Default is "false", which means that no list will be
        /// returned.
        /// </summary>
        [XmlElement("return-failure-list")]
        public bool? ReturnFailureList
        {
            get { return this.ReturnFailureListField; }
            set
            {
                this.ReturnFailureListField = value;
                this.ReturnFailureListSpecified = true;
            }
        }

        /// <summary>
        /// Carry the previous result's NextTag here to resume the iteration. Leave it null on the
        /// first call.
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            get { return this.TagField; }
            set { this.TagField = value; }
        }

        /// <summary>
        /// Every policy that matches is deleted together with its rules. A broad query can also
        /// remove a Vserver's assigned policy, which then falls back to 'default'.
        /// </summary>
        [XmlElement("query")]
        public QuotaPolicyInfo Query
        {
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }

        /// <summary>
        /// The maximum number of records to attempt to delete.
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            get { return this.MaxRecordsField; }
            set
            {
                this.MaxRecordsField = value;
                // Marks the element for output. Leaving the property unassigned lets the server
                // apply its own limit.
                this.MaxRecordsSpecified = true;
            }
        }
    }
}
