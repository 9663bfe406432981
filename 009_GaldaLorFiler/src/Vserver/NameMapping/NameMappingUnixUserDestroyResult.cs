namespace GaldaLor.Filer.Vserver.NameMapping
{
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// <para>Destroy a UNIX user object that was explicity created via
    /// name-map-unix-user-create.</para>
    /// </summary>
    [XmlRoot("results")]
    public class NameMappingUnixUserDestroyResult : ApiResult
    {
    }
}
