using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StorageDisk {
/// <summary>
/// Holds detailed information about a virtual machine disk.
/// </summary>
[XmlRoot("virtual-machine-disk-info")]
public partial class VirtualMachineDiskInfo : NaSerializable {
    private string VmdiskAdapterDeviceField;
    private string VmdiskAdapterDriverField;
    private string VmdiskAdapterModelField;
    private string VmdiskAdapterPciField;
    private string VmdiskLunCanonicalNameField;
    private decimal? VmdiskLunCapacityField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VmdiskLunCapacitySpecified;
    private string VmdiskLunModelField;
    private long? VmdiskLunPartitionField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VmdiskLunPartitionSpecified;
    private string VmdiskLunVendorNameField;
    private decimal? VmdiskStoreCapacityField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VmdiskStoreCapacitySpecified;
    private string VmdiskStoreNasPathField;
    private string VmdiskStoreTypeField;
    private string VmdiskTargetIscsiAddressField;
    private string VmdiskTargetIscsiNameField;
    private string VmdiskTargetLunIdField;
    private string VmhostErrorField;
    /// <summary>
    /// Provides Virtual machine host adapter device that communicates with
    /// this disk.
    /// </summary>
    [XmlElement("vmdisk-adapter-device")]
    public string VmdiskAdapterDevice {
        get { return VmdiskAdapterDeviceField; }
        set { VmdiskAdapterDeviceField = value; }
    }

    /// <summary>
    /// Provides Virtual machine host driver used by Data ONTAP to communicate
    /// with this disk.
    /// </summary>
    [XmlElement("vmdisk-adapter-driver")]
    public string VmdiskAdapterDriver {
        get { return VmdiskAdapterDriverField; }
        set { VmdiskAdapterDriverField = value; }
    }

    /// <summary>
    /// Host adapter model that communicates with this disk.
    /// </summary>
    [XmlElement("vmdisk-adapter-model")]
    public string VmdiskAdapterModel {
        get { return VmdiskAdapterModelField; }
        set { VmdiskAdapterModelField = value; }
    }

    /// <summary>
    /// Virtual machine host adapter HBA PCI slot.
    /// </summary>
    [XmlElement("vmdisk-adapter-pci")]
    public string VmdiskAdapterPci {
        get { return VmdiskAdapterPciField; }
        set { VmdiskAdapterPciField = value; }
    }

    /// <summary>
    /// Virtual machine LUN canonical name.  This name is derived from LUN's
    /// serial number.
    /// </summary>
    [XmlElement("vmdisk-lun-canonical-name")]
    public string VmdiskLunCanonicalName {
        // Free text derived from the LUN serial number; not parsed here.
        get { return VmdiskLunCanonicalNameField; }
        set { VmdiskLunCanonicalNameField = value; }
    }

    /// <summary>
    /// Capacity (in bytes) of disk if it is backed by LUN.  The value is 0 if
    /// it is backed by VMDK image distributed across storage array LUNs or
    /// vSAN storage.
    /// </summary>
    [XmlElement("vmdisk-lun-capacity")]
    public decimal? VmdiskLunCapacity {
        // 0 is a real value here, meaning the VMDK is spread over array LUNs or vSAN, and differs
        // from null.
        get { return VmdiskLunCapacityField; }
        set {
            // Any assignment, null included, sets VmdiskLunCapacitySpecified; nothing in this
            // class clears it again.
            VmdiskLunCapacityField = value;
            VmdiskLunCapacitySpecified = true;
        }
    }

    /// <summary>
    /// Virtual machine LUN model name.
    /// </summary>
    [XmlElement("vmdisk-lun-model")]
    public string VmdiskLunModel {
        get { return VmdiskLunModelField; }
        set { VmdiskLunModelField = value; }
    }

    /// <summary>
    /// Virtual machine LUN partition value.
    /// </summary>
    [XmlElement("vmdisk-lun-partition")]
    public long? VmdiskLunPartition {
        get { return VmdiskLunPartitionField; }
        set {
            // Any assignment, null included, sets VmdiskLunPartitionSpecified; nothing here resets
            // it.
            VmdiskLunPartitionField = value;
            VmdiskLunPartitionSpecified = true;
        }
    }

    /// <summary>
    /// Virtual machine LUN vendor name.
    /// </summary>
    [XmlElement("vmdisk-lun-vendor-name")]
    public string VmdiskLunVendorName {
        get { return VmdiskLunVendorNameField; }
        set { VmdiskLunVendorNameField = value; }
    }

    /// <summary>
    /// Capacity (in bytes) of the VMDK file on datastore.  Note that this
    /// value is 0 if the VMDK is on a raw device like LUN or vSAN.
    /// </summary>
    [XmlElement("vmdisk-store-capacity")]
    public decimal? VmdiskStoreCapacity {
        // Read together with VmdiskLunCapacity: a disk on a raw 10 GiB LUN would give
        // VmdiskLunCapacity 10737418240 and VmdiskStoreCapacity 0.
        get { return VmdiskStoreCapacityField; }
        set {
            // Any assignment, null included, sets VmdiskStoreCapacitySpecified; nothing here
            // resets it.
            VmdiskStoreCapacityField = value;
            VmdiskStoreCapacitySpecified = true;
        }
    }

    /// <summary>
    /// Provides Virtual machine datastore NAS server path.  NAS server path
    /// is the full path of the ".VMDK" file on NAS server backing the
    /// datastore.
    /// </summary>
    [XmlElement("vmdisk-store-nas-path")]
    public string VmdiskStoreNasPath {
        get { return VmdiskStoreNasPathField; }
        set { VmdiskStoreNasPathField = value; }
    }

    /// <summary>
    /// Provides the type of the datastore that backs the disk.  Virtual
    /// machine hosts can have one or more storage systems attached to
    /// them.  Datastores are virtual representations of these storage
    /// systems that embody the underlying physical storage resources.
    /// Currently supported datastores are of type NAS (Network Attached
    /// Storage, e.g.FAS filers) or VMFS (Virtual Machine File System).
    /// Possible values: "vmfs" (the LUN or disk is formatted as VMFS),
    /// "nas" (the LUN or disk is stored in an NFS per-file format as
    /// .VMDK files), "V" (the LUN or disk is used as a raw device in
    /// passthrough mode).
    /// </summary>
    [XmlElement("vmdisk-store-type")]
    public string VmdiskStoreType {
        // The values mix lowercase words with the single letter "V"; match them case-sensitively
        // against the exact strings.
        get { return VmdiskStoreTypeField; }
        set { VmdiskStoreTypeField = value; }
    }

    /// <summary>
    /// Provides Virtual machine host iSCSI address that communicates with
    /// this disk.
    /// </summary>
    [XmlElement("vmdisk-target-iscsi-address")]
    public string VmdiskTargetIscsiAddress {
        get { return VmdiskTargetIscsiAddressField; }
        set { VmdiskTargetIscsiAddressField = value; }
    }

    /// <summary>
    /// Provides Virtual machine host iSCSI name that communicates with this
    /// disk.
    /// </summary>
    [XmlElement("vmdisk-target-iscsi-name")]
    public string VmdiskTargetIscsiName {
        get { return VmdiskTargetIscsiNameField; }
        set { VmdiskTargetIscsiNameField = value; }
    }

    /// <summary>
    /// Virtual machine host LUN identifier for this LUN.
    /// </summary>
    [XmlElement("vmdisk-target-lun-id")]
    public string VmdiskTargetLunId {
        get { return VmdiskTargetLunIdField; }
        set { VmdiskTargetLunIdField = value; }
    }

    /// <summary>
    /// This is populated only in case of 7to7 migration case in cmode.  This
    /// element indicates the reason for failure to collect certain information
    /// from Virtual machine host via 7-mode freeway. "VMInfoUnavailable".
    /// </summary>
    [XmlElement("vmhost-error")]
    public string VmhostError {
        // Expected to be null except in the migration case described above; the only listed value
        // is "VMInfoUnavailable".
        get { return VmhostErrorField; }
        set { VmhostErrorField = value; }
    }
}

}
