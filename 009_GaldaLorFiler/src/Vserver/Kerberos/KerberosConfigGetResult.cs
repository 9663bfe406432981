namespace GaldaLor.Filer.Vserver.Kerberos
{
    using global::System.Xml.Serialization;


    /// <summary>
    /// <para>Get Kerberos configuration for a given interface (if present).</para>
    /// </summary>
    [XmlRoot("results")]
    public class KerberosConfigGetResult : ApiResult
    {
        /// <summary>
        /// <para>Kerberos configuration per interface.</para>
        /// </summary>
        [XmlElement("attributes")]
        public KerberosConfigInfo Attributes { get; set; }
    }
}
