namespace GaldaLor.Filer.Vserver.Iscsi {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// This element represents the result of <see cref="IscsiNodeSetName"/> method.
    /// </summary>
    [XmlRoot("results")]
    public class IscsiNodeSetNameResult : GaldaLor.ApiResult {
    }
}
