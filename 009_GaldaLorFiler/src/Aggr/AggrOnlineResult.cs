namespace GaldaLor.Filer.Aggr {
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Result type for AggrOnline.
    /// </summary>
    [XmlRoot("results")]
    public class AggrOnlineResult : ApiResult {

    }
}
