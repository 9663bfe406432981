/*
 * Request to create a clone sharing token for a node, typed to CloneTokenCreateResult.
 */
namespace GaldaLor.Filer.Vserver.Clone {
using global::System.Xml.Serialization;

/// <summary>
/// Create a clone sharing token.
///
/// </summary>
[XmlRoot("clone-token-create")]
public class CloneTokenCreate : GaldaLor.NaApi<CloneTokenCreateResult> {
    
    [XmlElement("node")]
    public string Node {
        get {
            return this.NodeField;
        }
        set {
            this.NodeField = value;
        }
    }
    private string NodeField;
    
    /// <summary>
    /// ReserveSize is a plain decimal, so it is always written and goes out as 0 when left unset.
    /// </summary>
    [XmlElement("reserve-size")]
    public decimal ReserveSize {
        get {
            return this.ReserveSizeField;
        }
        set {
            this.ReserveSizeField = value;
        }
    }
    private decimal ReserveSizeField;
}
}
