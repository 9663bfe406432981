namespace GaldaLor.Filer.Vserver.Iscsi
{
    using global::System.Xml.Serialization;


    /// <summary>
    /// <para>Returns a list of iSCSI interfaces that are enabled or
    /// disabled for sending iSCSI commands.</para>
    /// </summary>
    [XmlRoot("results")]
    public class IscsiInterfaceAccesslistGetIterResult : ApiResult
    {
        /// <summary>
        /// <para>[Required member of 'Results'] [attribute
        /// be Optional (Not required)]
        /// Information about the
        /// interface accesslist</para>
        /// </summary>
        [XmlArrayAttribute("attributes-list")]
        [XmlArrayItemAttribute("iscsi-interface-accesslist-entry-info")]
        public IscsiInterfaceAccesslistEntryInfo[] AttributesList { get; set; }
        
        /// <summary>
        /// <para>The tag element indicates where in the table of iSCSI Initiators the next
        /// invocation of this API should resume.   An empty tag field in the output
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
