namespace GaldaLor.Filer.Vserver.Nameservice
{
    using global::System.Xml.Serialization;


    /// <summary>
    /// <para>Returns Dns Statistics for each configured and unconfigured
    /// Vserver.</para>
    /// </summary>
    [XmlRoot("results")]
    public class NameServiceDnsStatisticsGetIterResult : ApiResult
    {
        /// <summary>
        /// <para>[Required member of 'Results'] [attribute be
        /// Optional (Not required)]
        /// Vserver Dns Statistics.</para>
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("nameservice-dns-statistics")]
        public NameserviceDnsStatistics[] AttributesList { get; set; }
        
        /// <summary>
        /// <para>The tag element indicates where in the table of Dns Statistics the next
        /// invocation of this API should resume. An empty tag field in the output
        /// indicates that there are no more entries in the table.</para>
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag { get; set; }
        
        /// <summary>
        /// <para>[Required member of 'Results'] [attribute be Optional (Not required)]
        /// The number of records in the result.</para>
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords { get; set; }
    }
}
