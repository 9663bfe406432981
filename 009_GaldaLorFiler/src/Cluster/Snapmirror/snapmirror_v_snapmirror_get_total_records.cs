/*
 * Pairs a request with no parameters, serialized as the snapmirror-get-total-records element, with
 * a result read from a results element that carries the relationship count.
 */
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Snapmirror {
/// <summary>
/// Gets the number of SnapMirror relationships.
/// </summary>
[XmlRoot("snapmirror-get-total-records")]
public class SnapmirrorGetTotalRecords : NaApi<SnapmirrorGetTotalRecordsResult> {
}

[XmlRoot("results")]
public partial class SnapmirrorGetTotalRecordsResult : ApiResult {
/// <summary>
/// Stays null when the reply has no count element.
/// </summary>
private decimal? CountField;
[XmlElement("count")]
public decimal? Count  {
    get {
        return this.CountField;
    }
    set {
        this.CountField = value;
    }
}
}

} /// namespace
