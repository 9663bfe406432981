namespace GaldaLor.Filer.Useradmin
{
    using global::System.Xml.Serialization;
    
    
    /// <remarks/>
    [XmlRoot("results")]
    public class UseradminDomainuserDeleteResult : GaldaLor.ApiResult
    {
    }
}
