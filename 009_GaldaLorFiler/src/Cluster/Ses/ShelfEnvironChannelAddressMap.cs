using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Ses {
/// <summary>
/// This is a structure representing the mapping of addresses between the
/// environment channel and the SAS expander.
///
/// * &lt;b&gt;address-map&lt;/b&gt; - Map between the environment channel address and
///                   the SAS expander
///                   address.
///
/// * &lt;b&gt;shelf-id&lt;/b&gt; - Contains the shelf number of storage
///                   shelf.
/// </summary>
[XmlRoot("shelf-environ-channel-address-map")]
public partial class ShelfEnvironChannelAddressMap : NaSerializable {
private string AddressMapField;
private int? ShelfIdField;
/// <summary>
/// The whole map arrives as one string, and its layout is not parsed here.
/// </summary>
[XmlElement("address-map")]
public string AddressMap  {
    get {
        return this.AddressMapField;
    }
    set {
        this.AddressMapField = value;
    }
}

/// <summary>
/// This has no Specified flag, so null only means that no shelf-id was read.
/// </summary>
[XmlElement("shelf-id")]
public int? ShelfId  {
    get {
        return this.ShelfIdField;
    }
    set {
        this.ShelfIdField = value;
    }
}
}

} /// namespace
