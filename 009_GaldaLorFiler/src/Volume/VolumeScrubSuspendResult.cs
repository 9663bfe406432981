namespace GaldaLor.Filer.Volume
{
    using global::System.Xml.Serialization;
    
    
    /// <remarks/>
    [XmlRoot("results")]
    public class VolumeScrubSuspendResult : GaldaLor.ApiResult
    {
    }
}
