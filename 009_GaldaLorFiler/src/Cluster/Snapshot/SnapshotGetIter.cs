/*
 * Builds a snapshot-get-iter request whose query and desired-attributes elements both reuse the
 * SnapshotInfo type, each serialized under its own element name. MaxRecords is written only once
 * assigned, through MaxRecordsSpecified. Tag and the two SnapshotInfo values are left out while
 * null.
 */
namespace GaldaLor.Filer.Cluster.Snapshot {
    using global::System.Xml.Serialization;


    [XmlRoot("snapshot-get-iter")]
    public partial class SnapshotGetIter : NaApi<SnapshotGetIterResult> {
      private SnapshotInfo DesiredAttributesField;
      private long? MaxRecordsField;
      [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
      private SnapshotInfo QueryField;
      /// <summary>
      /// Tag is sent as given; nothing in these classes fills it from a result's NextTag.
      /// </summary>
      private string TagField;
      [XmlElement("desired-attributes")]
      public SnapshotInfo DesiredAttributes {
          get{return  this.DesiredAttributesField; }
          set{this.DesiredAttributesField = value;  }
      }
      [XmlElement("max-records")]
      public long? MaxRecords {
          get{return  this.MaxRecordsField; }
          set{this.MaxRecordsField = value;  MaxRecordsSpecified = true;}
      }
      [XmlElement("query")]
      public SnapshotInfo Query {
          get{return  this.QueryField; }
          set{this.QueryField = value;  }
      }
      [XmlElement("tag")]
      public string Tag {
          get{return  this.TagField; }
          set{this.TagField = value;  }
      }
    }
}
