using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Ses {
/// <summary>
/// Connector information for a channel.
///
/// * &lt;b&gt;sas-connector-list&lt;/b&gt; - List of SAS connector information.
/// </summary>
[XmlRoot("connector-info")]
public partial class ConnectorInfo : NaSerializable {
private SasConnectorInfo[] SasConnectorListField;
/// <summary>
/// The sas-connector-list wrapper holds sas-connector-info items. The array is null when the
/// wrapper is missing and empty when the wrapper has no items.
/// </summary>
[XmlArrayItem("sas-connector-info")]
[XmlArray("sas-connector-list")]
public SasConnectorInfo[] SasConnectorList  {
    get {
        return this.SasConnectorListField;
    }
    set {
        this.SasConnectorListField = value;
    }
}
}

} /// namespace
