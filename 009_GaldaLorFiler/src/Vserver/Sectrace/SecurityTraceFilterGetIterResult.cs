namespace GaldaLor.Filer.Vserver.Sectrace
{
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// <para>Security trace filter get iter API results.</para>
    /// </summary>
    [XmlRoot("results")]
    public class SecurityTraceFilterGetIterResult : ApiResult
    {

        /// <summary>
        /// <para>[Required member of 'Results'] [attribute be Optional (Not required)] Information on the different security trace filters defined.</para>
        /// </summary>
        [XmlArrayAttribute("attributes-list")]
        [XmlArrayItemAttribute("security-trace-filter-attributes")]
        public SecurityTraceFilterAttributes[] AttributesList { get; set; }
        
        /// <summary>
        /// <para>The tag element value indicating where in the table of filters the
        /// next call should continue from.</para>
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag { get; set; }
        
        /// <summary>
        /// <para>[Required member of 'Results'] [attribute be Optional (Not required)] The number of records in the result.</para>
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords { get; set; }
    }
}
