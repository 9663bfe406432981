/*
 * Receives storage-pool-get-iter results: StoragePoolInfo records under attributes-list, a
 * next-tag string and a record count. Unlike SnapshotGetIterResult, it has no volume-errors list.
 */
namespace GaldaLor.Filer.Cluster.StoragePool {
    using global::System.Xml.Serialization;


    [XmlRoot("results")]
    public partial class StoragePoolGetIterResult : GaldaLor.ApiResult {
      private StoragePoolInfo[] AttributesListField;
      private string NextTagField;
      private long? NumRecordsField;
      [XmlArray("attributes-list"), XmlArrayItem("storage-pool-info")]
      public StoragePoolInfo[] AttributesList {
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
    }
}
