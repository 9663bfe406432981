using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.SecurityKeyManager
{
    /// <summary>
    /// The input for security-key-manager-add-iter.
    /// <para>
    /// Asynchronously add key-manager(s) with given authentication details.
    /// </para>
    /// </summary>
    [XmlRoot("security-key-manager-add-iter")]
    public partial class SecurityKeyManagerAddIter : NaApi<SecurityKeyManagerAddIterResult>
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
        private KeyManagerInfo QueryField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        /// <summary>
        /// Set to "true" to continue to add the remaining records after a
        /// failure. If continue-on-failure is set to "true" and the add
        /// fails for any record, the error is reported and the operation
        /// continues to add the next record. The default setting is
        /// "false", which will cause the operation to stop after the first
        /// failure occurs.
        /// </summary>
        [XmlElement("continue-on-failure")]
        public bool? ContinueOnFailure
        {
            get { return this.ContinueOnFailureField; }
            set
            {
                this.ContinueOnFailureField = value;
                // The Specified flag is what makes XmlSerializer write this element, so a value
                // assigned here is sent and an unassigned one is left out. Every assignment sets
                // the flag, including null.
                this.ContinueOnFailureSpecified = true;
            }
        }

        /// <summary>
        /// Follows the same Specified pattern as the other nullable members, so the element is sent
        /// only after the property has been assigned.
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
        /// Send the NextTag of the previous result here to continue the same iteration. A null
        /// string is not written, so the first call can leave it unset.
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            get { return this.TagField; }
            set { this.TagField = value; }
        }

        /// <summary>
        /// Only records that match this query are acted on. A null query is not written into the
        /// request.
        /// </summary>
        [XmlElement("query")]
        public KeyManagerInfo Query
        {
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }

        /// <summary>
        /// The maximum number of records to attempt to add.
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            get { return this.MaxRecordsField; }
            set
            {
                this.MaxRecordsField = value;
                // Like the other nullable numbers, this is sent only once assigned. Leaving it
                // unset lets the server choose the limit.
                this.MaxRecordsSpecified = true;
            }
        }
    }
}
