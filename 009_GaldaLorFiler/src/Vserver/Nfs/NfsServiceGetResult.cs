namespace GaldaLor.Filer.Vserver.Nfs
{
    using global::System.Xml.Serialization;


    /// <summary>
    /// <para>Provides information on characteristics of the NFS
    /// service for Vserver. The information includes the service state, the
    /// state of various NFS protocols, whether logging is enabled, the
    /// administrative user IP addresses, etc.</para>
    /// </summary>
    [XmlRoot("results")]
    public class NfsServiceGetResult : ApiResult
    {
        /// <summary>
        /// <para>[Required member of 'Results'; required in desired, not
        /// returned in output]
        /// Attributes of the NFS service.</para>
        /// </summary>
        [XmlElement("attributes")]
        public NfsInfo Attributes { get; set; }
    }
}
