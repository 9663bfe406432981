namespace GaldaLor.Filer.Vserver.Nameservice
{
    using global::System.Xml.Serialization;


    /// <summary>
    /// <para>Returns Dns Statistics for each configured and unconfigured
    /// Vserver.</para>
    /// </summary>
    [XmlRoot("name-service-dns-statistics-get-iter")]
    public partial class NameServiceDnsStatisticsGetIter : NaApi<NameServiceDnsStatisticsGetIterResult>
    {
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;

        /// <summary>
        /// <para>The desired information to be returned (OPTIONAL). One
        /// NetworkServiceDnsStatistics element must be included
        /// among the child elements if this element is used. Any
        /// limiters included among the NetworkServiceDnsStatistics elements serve to
        /// define the information to be returned for all records.</para>
        /// </summary>
        [XmlElement("desired-attributes")]
        public NameserviceDnsStatistics DesiredAttributes { get; set; }

        /// <summary>
        /// <para>The maximum number of records to return in this call.	Default:
        /// 20</para>
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            // Only assignment through this setter raises the flag. Leaving the property alone is
            // the way to fall back on the server default of 20 records per call.
            get { return MaxRecordsField; }
            set
            {
                MaxRecordsField = value;
                // Paging: copy NextTag from each result into Tag and send the same Query again,
                // stopping when NextTag comes back empty.
                MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// <para>A query that specifies which Dns Statistics objects are to be
        /// returned (OPTIONAL).	The query contains one
        /// NetworkServiceDnsStatistics element with limiters set in its child
        /// elements that identify the requested Dns Statistics objects.	The
        /// default is to return information for all Dns Statistics objects.</para>
        /// </summary>
        [XmlElement("query")]
        public NameserviceDnsStatistics Query { get; set; }

        /// <summary>
        /// <para>The tag element is used only when paging through a very long
        /// list of output.  In an invocation of this API that is used to retrieve
        /// just the first segment of the list, the tag element is left empty.
        /// When more records are available than the max-records specified on input,
        /// this API returns a non-empty tag element. The tag element may then
        /// be used as input to the API on the following invocation in order to
        /// retrieve the next segment of the list.</para>
        /// </summary>
        [XmlElement("tag")]
        public string Tag { get; set; }
    }
}
