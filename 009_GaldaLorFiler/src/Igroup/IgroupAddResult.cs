namespace GaldaLor.Filer.Igroup {
    using System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Result type for IgroupAdd.
    /// </summary>
    [XmlRoot("results")]
    public class IgroupAddResult : ApiResult {

    }
}
