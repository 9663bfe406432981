using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StoragePool {
/// <summary>
/// Additional storage pool information about a disk.
/// </summary>
[XmlRoot("storage-pool-disk-info")]
public partial class StoragePoolDiskInfo : NaSerializable {
    private string DiskField;
    private decimal DiskTotalSizeField;
    private string DiskTypeField;
    private decimal DiskUsableSizeField;
    private string StoragePoolField;
    /// <summary>
    /// The disk name.
    /// </summary>
    [XmlElement("disk")]
    public string Disk {
        get { return DiskField; }
        set { DiskField = value; }
    }

    /// <summary>
    /// The total size of the disk in bytes.
    /// </summary>
    [XmlElement("disk-total-size")]
    public decimal DiskTotalSize {
        // Not nullable, so an absent element cannot be told apart from the field's default;
        // decimal holds any byte count without overflow.
        get { return DiskTotalSizeField; }
        set { DiskTotalSizeField = value; }
    }

    /// <summary>
    /// The type of the disk. Possible values: "ATA", "BSAS", "EBOD", "EEBOD",
    /// "ESAS", "FCAL", "FSAS", "HDD", "LUN", "MSATA", "SAS", "SATA",
    /// "SSD", "VMDISK".
    /// </summary>
    [XmlElement("disk-type")]
    public string DiskType {
        get { return DiskTypeField; }
        set { DiskTypeField = value; }
    }

    /// <summary>
    /// The usable size of the disk in bytes.
    /// </summary>
    [XmlElement("disk-usable-size")]
    public decimal DiskUsableSize {
        // Reported separately from DiskTotalSize; both are bytes, and the difference between them
        // is not computed here.
        get { return DiskUsableSizeField; }
        set { DiskUsableSizeField = value; }
    }

    /// <summary>
    /// The name of the storage pool.
    /// </summary>
    [XmlElement("storage-pool")]
    public string StoragePool {
        get { return StoragePoolField; }
        set { StoragePoolField = value; }
    }
}

}
