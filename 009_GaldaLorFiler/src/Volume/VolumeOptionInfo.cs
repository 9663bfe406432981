using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Volume {
  [XmlRoot("volume-option-info")]
  public partial class VolumeOptionInfo : NaSerializable {
    private string NameField;
    private string ValueField;
    /// <summary>
    /// Name of volume.  Matches with volume-info volume-id-attributes name
    /// </summary>
    [XmlElement("name")]
    public string Name {
      // This matches the name in volume-info volume-id-attributes, so it joins with volume
      // listings on that key.
      get {
        return this.NameField;
      }
      set {
        this.NameField = value;
      }
    }
    /// <summary>
    /// Value of option "name" for "volume".
    /// </summary>
    [XmlElement("value")]
    public string Value {
      // The value is text for every option, so convert it on read.
      get {
        return this.ValueField;
      }
      set {
        this.ValueField = value;
      }
    }
  }
}
