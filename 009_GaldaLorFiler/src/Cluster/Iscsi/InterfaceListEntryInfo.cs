/*
 * Carries one interface name for iSCSI interface lists, serialized as interface-list-entry-info
 * with a single interface-name element.
 */
namespace GaldaLor.Filer.Cluster.Iscsi {
/// <summary>
/// Interface TPGT info.
/// </summary>
[global::System.Xml.Serialization.XmlRoot("interface-list-entry-info")]
public partial class InterfaceListEntryInfo : global::GaldaLor.NaSerializable {
    /// <summary>
    /// Stays null unless set or read from XML.
    /// </summary>
    private string InterfaceNameField;
    [global::System.Xml.Serialization.XmlElement("interface-name")]
    public string InterfaceName {
        get {
            return InterfaceNameField;
        }
        set {
            InterfaceNameField = value;
        }
    }
}
}
