using System;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Aggr {
  [XmlRoot("aggr-fs-attributes")]
  public partial class AggrFsAttributes : NaSerializable {
    private string BlockTypeField;
    private Nullable<long> FsidField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FsidSpecified;
    private string TypeField;
    /// <summary>
    /// Type of blocks in the aggregate.
    /// </summary>
    [XmlElement("block-type")]
    public string BlockType {
      get {
        // BlockType and Type are free strings with no listed values, so treat them as opaque text.
        return this.BlockTypeField;
      }
      set {
        this.BlockTypeField = value;
      }
    }
    /// <summary>
    /// The file system id of the aggregate's volume containing
    /// the aggregate's configuration. This is the oldest volume in
    /// the aggregate that is not in the process of being created.
    /// </summary>
    [XmlElement("fsid")]
    public Nullable<long> Fsid {
      // Fsid identifies the volume holding the aggregate's configuration, not the aggregate
      // itself.
      get {
        return this.FsidField;
      }
      set {
        this.FsidField = value;
        this.FsidSpecified = true;
      }
    }
    /// <summary>
    /// The type of aggregate.
    /// </summary>
    [XmlElement("type")]
    public string Type {
      get {
        return this.TypeField;
      }
      set {
        this.TypeField = value;
      }
    }
  }
}
