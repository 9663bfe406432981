using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace GaldaLor.Filer.Vfiler {
  [XmlRoot("vfstore-info")]
  public partial class VfstoreInfo : NaSerializable {
    private Nullable<bool> IsEtcField;
    private string PathField;
    private string StatusField;
    /// <summary>
    /// Indicates whether it is a vfiler /etc file store.
    /// Possible values:
    /// "true"
    /// </summary>
    [XmlElement("is-etc")]
    public Nullable<bool> IsEtc {
      get {
        // The only documented value is "true", so null means the element was absent.
        return this.IsEtcField;
      }
      set {
        this.IsEtcField = value;
      }
    }
    /// <summary>
    /// The path of the vfiler file store.
    /// </summary>
    [XmlElement("path")]
    public string Path {
      get {
        return this.PathField;
      }
      set {
        this.PathField = value;
      }
    }
    /// <summary>
    /// Status of the vfiler file store.
    /// Possible values:
    /// "connected"
    /// "pending"
    /// "error"
    /// </summary>
    [XmlElement("status")]
    public string Status {
      get {
        // The status is text; match it against "connected", "pending" or "error".
        return this.StatusField;
      }
      set {
        this.StatusField = value;
      }
    }
  }
}
