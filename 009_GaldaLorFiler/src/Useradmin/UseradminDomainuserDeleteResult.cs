namespace GaldaLor.Filer.Useradmin
{
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [XmlRoot("results")]
    public class UseradminDomainuserDeleteResult : GaldaLor.ApiResult
    {
    }
}
