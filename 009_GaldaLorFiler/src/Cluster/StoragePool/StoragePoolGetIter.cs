/*
 * Builds storage-pool-get-iter, reusing StoragePoolInfo for both the query and desired-attributes
 * elements. MaxRecords is sent only after it has been assigned, since its setter raises
 * MaxRecordsSpecified. Query, DesiredAttributes and Tag are dropped from the XML while null.
 */
namespace GaldaLor.Filer.Cluster.StoragePool {
    using global::System.Xml.Serialization;


    [XmlRoot("storage-pool-get-iter")]
    public partial class StoragePoolGetIter : NaApi<StoragePoolGetIterResult> {
      private StoragePoolInfo DesiredAttributesField;
      private long? MaxRecordsField;
      [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
      private StoragePoolInfo QueryField;
      private string TagField;
      [XmlElement("desired-attributes")]
      public StoragePoolInfo DesiredAttributes {
          get{return  this.DesiredAttributesField; }
          set{this.DesiredAttributesField = value;  }
      }
      [XmlElement("max-records")]
      public long? MaxRecords {
          // An assigned null still raises the flag; clear MaxRecordsSpecified by hand to drop the
          // element.
          get{return  this.MaxRecordsField; }
          set{this.MaxRecordsField = value;  MaxRecordsSpecified = true;}
      }
      [XmlElement("query")]
      public StoragePoolInfo Query {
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
