namespace GaldaLor.Filer.Vfiler
{
    using global::System.Xml.Serialization;
    
    
    /// <remarks/>
    [XmlRoot("results")]
    public class VfilerMigrateResult : GaldaLor.ApiResult
    {
    }
}
