namespace GaldaLor.Filer.Volume
{
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [XmlRoot("results")]
    public class VolumeScrubSuspendResult : GaldaLor.ApiResult
    {
    }
}
