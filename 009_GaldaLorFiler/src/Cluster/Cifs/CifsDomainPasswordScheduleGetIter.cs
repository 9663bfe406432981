namespace GaldaLor.Filer.Cluster.Cifs
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// Obtain the schedule that each Vserver uses to periodically change its
    /// machine account's password in the Active Directory domain.
    /// </summary>
    [XmlRoot("cifs-domain-password-schedule-get-iter")]
    public partial class CifsDomainPasswordScheduleGetIter : NaApi<CifsDomainPasswordScheduleGetIterResult>
    {
        private CifsDomainPasswordSchedule DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private CifsDomainPasswordSchedule QueryField;
        private string TagField;
        /// <summary>
        /// The DesiredAttributes property
        /// </summary>
        [XmlElement("desired-attributes")]
        public CifsDomainPasswordSchedule DesiredAttributes
        {
            // A null value leaves the desired-attributes element out of the request. No Specified
            // flag is raised here, so the reference alone decides whether the element is written.
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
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
                // Assigning any value, null included, raises MaxRecordsSpecified. Nothing in this
                // class lowers the flag again, so once it is set the element stays marked as
                // supplied.
                this.MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// The Query property
        /// </summary>
        [XmlElement("query")]
        public CifsDomainPasswordSchedule Query
        {
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }

        /// <summary>
        /// The Tag property
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            // Paired with NextTag on the result. A null value leaves the tag element out of the
            // request.
            get { return this.TagField; }
            set { this.TagField = value; }
        }
    }

    /// <summary>
    /// The Cifs Domain Password Schedule Get Iter Result object
    /// </summary>
    [XmlRoot("results")]
    public partial class CifsDomainPasswordScheduleGetIterResult : ApiResult
    {
        private CifsDomainPasswordSchedule[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// The AttributesList property
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("cifs-domain-password-schedule")]
        public CifsDomainPasswordSchedule[] AttributesList
        {
            // Reads <attributes-list><cifs-domain-password-schedule/>…</attributes-list>, with one
            // array entry per child element. The setter stores null as given, so check for null
            // before iterating.
            get { return this.AttributesListField; }
            set { this.AttributesListField = value; }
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
        /// The NumRecords property
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords
        {
            get { return this.NumRecordsField; }
            // Unlike MaxRecords on the request, assigning this raises no Specified flag.
            set { this.NumRecordsField = value; }
        }
    }
}
