/*
 * Models one tracked iSCSI session command for XML exchange, with state, sub-id and type each
 * mapped to an element of iscsi-sesssion-cmd-list-entry-info.
 */
namespace GaldaLor.Filer.Cluster.Iscsi {
/// <summary>
/// Utility class for passing command tracking attributes.
///*Attributes*: key, required, modifiable
/// </summary>
[global::System.Xml.Serialization.XmlRoot("iscsi-sesssion-cmd-list-entry-info")]
public partial class IscsiSesssionCmdListEntryInfo : global::GaldaLor.NaSerializable {
    private string CmdStateField;
    /// <summary>
    /// Unlike other nullable numbers in this document, this one has no paired Specified flag, so
    /// its setter records nothing beyond the value.
    /// </summary>
    private long? CmdSubIdField;
    private string CmdTypeField;
    [global::System.Xml.Serialization.XmlElement("cmd-state")]
    public string CmdState {
        get {
            return CmdStateField;
        }
        set {
            CmdStateField = value;
        }
    }

    [global::System.Xml.Serialization.XmlElement("cmd-sub-id")]
    public long? CmdSubId {
        get {
            return CmdSubIdField;
        }
        set {
            CmdSubIdField = value;
        }
    }

    [global::System.Xml.Serialization.XmlElement("cmd-type")]
    public string CmdType {
        get {
            return CmdTypeField;
        }
        set {
            CmdTypeField = value;
        }
    }
}
}
