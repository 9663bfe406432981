namespace GaldaLor.Filer.StorageDisk {
    using System = global::System;
using System;
using global::System.IO;
using global::System.Xml.Serialization;
using GaldaLor;

/// <summary>Virtual disk and LUN information</summary>
[XmlRoot("virtual-machine-disk-info")]
public class VirtualMachineDiskInfo: NaSerializable {
    /// <summary>
    /// Backing fields for the numeric elements. Each setter also raises the matching Specified
    /// flag, which decides whether the element is written.
    /// </summary>
    private System.Nullable<decimal> _vmdiskLunCapacity;
    private System.Nullable<long> _vmdiskLunPartition;
    private System.Nullable<decimal> _vmdiskStoreCapacity;

    /// <summary>
    /// Name of adapter device (e.g. &lt;literal&gt;lsilogic&lt;&sol;literal&gt;)
    /// </summary>
  [XmlElement("vmdisk-adapter-device")]
    public string VmdiskAdapterDevice { get; set; }

    /// <summary>
    /// Name of adapter driver (e.g. &lt;literal&gt;scsi&lt;&sol;literal&gt;)
    /// </summary>
  [XmlElement("vmdisk-adapter-driver")]
    public string VmdiskAdapterDriver { get; set; }

    /// <summary>
    /// Model name of emulated adapter as reported by VMHost
    /// </summary>
  [XmlElement("vmdisk-adapter-model")]
    public string VmdiskAdapterModel { get; set; }

    /// <summary>
    /// Bus name of adapter as reported by VMHost
    /// </summary>
  [XmlElement("vmdisk-adapter-pci")]
    public string VmdiskAdapterPci { get; set; }

    /// <summary>
    /// Canonical name of LUN
    /// </summary>
  [XmlElement("vmdisk-lun-canonical-name")]
    public string VmdiskLunCanonicalName { get; set; }

    /// <summary>
    /// Capacity in megabytes of LUN
    /// </summary>
  [XmlElement("vmdisk-lun-capacity")]
    public System.Nullable<decimal> VmdiskLunCapacity {
        get { return _vmdiskLunCapacity; }
        // Any assignment sets the flag, even null, and nothing here clears it. XmlSerializer
        // writes vmdisk-lun-capacity only while VmdiskLunCapacitySpecified is true.
        set { _vmdiskLunCapacity = value; VmdiskLunCapacitySpecified = true; }
    }
  /// <summary>
  /// XmlSerializer pairs a public bool named MemberSpecified with that member by its name, so
  /// renaming either one breaks the pairing. XmlIgnore keeps the flag itself out of the XML.
  /// </summary>
  [XmlIgnore]
    public bool VmdiskLunCapacitySpecified { get; set; }

    /// <summary>
    /// Model name of LUN as reported by VMHost
    /// </summary>
  [XmlElement("vmdisk-lun-model")]
    public string VmdiskLunModel { get; set; }

    /// <summary>
    /// Total number of partitions as reported by VMHost
    /// </summary>
  [XmlElement("vmdisk-lun-partition")]
    public System.Nullable<long> VmdiskLunPartition {
        get { return _vmdiskLunPartition; }
        // Setting a value marks vmdisk-lun-partition for output, just as with the capacity. To
        // omit it again, set VmdiskLunPartitionSpecified back to false afterwards.
        set { _vmdiskLunPartition = value; VmdiskLunPartitionSpecified = true; }
    }
  [XmlIgnore]
    public bool VmdiskLunPartitionSpecified { get; set; }

    /// <summary>
    /// Vendor name of LUN as reported by VMHost
    /// </summary>
  [XmlElement("vmdisk-lun-vendor-name")]
    public string VmdiskLunVendorName { get; set; }

    /// <summary>
    /// Capacity in megabytes of disk store
    /// </summary>
  [XmlElement("vmdisk-store-capacity")]
    public System.Nullable<decimal> VmdiskStoreCapacity {
        get { return _vmdiskStoreCapacity; }
        // This capacity is in megabytes, like the LUN capacity. Assigning it, even to null, makes
        // the element count as given.
        set { _vmdiskStoreCapacity = value; VmdiskStoreCapacitySpecified = true; }
    }
  [XmlIgnore]
    public bool VmdiskStoreCapacitySpecified { get; set; }

    /// <summary>
    /// Path to directory or LUN serving as the disk store
    /// </summary>
  [XmlElement("vmdisk-store-nas-path")]
    public string VmdiskStoreNasPath { get; set; }

    /// <summary>
    /// Type of disk store
    /// </summary>
  [XmlElement("vmdisk-store-type")]
    public string VmdiskStoreType { get; set; }

    /// <summary>
    /// iSCSI address of target
    /// </summary>
  [XmlElement("vmdisk-target-iscsi-address")]
    public string VmdiskTargetIscsiAddress { get; set; }

    /// <summary>
    /// iSCSI-name of target
    /// </summary>
  [XmlElement("vmdisk-target-iscsi-name")]
    public string VmdiskTargetIscsiName { get; set; }

    /// <summary>
    /// LUN serial number of virtual disk.  Each virtual disk will present a
    /// LUN with a unique serial number. Note that files, temporary and
    /// swapfiles on virtual disks are not supported.
    /// </summary>
  [XmlElement("vmdisk-target-lun-id")]
    public string VmdiskTargetLunId { get; set; }

    /// <summary>
    /// Descriptive message always attempts to describe what happened to cause
    /// the VMDISK to be unavailable to the VMHOST (e.g. attempted to access
    /// disk greater than maximum size).
    /// </summary>
  [XmlElement("vmhost-error")]
    public string VmhostError { get; set; }
} }
