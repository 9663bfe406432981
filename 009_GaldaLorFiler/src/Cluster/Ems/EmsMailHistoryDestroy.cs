namespace GaldaLor.Filer.Cluster.Ems {
/// <summary>
/// Removes an e-mail history entry.
/// </summary>
[global::System.Xml.Serialization.XmlRoot("ems-mail-history-destroy")]
public partial class EmsMailHistoryDestroy : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cluster.Ems.EmsMailHistoryDestroyResult> {
    private string NodeField;
    private decimal SeqNumField;
    /// <summary>
    /// Node that is sending the event.
    ///*Attributes*: required
    /// </summary>
    [global::System.Xml.Serialization.XmlElement("node")]
    public string Node {
        get {
            return NodeField;
        }
        set {
            NodeField = value;
        }
    }

    /// <summary>
    /// History sequence number of the event.
    ///*Attributes*: required
    /// </summary>
    [global::System.Xml.Serialization.XmlElement("seq-num")]
    public decimal SeqNum {
        // SeqNum is a non-nullable decimal, so if it is never assigned it stays 0 and is not null.
        get {
            return SeqNumField;
        }
        set {
            SeqNumField = value;
        }
    }
}
}
