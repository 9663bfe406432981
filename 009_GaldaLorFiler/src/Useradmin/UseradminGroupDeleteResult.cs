namespace GaldaLor.Filer.Useradmin
{
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [XmlRoot("results")]
    public class UseradminGroupDeleteResult : GaldaLor.ApiResult
    {
    }
}
