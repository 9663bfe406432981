using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace GaldaLor.Filer.Cluster.Ses {
/// <summary>
/// Information about a shelf and its bays.
/// </summary>
[XmlRoot("shelf-bay-list-info")]
public partial class ShelfBayListInfo : NaSerializable {
    private string ChannelNameField;
    private string ModuleField;
    private string NodeNameField;
    private ShelfBayPortInfo[] PortListField;
    private int? ShelfIdField;
    private string ShelfNameField;
    private string ShelfStateField;
    private string ShelfTypeField;
    private string ShelfUidField;
    /// <summary>
    /// LRC channel name connected to shelf.
    /// </summary>
    [XmlElement("channel-name")]
    public string ChannelName {
        get { return ChannelNameField; }
        set { ChannelNameField = value; }
    }

    /// <summary>
    /// Module name.
    /// </summary>
    [XmlElement("module")]
    public string Module {
        get { return ModuleField; }
        set { ModuleField = value; }
    }

    /// <summary>
    /// Node name.
    /// </summary>
    [XmlElement("node-name")]
    public string NodeName {
        get { return NodeNameField; }
        set { NodeNameField = value; }
    }

    /// <summary>
    /// List of port connectivity information for this shelf or module. List
    /// will have more than one element for multipath.
    /// </summary>
    [XmlArray("port-list"), XmlArrayItem("shelf-bay-port-info")]
    public ShelfBayPortInfo[] PortList {
        // A multipath shelf yields several shelf-bay-port-info entries, a single-path shelf one; a
        // missing wrapper leaves the array null.
        get { return PortListField; }
        set { PortListField = value; }
    }

    /// <summary>
    /// Shelf ID.
    /// </summary>
    [XmlElement("shelf-id")]
    public int? ShelfId {
        // Null when absent; use ShelfUid when a key unique to the shelf is needed.
        get { return ShelfIdField; }
        set { ShelfIdField = value; }
    }

    /// <summary>
    /// Shelf name.
    /// </summary>
    [XmlElement("shelf-name")]
    public string ShelfName {
        get { return ShelfNameField; }
        set { ShelfNameField = value; }
    }

    /// <summary>
    /// Shelf state, SES state of the shelf. Possible values: "empty" (The
    /// shelf is empty and unknown), "initializing" (The shelf is
    /// initializing and not yet available), "active" (This is a normal
    /// state for a shelf), "error" (There is an error shelf. The shelf may
    /// be unavailable or at risk), "invalid" (The shelf is invalid), "n/
    /// a" (The state is not available or not applicable to this shelf type).
    /// </summary>
    [XmlElement("shelf-state")]
    public string ShelfState {
        // A plain string; compare against the listed lowercase values exactly.
        get { return ShelfStateField; }
        set { ShelfStateField = value; }
    }

    /// <summary>
    /// Shelf type, model name, for example SS214AE, DS460iExt, SS224.
    /// </summary>
    [XmlElement("shelf-type")]
    public string ShelfType {
        // Model name as text, for example "SS224"; no validation against known models.
        get { return ShelfTypeField; }
        set { ShelfTypeField = value; }
    }

    /// <summary>
    /// Unique shelf ID.
    /// </summary>
    [XmlElement("shelf-uid")]
    public string ShelfUid {
        // The unique identifier, as opposed to ShelfId or ShelfName.
        get { return ShelfUidField; }
        set { ShelfUidField = value; }
    }
}

}
