namespace GaldaLor.Filer.Cluster.VserverPeerTransition {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Results returned from the successful API invocation:
    /// <code>VserverPeerTransitionModify</code>.
    /// </summary>
    [XmlRootAttribute("results")]
    public class VserverPeerTransitionModifyResult : GaldaLor.ApiResult {}
}
