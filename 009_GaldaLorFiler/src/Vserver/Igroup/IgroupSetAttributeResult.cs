namespace GaldaLor.Filer.Vserver.Igroup {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// This element represents the result of <see cref="IgroupSetAttribute"/> method.
    /// </summary>
    [XmlRoot("results")]
    public class IgroupSetAttributeResult : GaldaLor.ApiResult {
    }
}
