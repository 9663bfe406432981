namespace GaldaLor.Filer.Vserver.Iscsi
{
    using global::System.Xml.Serialization;


    /// <summary>
    /// <para>Returns a list of iSCSI initiators that have
    /// been seen by the target.</para>
    /// </summary>
    [XmlRoot("iscsi-initiator-get-iter")]
    public partial class IscsiInitiatorGetIter : NaApi<IscsiInitiatorGetIterResult>
    {
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;

        /// <summary>
        /// <para>The desired information to be returned (OPTIONAL).  One
        /// IscsiInitiatorListEntryInfo element must be included among
        /// the child elements if this element is used.  Any limiters included
        /// among the IscsiInitiatorListEntryInfo elements serve to define the information
        /// to be returned for all records.</para>
        /// </summary>
        [XmlElement("desired-attributes")]
        public IscsiInitiatorListEntryInfo DesiredAttributes { get; set; }

        /// <summary>
        /// <para>The maximum number of records to return in this call.	Default:
        /// 20</para>
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            // DesiredAttributes and Query share the IscsiInitiatorListEntryInfo type. One selects
            // which fields come back, the other which records match.
            get { return MaxRecordsField; }
            set
            {
                MaxRecordsField = value;
                // Any assignment, null included, raises the flag. For later pages, resend the same
                // Query with Tag set to the previous NextTag until the tag comes back empty.
                MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// <para>A query that specifies which iSCSI Initiator objects are to be returned (OPTIONAL).
        /// The query contains one IscsiInitiatorListEntryInfo element with
        /// limiters set in its child
        /// elements that identify the requested iSCSI Initiator objects.	The
        /// default is to return information for all iSCSI Initiator objects.</para>
        /// </summary>
        [XmlElement("query")]
        public IscsiInitiatorListEntryInfo Query { get; set; }

        /// <summary>
        /// <para>The tag element is used only when paging through a very long
        /// list of output.  In an invocation of this API that is used to retrieve
        /// just the first segment of the list, the tag element is left empty.
        /// When more records are available than the max-records specified on input,
        /// this API returns a non-empty tag element.  The tag element may then be
        /// used as input to the API on the following invocation in order to retrieve
        /// the next segment of the list.</para>
        /// </summary>
        [XmlElement("tag")]
        public string Tag { get; set; }
    }
}
