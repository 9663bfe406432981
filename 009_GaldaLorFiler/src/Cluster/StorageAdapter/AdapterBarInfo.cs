/*
 * Maps an adapter-bar-info element to a base, a size and a type. The two numbers are nullable
 * longs without Specified flags, so a missing element simply leaves null and nothing separately
 * tracks presence.
 */
namespace GaldaLor.Filer.Cluster.StorageAdapter {
    using global::System.Xml.Serialization;


    [XmlRoot("adapter-bar-info")]
    public partial class AdapterBarInfo : NaSerializable {
      private long? BarBaseField;
      private long? BarSizeField;
      private string BarTypeField;

      [XmlElement("bar-base")]
      public long? BarBase {
          get{return  this.BarBaseField; }
          set{this.BarBaseField = value; }
      }
      [XmlElement("bar-size")]
      public long? BarSize {
          get{return  this.BarSizeField; }
          set{this.BarSizeField = value; }
      }
      [XmlElement("bar-type")]
      public string BarType {
          get{return  this.BarTypeField; }
          set{this.BarTypeField = value; }
      }
    }
}
