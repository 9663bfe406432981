using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Aggr {
  [XmlRoot("aggr-raidgroup-info")]
  public partial class AggrRaidgroupInfo : NaSerializable {
    private AggrDiskInfo[] AggrDiskListField;
    private AggrRaidgroupEntityInfo[] AggrRaidgroupEntityListField;
    private string StoragePoolField;
    /// <summary>
    /// Information on the disks in this aggregate.
    /// </summary>
    [XmlArrayItem("aggr-disk-info", IsNullable=false)]
    [XmlArray("aggr-disk-list")]
    public AggrDiskInfo[] AggrDiskList {
      get {
        // Each disk becomes one aggr-disk-info item under aggr-disk-list. Null means the list was
        // absent, which differs from an empty array.
        return this.AggrDiskListField;
      }
      set {
        this.AggrDiskListField = value;
      }
    }
    /// <summary>
    /// List of the raidgroup entities and their
    /// print sizes in the aggregate.
    /// </summary>
    [XmlArrayItem("aggr-raidgroup-entity-info", IsNullable=false)]
    [XmlArray("aggr-raidgroup-entity-list")]
    public AggrRaidgroupEntityInfo[] AggrRaidgroupEntityList {
      get {
        return this.AggrRaidgroupEntityListField;
      }
      set {
        this.AggrRaidgroupEntityListField = value;
      }
    }
    /// <summary>
    /// The name of the storage pool that contains the aggregate or is
    /// attached to it.
    /// </summary>
    [XmlElement("storage-pool")]
    public string StoragePool {
      get {
        // The pool may either contain the aggregate or just be attached to it, and this string
        // does not say which.
        return this.StoragePoolField;
      }
      set {
        this.StoragePoolField = value;
      }
    }
  }
}
