namespace GaldaLor.Filer.Igroup {
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Result type for IgroupAdd.
    /// </summary>
    [XmlRoot("results")]
    public class IgroupAddResult : ApiResult {

    }
}
