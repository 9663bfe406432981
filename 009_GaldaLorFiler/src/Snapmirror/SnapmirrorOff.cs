using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapmirror {
    /// <summary>
    /// Takes no parameters, so the request is an empty snapmirror-off element.
    /// </summary>
    [XmlRoot("snapmirror-off")]
    public class SnapmirrorOff : NaApi<SnapmirrorOffResult> {
    }

    [XmlRoot("results")]
    public class SnapmirrorOffResult : ApiResult {
    }
}
