using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.StorageDisk {
/// <summary>
/// Ownership informations associated with a disk.
///
/// * &lt;b&gt;data-owner&lt;/b&gt; - Name of the Storage System node which
/// currently owns the disk for data.
///
/// * &lt;b&gt;data-owner-id&lt;/b&gt; - Node ID of the Storage System node which
/// currently owns the disk for data.
///
/// * &lt;b&gt;disk-uid&lt;/b&gt; - UID of this disk.
///
/// * &lt;b&gt;dr-home-node-id&lt;/b&gt; - Node ID of the home node for the disk in a
/// disaster recovery setup.
///
/// * &lt;b&gt;dr-home-node-name&lt;/b&gt; - Name of the home node for the disk in a
/// disaster recovery setup.
///
/// * &lt;b&gt;home-node-id&lt;/b&gt; - Node ID of the home node for the disk.
///
/// * &lt;b&gt;home-node-name&lt;/b&gt; - Name of the home node for the disk.
///
/// * &lt;b&gt;is-failed&lt;/b&gt; - Indicates if the disk whose owner is to be
/// retrieved is in a failed state.
///
/// * &lt;b&gt;owner-node-id&lt;/b&gt; - Node ID of the Storage System node which
/// currently owns the disk.
///
/// * &lt;b&gt;owner-node-name&lt;/b&gt; - Name of the Storage System node which currently
/// owns the disk.
///
/// * &lt;b&gt;pool&lt;/b&gt; - Disk pool the disk is assigned to.
///
/// * &lt;b&gt;reserved-by-node-id&lt;/b&gt; - Node ID of the Storage System node which
/// has reserved the disk.
///
/// * &lt;b&gt;root-owner&lt;/b&gt; - Name of the Storage System node which currently
/// owns the disk for root volumes.
///
/// * &lt;b&gt;root-owner-id&lt;/b&gt; - Node ID of the Storage System node which
/// currently owns the disk for root volumes.
/// </summary>
[XmlRoot("disk-ownership-info")]
public partial class DiskOwnershipInfo : NaSerializable {
private string DataOwnerField;
private long? DataOwnerIdField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DataOwnerIdSpecified;
private string DiskUidField;
private long? DrHomeNodeIdField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DrHomeNodeIdSpecified;
private string DrHomeNodeNameField;
private long? HomeNodeIdField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HomeNodeIdSpecified;
private string HomeNodeNameField;
private bool? IsFailedField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsFailedSpecified;
private long? OwnerNodeIdField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OwnerNodeIdSpecified;
private string OwnerNodeNameField;
private long? PoolField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PoolSpecified;
private long? ReservedByNodeIdField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReservedByNodeIdSpecified;
private string RootOwnerField;
private long? RootOwnerIdField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RootOwnerIdSpecified;
/// <summary>
/// String members carry no Specified flag. A null reference is left out of the XML, and an element
/// missing from a reply reads back as null.
/// </summary>
[XmlElement("data-owner")]
public string DataOwner  {
    get {
        return this.DataOwnerField;
    }
    set {
        this.DataOwnerField = value;
    }
}

/// <summary>
/// Value-typed members here pair with a Specified flag. Only the setter changes that flag; the
/// getter just returns the field.
/// </summary>
[XmlElement("data-owner-id")]
public long? DataOwnerId  {
    get {
        return this.DataOwnerIdField;
    }
    set {
        this.DataOwnerIdField = value;
        // The flag turns on at every assignment, null included, and this setter never turns it
        // off. To leave the element out, do not assign at all.
        this.DataOwnerIdSpecified = true;
    }
}

[XmlElement("disk-uid")]
public string DiskUid  {
    get {
        return this.DiskUidField;
    }
    set {
        this.DiskUidField = value;
    }
}

[XmlElement("dr-home-node-id")]
public long? DrHomeNodeId  {
    get {
        return this.DrHomeNodeIdField;
    }
    set {
        this.DrHomeNodeIdField = value;
        this.DrHomeNodeIdSpecified = true;
    }
}

[XmlElement("dr-home-node-name")]
public string DrHomeNodeName  {
    get {
        return this.DrHomeNodeNameField;
    }
    set {
        this.DrHomeNodeNameField = value;
    }
}

[XmlElement("home-node-id")]
public long? HomeNodeId  {
    get {
        return this.HomeNodeIdField;
    }
    set {
        this.HomeNodeIdField = value;
        this.HomeNodeIdSpecified = true;
    }
}

[XmlElement("home-node-name")]
public string HomeNodeName  {
    get {
        return this.HomeNodeNameField;
    }
    set {
        this.HomeNodeNameField = value;
    }
}

/// <summary>
/// This has three states: null when no is-failed element was read, otherwise true or false. Do not
/// treat null as false.
/// </summary>
[XmlElement("is-failed")]
public bool? IsFailed  {
    get {
        return this.IsFailedField;
    }
    set {
        this.IsFailedField = value;
        this.IsFailedSpecified = true;
    }
}

[XmlElement("owner-node-id")]
public long? OwnerNodeId  {
    get {
        return this.OwnerNodeIdField;
    }
    set {
        this.OwnerNodeIdField = value;
        this.OwnerNodeIdSpecified = true;
    }
}

[XmlElement("owner-node-name")]
public string OwnerNodeName  {
    get {
        return this.OwnerNodeNameField;
    }
    set {
        this.OwnerNodeNameField = value;
    }
}

[XmlElement("pool")]
public long? Pool  {
    get {
        return this.PoolField;
    }
    set {
        this.PoolField = value;
        this.PoolSpecified = true;
    }
}

[XmlElement("reserved-by-node-id")]
public long? ReservedByNodeId  {
    get {
        return this.ReservedByNodeIdField;
    }
    set {
        this.ReservedByNodeIdField = value;
        this.ReservedByNodeIdSpecified = true;
    }
}

[XmlElement("root-owner")]
public string RootOwner  {
    get {
        return this.RootOwnerField;
    }
    set {
        this.RootOwnerField = value;
    }
}

/// <summary>
/// RootOwner and RootOwnerId are set independently, as are the data and home name and id pairs.
/// Nothing here keeps a name in step with its id.
/// </summary>
[XmlElement("root-owner-id")]
public long? RootOwnerId  {
    get {
        return this.RootOwnerIdField;
    }
    set {
        this.RootOwnerIdField = value;
        this.RootOwnerIdSpecified = true;
    }
}
}

} /// namespace
