/*
 * Maps a sas-qsfp-cable-info element to seven string properties. Every value, the length included,
 * stays as raw text with no parsing, so lengths must be converted before they are compared or
 * sorted. Absent elements leave their properties null.
 */
namespace GaldaLor.Filer.Cluster.StorageAdapter {
    using global::System.Xml.Serialization;


    [XmlRoot("sas-qsfp-cable-info")]
    public partial class SasQsfpCableInfo : NaSerializable {
      /// <summary>
      /// AttachedSerialNumber and CableSerialNumber map to different elements, so assigning one
      /// never fills the other.
      /// </summary>
      private string AttachedSerialNumberField;
      private string CableEndIdentifierField;
      /// <summary>
      /// Length is text, not a number, so whatever unit or format the reply uses passes through
      /// untouched.
      /// </summary>
      private string CableLengthField;
      private string CableManufacturerField;
      private string CablePartNumberField;
      private string CableSerialNumberField;
      private string CableTechnologyField;

      [XmlElement("attached-serial-number")]
      public string AttachedSerialNumber {
          get{return  this.AttachedSerialNumberField; }
          set{this.AttachedSerialNumberField = value; }
      }
      [XmlElement("cable-end-identifier")]
      public string CableEndIdentifier {
          get{return  this.CableEndIdentifierField; }
          set{this.CableEndIdentifierField = value; }
      }
      [XmlElement("cable-length")]
      public string CableLength {
          get{return  this.CableLengthField; }
          set{this.CableLengthField = value; }
      }
      [XmlElement("cable-manufacturer")]
      public string CableManufacturer {
          get{return  this.CableManufacturerField; }
          set{this.CableManufacturerField = value; }
      }
      [XmlElement("cable-part-number")]
      public string CablePartNumber {
          get{return  this.CablePartNumberField; }
          set{this.CablePartNumberField = value; }
      }
      [XmlElement("cable-serial-number")]
      public string CableSerialNumber {
          get{return  this.CableSerialNumberField; }
          set{this.CableSerialNumberField = value; }
      }
      [XmlElement("cable-technology")]
      public string CableTechnology {
          get{return  this.CableTechnologyField; }
          set{this.CableTechnologyField = value; }
      }
    }
}
