namespace GaldaLor.Filer.Vserver.Kerberos
{
    using global::System.Xml.Serialization;


    /// <summary>
    /// <para>Get Kerberos configuration for a given interface (if present).</para>
    /// </summary>
    [XmlRoot("kerberos-config-get")]
    public class KerberosConfigGet : NaApi<KerberosConfigGetResult>
    {
        /// <summary>
        /// <para>Specify the fields to return</para>
        /// </summary>
        [XmlElement("desired-attributes")]
        public KerberosConfigInfo DesiredAttributes { get; set; }

        /// <summary>
        /// <para>[Required member of 'Input']
        /// Name of the interface.</para>
        /// </summary>
        [XmlElement("interface-name")]
        public string InterfaceName { get; set; }
    }
}
