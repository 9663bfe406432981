namespace GaldaLor.Filer.Vserver.Vscan {
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Result type for VscanStatusModify.
    /// </summary>
    [XmlRoot("results")]
    public class VscanStatusModifyResult : ApiResult {

    }
}
