/*
 * Builds the disk-sanown-assign request as XML through XmlSerializer, with NaApi typed to
 * DiskSanownAssignResult as its response. Eight nullable members, five bools and three longs, each
 * pair with an XmlIgnore'd Specified field that their setters raise, so only assigned ones are
 * emitted. The six string members are omitted when null. No member checks another, so any
 * combination is sent exactly as set.
 */
using System;
using System.Linq;

namespace GaldaLor.Filer.Disk {
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("disk-sanown-assign")]
  public partial class DiskSanownAssign : NaApi<DiskSanownAssignResult> {
    private global::System.Nullable<bool> AllField;
    /// <summary>
    /// Raised by the All setter, even when the assigned value is null. Set it false to leave all
    /// out of the XML.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllSpecified;
    private global::System.Nullable<bool> AutoField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AutoSpecified;
    private global::System.String ChecksumField;
    private global::System.String CopyOwnerFromField;
    private global::System.String DiskField;
    private global::System.Nullable<long> DiskCountField;
    /// <summary>
    /// Assigning DiskCount = 4 writes &lt;disk-count&gt;4&lt;/disk-count&gt; and sets this flag.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskCountSpecified;
    private global::System.String DiskTypeField;
    private global::System.Nullable<bool> ForceField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
    private global::System.Nullable<bool> IsDataPartitionField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDataPartitionSpecified;
    private global::System.Nullable<bool> IsRootPartitionField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsRootPartitionSpecified;
    private global::System.String NodeNameField;
    private global::System.String OwnerField;
    /// <summary>
    /// A numeric owner-id, separate from the string Owner element. Setting one leaves the other
    /// unchanged, so both can be sent together.
    /// </summary>
    private global::System.Nullable<long> OwnerIdField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OwnerIdSpecified;
    /// <summary>
    /// Assigning Pool = 0 still marks it specified, so &lt;pool&gt;0&lt;/pool&gt; is written rather
    /// than omitted.
    /// </summary>
    private global::System.Nullable<long> PoolField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PoolSpecified;
    
    [System.Xml.Serialization.XmlElementAttribute("all")]
    public System.Nullable<bool> All {
      get {
	return this.AllField;
      }
      set {
	this.AllField = value;
	this.AllSpecified = true;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("auto")]
    public System.Nullable<bool> Auto {
      get {
	return this.AutoField;
      }
      set {
	this.AutoField = value;
	this.AutoSpecified = true;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("checksum")]
    public System.String Checksum {
      get {
	return this.ChecksumField;
      }
      set {
	this.ChecksumField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("copy-owner-from")]
    public System.String CopyOwnerFrom {
      get {
	return this.CopyOwnerFromField;
      }
      set {
	this.CopyOwnerFromField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("disk")]
    public System.String Disk {
      get {
	return this.DiskField;
      }
      set {
	this.DiskField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("disk-count")]
    public System.Nullable<long> DiskCount {
      get {
	return this.DiskCountField;
      }
      set {
	this.DiskCountField = value;
	this.DiskCountSpecified = true;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("disk-type")]
    public System.String DiskType {
      get {
	return this.DiskTypeField;
      }
      set {
	this.DiskTypeField = value;
      }
    }
    
    /// <summary>
    /// Setting Force to false still emits &lt;force&gt;false&lt;/force&gt;, because the setter
    /// raises ForceSpecified regardless of the value. Only an unassigned Force is left out.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("force")]
    public System.Nullable<bool> Force {
      get {
	return this.ForceField;
      }
      set {
	this.ForceField = value;
	this.ForceSpecified = true;
      }
    }
    
    /// <summary>
    /// IsDataPartition and IsRootPartition are independent flags, each written only once assigned.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("is-data-partition")]
    public System.Nullable<bool> IsDataPartition {
      get {
	return this.IsDataPartitionField;
      }
      set {
	this.IsDataPartitionField = value;
	this.IsDataPartitionSpecified = true;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("is-root-partition")]
    public System.Nullable<bool> IsRootPartition {
      get {
	return this.IsRootPartitionField;
      }
      set {
	this.IsRootPartitionField = value;
	this.IsRootPartitionSpecified = true;
      }
    }
    
    /// <summary>
    /// Written as node-name only when not null, like every string member here.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("node-name")]
    public System.String NodeName {
      get {
	return this.NodeNameField;
      }
      set {
	this.NodeNameField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("owner")]
    public System.String Owner {
      get {
	return this.OwnerField;
      }
      set {
	this.OwnerField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("owner-id")]
    public System.Nullable<long> OwnerId {
      get {
	return this.OwnerIdField;
      }
      set {
	this.OwnerIdField = value;
	this.OwnerIdSpecified = true;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("pool")]
    public System.Nullable<long> Pool {
      get {
	return this.PoolField;
      }
      set {
	this.PoolField = value;
	this.PoolSpecified = true;
      }
    }
  }
}
