/*
 * Maps a storage-shelf-fc-port-info element to three strings: port id, mode and operational
 * status. None of them is parsed or checked, so mode and status must be compared as the reply's
 * own text, and absent elements leave null.
 */
namespace GaldaLor.Filer.Cluster.StorageShelf {
    using global::System.Xml.Serialization;


    [XmlRoot("storage-shelf-fc-port-info")]
    public partial class StorageShelfFcPortInfo : NaSerializable {
      private string FcPortIdField;
      private string FcPortModeField;
      private string FcPortOpStatusField;

      [XmlElement("fc-port-id")]
      public string FcPortId {
          get{return  this.FcPortIdField; }
          set{this.FcPortIdField = value; }
      }
      [XmlElement("fc-port-mode")]
      public string FcPortMode {
          get{return  this.FcPortModeField; }
          set{this.FcPortModeField = value; }
      }
      [XmlElement("fc-port-op-status")]
      public string FcPortOpStatus {
          get{return  this.FcPortOpStatusField; }
          set{this.FcPortOpStatusField = value; }
      }
    }
}
