namespace GaldaLor.Filer.Vserver.Iscsi
{
    using global::System.Xml.Serialization;


    /// <summary>
    /// <para>Returns a list of iSCSI interfaces that are enabled or
    /// disabled for sending iSCSI commands.</para>
    /// </summary>
    [XmlRoot("iscsi-interface-accesslist-get-iter")]
    public partial class IscsiInterfaceAccesslistGetIter : NaApi<IscsiInterfaceAccesslistGetIterResult>
    {
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        /// <summary>
        /// <para>The desired information to be returned (OPTIONAL).  One
        /// IscsiInterfaceAccesslistEntryInfo element must be included among
        /// the child elements if this element is used.  Any limiters included
        /// among the IscsiInterfaceAccesslistEntryInfo elements
        /// serve to define the information
        /// to be returned for all records.</para>
        /// </summary>
        [XmlElement("desired-attributes")]
        public IscsiInterfaceAccesslistEntryInfo DesiredAttributes { get; set; }

        /// <summary>
        /// <para>The maximum number of records to return in this call.	Default:
        /// 20</para>
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            // Setting the value through this setter raises the flag. Leaving it unassigned lets
            // the server apply its default of 20 records.
            get { return MaxRecordsField; }
            set
            {
                MaxRecordsField = value;
                // Example: with 45 matching entries and MaxRecords of 20, three calls return 20,
                // 20 and 5 records. The first two results carry a non-empty NextTag to pass back
                // as Tag, and the last carries an empty one. Keep Query unchanged between pages.
                MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// <para>A query that specifies which iSCSI Interface Accesslist objects are
        /// to be returned (OPTIONAL).	The
        /// query contains one IscsiInterfaceAccesslistEntryInfo element with
        /// limiters set in its child
        /// elements that identify the requested iSCSI Interface Accesslist objects.	The
        /// default is to return information for all iSCSI Interface Accesslist objects.</para>
        /// </summary>
        [XmlElement("query")]
        public IscsiInterfaceAccesslistEntryInfo Query { get; set; }

        /// <summary>
        /// <para>The tag element is used only when paging through a very long
        /// list of output.  In an invocation of this API that is used to retrieve
        /// just the first segment of the list, the tag element is left empty.
        /// When more records are available than the max-records specified on input,
        /// this API returns a non-empty tag element.  The tag element may then
        /// be used as input to the API on the following invocation in order to
        /// retrieve the next segment of the list.</para>
        /// </summary>
        [XmlElement("tag")]
        public string Tag { get; set; }
    }
}
