/*
 * Sends storage-initiator-balance with one optional node element; leaving Node null sends the
 * request with no child elements at all.
 */
namespace GaldaLor.Filer.Cluster.StorageInitiator {
    using global::System.Xml.Serialization;


    [XmlRoot("storage-initiator-balance")]
    public partial class StorageInitiatorBalance : NaApi<StorageInitiatorBalanceResult> {
      private string NodeField;
      [XmlElement("node")]
      public string Node {
          get{return  this.NodeField; }
          set{this.NodeField = value;  }
      }
    }
}
