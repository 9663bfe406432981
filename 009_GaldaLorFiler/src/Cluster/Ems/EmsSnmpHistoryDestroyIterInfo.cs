namespace GaldaLor.Filer.Cluster.Ems {
/// <summary>
/// Utility class to get info on destroyed Message IDs.
///*Attributes*: key, required, modifiable
/// </summary>
[global::System.Xml.Serialization.XmlRoot("ems-snmp-history-destroy-iter-info")]
public partial class EmsSnmpHistoryDestroyIterInfo : global::GaldaLor.NaSerializable {
    private global::GaldaLor.Filer.Cluster.Ems.EmsSnmpHistoryInfo EmsSnmpHistoryKeyField;
    private long? ErrorCodeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
    private string ErrorMessageField;
    /// <summary>
    /// Autosupport history key.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("ems-snmp-history-key")]
    public global::GaldaLor.Filer.Cluster.Ems.EmsSnmpHistoryInfo EmsSnmpHistoryKey {
        // The key is a nested record, not a scalar. It identifies which history entry this outcome
        // belongs to.
        get {
            return EmsSnmpHistoryKeyField;
        }
        set {
            EmsSnmpHistoryKeyField = value;
        }
    }

    /// <summary>
    /// Error code.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("error-code")]
    public long? ErrorCode {
        get {
            return ErrorCodeField;
        }
        set {
            ErrorCodeField = value;
            // Any assignment sets ErrorCodeSpecified to true. A null code means none was reported.
            ErrorCodeSpecified = true;
        }
    }

    /// <summary>
    /// Error message for a destroyed history entry.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("error-message")]
    public string ErrorMessage {
        get {
            return ErrorMessageField;
        }
        set {
            ErrorMessageField = value;
        }
    }
}
}
