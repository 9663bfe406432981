using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Options
{
    /// <summary>
    /// The input for options-modify-iter.
    /// <para>
    /// Modifies name, value and/or setability, for pre-existing
    /// options. Returns status and optional failure object for list of
    /// options attempted to be modified. Value and setability may be
    /// set independently. The returned failure list will include the
    /// options not found or failures, otherwise empty.
    /// </para>
    /// </summary>
    [XmlRoot("options-modify-iter")]
    public partial class OptionsModifyIter : NaApi<OptionsModifyIterResult>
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
        private OptionInfo QueryField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private OptionInfo AttributesField;
        /// <summary>
        /// Set to "true" to continue to modify the remaining records after a
        /// failure. If continue-on-failure is set to "true" and the modify
        /// fails for any record, the error is reported and the operation
        /// continues to modify the next record. The default setting is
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
                // The Specified flag is what makes XmlSerializer write the element. It is set on
                // every assignment, including null.
                this.ContinueOnFailureSpecified = true;
            }
        }

        /// <summary>
        /// Sent only once assigned, following the same Specified pattern as the other nullable
        /// members.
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

        [XmlElement("tag")]
        public string Tag
        {
            get { return this.TagField; }
            // Pass the previous result's NextTag to continue the iteration. A null tag is not
            // written.
            set { this.TagField = value; }
        }

        /// <summary>
        /// Query and Attributes share the OptionInfo type. Query selects which options are touched,
        /// and Attributes carries the new values.
        /// </summary>
        [XmlElement("query")]
        public OptionInfo Query
        {
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }

        /// <summary>
        /// The maximum number of records to attempt to modify.
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            get { return this.MaxRecordsField; }
            set
            {
                this.MaxRecordsField = value;
                // Sent only once assigned; otherwise the server picks the limit.
                this.MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// Members left null here are not written. This is how value and setability can be changed
        /// independently of each other.
        /// </summary>
        [XmlElement("attributes")]
        public OptionInfo Attributes
        {
            get { return this.AttributesField; }
            set { this.AttributesField = value; }
        }
    }
}
