namespace GaldaLor.Filer.Vserver.Nfs
{
    using global::System.Xml.Serialization;


    /// <summary>
    /// <para>Provides information on characteristics of the NFS
    /// service for Vserver. The information includes the service state, the
    /// state of various NFS protocols, whether logging is enabled, the
    /// administrative user IP addresses, etc.</para>
    /// </summary>
    [XmlRoot("nfs-service-get")]
    public class NfsServiceGet : NaApi<NfsServiceGetResult>
    {
        /// <summary>
        /// <para>Specify the fields to return</para>
        /// </summary>
        [XmlElement("desired-attributes")]
        public NfsInfo DesiredAttributes { get; set; }
    }
}
