/*
 * Wraps a single raidtype string inside a raidtype-info element; the value is not checked against
 * any list.
 */
namespace GaldaLor.Filer.Cluster.Volume {
    using global::System.Xml.Serialization;


    [XmlRoot("raidtype-info")]
    public partial class RaidtypeInfo : NaSerializable {
      private string RaidtypeField;

      [XmlElement("raidtype")]
      public string Raidtype {
          get{return  this.RaidtypeField; }
          set{this.RaidtypeField = value; }
      }
    }
}
