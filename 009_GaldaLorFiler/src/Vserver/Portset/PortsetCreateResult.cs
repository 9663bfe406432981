namespace GaldaLor.Filer.Vserver.Portset
{
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// <para>Creates a new portset.	There is a limit to the
    /// number of portsets that can be created for each vserver. The total number
    /// of portsets that can be created across a cluster is also limited. See
    /// portset modify for information on adding portintegererfaces to a
    /// portset. See igroup bind for information on binding a portset to
    /// an initiator group.	</para>
    /// </summary>
    [XmlRoot("results")]
    public class PortsetCreateResult : ApiResult
    {
    }
}
