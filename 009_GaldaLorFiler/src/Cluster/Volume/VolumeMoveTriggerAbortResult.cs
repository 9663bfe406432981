namespace GaldaLor.Filer.Cluster.Volume {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Results returned from the successful API invocation:
    /// <code>VolumeMoveTriggerAbort</code>.
    /// </summary>
    [XmlRootAttribute("results")]
    public class VolumeMoveTriggerAbortResult : GaldaLor.ApiResult {}
}
