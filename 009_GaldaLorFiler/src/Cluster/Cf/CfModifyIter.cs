/*
 * Shapes a cf-modify-iter request and its results element for the XML serializer. The request
 * holds a query record and an attributes record, both of type OptionsRelatedInfoModify, plus
 * optional limits, switches and a tag. The result returns success and failure counts and optional
 * lists of CfModifyIterInfo items. Every nullable request member has a Specified flag that its
 * setter raises, so the request carries only what a caller has set.
 */
namespace GaldaLor.Filer.Cluster.Cf
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// Modify high-availability (HA) configuration failover options between the
    /// local and partner node in Cluster Mode.
    /// </summary>
    [XmlRoot("cf-modify-iter")]
    public partial class CfModifyIter : NaApi<CfModifyIterResult>
    {
        /// <summary>
        /// Attributes and Query share a type; assigning the same instance to both sends identical
        /// content under both elements.
        /// </summary>
        private OptionsRelatedInfoModify AttributesField;
        private bool? ContinueOnFailureField;
        /// <summary>
        /// ContinueOnFailure, MaxFailureCount, MaxRecords and the two list switches are sent only
        /// once assigned, since each Specified flag starts false.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        private long? MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private OptionsRelatedInfoModify QueryField;
        private bool? ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private bool? ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        private string TagField;
        /// <summary>
        /// The Attributes property
        /// </summary>
        [XmlElement("attributes")]
        public OptionsRelatedInfoModify Attributes
        {
            get { return this.AttributesField; }
            set { this.AttributesField = value; }
        }

        /// <summary>
        /// The ContinueOnFailure property
        /// </summary>
        [XmlElement("continue-on-failure")]
        public bool? ContinueOnFailure
        {
            get { return this.ContinueOnFailureField; }
            set
            {
                this.ContinueOnFailureField = value;
                // Assigning false still raises the flag, so an explicit false is sent, which is
                // not the same as leaving the element out.
                this.ContinueOnFailureSpecified = true;
            }
        }

        /// <summary>
        /// The MaxFailureCount property
        /// </summary>
        [XmlElement("max-failure-count")]
        public long? MaxFailureCount
        {
            get { return this.MaxFailureCountField; }
            set
            {
                this.MaxFailureCountField = value;
                // No range is checked. Zero or a negative count is written as given;
                // MaxFailureCount = 0 produces <max-failure-count>0</max-failure-count>.
                this.MaxFailureCountSpecified = true;
            }
        }

        /// <summary>
        /// The MaxRecords property
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            get { return this.MaxRecordsField; }
            set
            {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// The Query property
        /// </summary>
        [XmlElement("query")]
        public OptionsRelatedInfoModify Query
        {
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }

        /// <summary>
        /// The ReturnFailureList property
        /// </summary>
        [XmlElement("return-failure-list")]
        public bool? ReturnFailureList
        {
            get { return this.ReturnFailureListField; }
            set
            {
                this.ReturnFailureListField = value;
                // ReturnFailureList and ReturnSuccessList are independent; setting one does not
                // set the other.
                this.ReturnFailureListSpecified = true;
            }
        }

        /// <summary>
        /// The ReturnSuccessList property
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
        /// The Tag property
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            get { return this.TagField; }
            set { this.TagField = value; }
        }
    }

    /// <summary>
    /// The Cf Modify Iter Result object
    /// </summary>
    [XmlRoot("results")]
    public partial class CfModifyIterResult : ApiResult
    {
        /// <summary>
        /// FailureList and SuccessList use the same CfModifyIterInfo item type and the same
        /// cf-modify-iter-info item name; only their wrapper element differs.
        /// </summary>
        private CfModifyIterInfo[] FailureListField;
        private string NextTagField;
        private long? NumFailedField;
        /// <summary>
        /// NumFailed and NumSucceeded do have Specified flags, so parsing sets each flag only when
        /// its element is present. This lets a reader tell a missing count from a reported one.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private long? NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        private CfModifyIterInfo[] SuccessListField;
        /// <summary>
        /// The FailureList property
        /// </summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("cf-modify-iter-info")]
        public CfModifyIterInfo[] FailureList
        {
            get { return this.FailureListField; }
            set { this.FailureListField = value; }
        }

        /// <summary>
        /// The NextTag property
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
        }

        /// <summary>
        /// The NumFailed property
        /// </summary>
        [XmlElement("num-failed")]
        public long? NumFailed
        {
            get { return this.NumFailedField; }
            set
            {
                this.NumFailedField = value;
                // These counts are not checked against the lengths of FailureList or SuccessList;
                // a response without the lists can still carry the numbers.
                this.NumFailedSpecified = true;
            }
        }

        /// <summary>
        /// The NumSucceeded property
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
        /// The SuccessList property
        /// </summary>
        [XmlArray("success-list")]
        [XmlArrayItem("cf-modify-iter-info")]
        public CfModifyIterInfo[] SuccessList
        {
            // A null SuccessList means no success-list wrapper was read; an empty wrapper gives a
            // zero-length array.
            get { return this.SuccessListField; }
            set { this.SuccessListField = value; }
        }
    }
}
