using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Ses {
/// <summary>
/// SAS specific channel information
///
/// * &lt;b&gt;serial-no&lt;/b&gt; - Serial number of SAS expander.
/// </summary>
[XmlRoot("sas-specific-info")]
public partial class SasSpecificInfo : NaSerializable {
private string SerialNoField;
/// <summary>
/// The serial number is kept as sent. It is null when the reply omits serial-no.
/// </summary>
[XmlElement("serial-no")]
public string SerialNo  {
    get {
        return this.SerialNoField;
    }
    set {
        this.SerialNoField = value;
    }
}
}

} /// namespace
