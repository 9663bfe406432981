namespace GaldaLor.Filer.Vserver.Igroup
{
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// <para>Unbinds the specified initiator group from a portset.</para>
    /// </summary>
    [XmlRoot("results")]
    public class IgroupUnbindPortsetResult : ApiResult
    {
    }
}
