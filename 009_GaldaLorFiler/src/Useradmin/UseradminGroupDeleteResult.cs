namespace GaldaLor.Filer.Useradmin
{
    using global::System.Xml.Serialization;
    
    
    /// <remarks/>
    [XmlRoot("results")]
    public class UseradminGroupDeleteResult : GaldaLor.ApiResult
    {
    }
}
