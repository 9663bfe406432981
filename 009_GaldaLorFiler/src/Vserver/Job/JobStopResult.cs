namespace GaldaLor.Filer.Vserver.Job {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// This element represents the result of <see cref="JobStop"/> method.
    /// </summary>
    [XmlRoot("results")]
    public class JobStopResult : GaldaLor.ApiResult {
    }
}
