namespace GaldaLor.Filer.Cluster.System
{
    
    [global::System.Xml.Serialization.XmlRootAttribute("system-api-list-types")]
    public partial class SystemApiListTypes : global::GaldaLor.NaApi<SystemApiListTypesResult>
    {
    }
}
