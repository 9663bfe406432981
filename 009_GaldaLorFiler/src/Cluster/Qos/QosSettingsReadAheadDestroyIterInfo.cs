/*
 * Records one per-item result of a read-ahead settings destroy-iter: an optional error code, an
 * error message and the QosSettingsReadAheadInfo key of the affected entry.
 */
using GaldaLor;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Qos {
[XmlRoot("qos-settings-read-ahead-destroy-iter-info")]
public partial class QosSettingsReadAheadDestroyIterInfo: NaSerializable {
private long? ErrorCodeField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
[XmlElement("error-code")]
public long? ErrorCode {
    get { return ErrorCodeField; }
    set {
        // Any assignment raises ErrorCodeSpecified, so 0 is written explicitly, while a code never
        // set stays out of the XML.
        ErrorCodeField = value;
        ErrorCodeSpecified = true;
    }
}
[XmlElement("error-message")]
public string ErrorMessage {
    get; set; }
[XmlElement("qos-settings-read-ahead-key")]
public GaldaLor.Filer.Cluster.Qos.QosSettingsReadAheadInfo QosSettingsReadAheadKey {
    get; set; }
}
}
