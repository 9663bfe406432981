namespace GaldaLor.Filer.Vserver.Job {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// This element represents the result of <see cref="JobSoftPause"/> method.
    /// </summary>
    [XmlRoot("results")]
    public class JobSoftPauseResult : GaldaLor.ApiResult {
    }
}
