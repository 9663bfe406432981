namespace GaldaLor.Filer.Vserver.Iscsi {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// This element represents the result of <see cref="IscsiServiceStop"/> method.
    /// </summary>
    [XmlRoot("results")]
    public class IscsiServiceStopResult : GaldaLor.ApiResult {
    }
}
