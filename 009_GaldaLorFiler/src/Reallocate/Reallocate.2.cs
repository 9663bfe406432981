using System.Xml.Serialization;
///
/// GaldaLor.Filer.Reallocate
///
namespace GaldaLor.Filer.Reallocate {
    ///
    /// reallocate-on
    ///
    [XmlRoot("reallocate-on")]
    public class ReallocateOn : NaApi<ReallocateOnResult> {
    }
    ///
    /// reallocate-on result
    ///
    [XmlRoot("results")]
    public class ReallocateOnResult : ApiResult {
        /// detail-status element
        [XmlElement("detail-status")]
        public string DetailStatus { get; set; }
    }
}
