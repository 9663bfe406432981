namespace GaldaLor.Filer.Vfiler
{
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [XmlRoot("results")]
    public class VfilerMigrateResult : GaldaLor.ApiResult
    {
    }
}
