/*
 * Holds one error or warning message text, which XML serialization maps to an error-warning
 * element under errors-warnings-info.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Volume {
  [XmlRoot("errors-warnings-info")]
  public partial class ErrorsWarningsInfo : NaSerializable {
    /// <summary>
    /// Null until set, and XmlSerializer then leaves the element out.
    /// </summary>
    private string ErrorWarningField;
    /// <summary>
    /// Error or warning message.
    /// </summary>
    [XmlElement("error-warning")]
    public string ErrorWarning {
      get {
        return this.ErrorWarningField;
      }
      set {
        this.ErrorWarningField = value;
      }
    }
  }
}
