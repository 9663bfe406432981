/*
 * Receives snapshot-get-iter results: SnapshotInfo records under attributes-list, a next-tag
 * string, a record count and any volume-error entries under volume-errors. Arrays stay null when
 * their wrapper element is absent.
 */
namespace GaldaLor.Filer.Cluster.Snapshot {
    using global::System.Xml.Serialization;


    [XmlRoot("results")]
    public partial class SnapshotGetIterResult : GaldaLor.ApiResult {
      private SnapshotInfo[] AttributesListField;
      private string NextTagField;
      /// <summary>
      /// NumRecords has no Specified flag, so presence can only be judged by whether the value is
      /// null.
      /// </summary>
      private long? NumRecordsField;
      private VolumeError[] VolumeErrorsField;
      [XmlArray("attributes-list"), XmlArrayItem("snapshot-info")]
      public SnapshotInfo[] AttributesList {
          get { return AttributesListField; }
          set { AttributesListField = value; }
      }
      [XmlElement("next-tag")]
      public string NextTag {
          get{return  this.NextTagField; }
          set{this.NextTagField = value;  }
      }
      [XmlElement("num-records")]
      public long? NumRecords {
          get{return  this.NumRecordsField; }
          set{this.NumRecordsField = value;  }
      }
      [XmlArray("volume-errors"), XmlArrayItem("volume-error")]
      public VolumeError[] VolumeErrors {
          get { return VolumeErrorsField; }
          set { VolumeErrorsField = value; }
      }
    }
}
