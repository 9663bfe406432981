/*
 * Holds one per-record outcome of an iterative key-manager add: a nullable error code, an error
 * message and the KeyManagerInfo it concerns. Each is bound by XmlSerializer attributes to a
 * matching element under a security-key-manager-add-iter-info root.
 */
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.SecurityKeyManager {
[XmlRoot(ElementName="security-key-manager-add-iter-info")]
public class SecurityKeyManagerAddIterInfo : GaldaLor.NaSerializable {
              /// <summary>
              /// Assigning ErrorCode, null included, sets ErrorCodeSpecified, and only this setter
              /// touches that private flag.
              /// </summary>
              [XmlElement(ElementName="error-code")]
              public long? ErrorCode {
                  get { return ErrorCodeField; }
                  set { ErrorCodeField = value; ErrorCodeSpecified = true; }
              }
              private long? ErrorCodeField;
                private bool ErrorCodeSpecified = false;
              [XmlElement(ElementName="error-message")]
              public string ErrorMessage {
                  get { return ErrorMessageField; }
                  set { ErrorMessageField = value; }
              }
              private string ErrorMessageField;
              [XmlElement(ElementName="security-key-manager-key")]
              public KeyManagerInfo SecurityKeyManagerKey {    // type: KeyManagerInfo
                  get { return SecurityKeyManagerKeyField; }
                  set { SecurityKeyManagerKeyField = value; }
              }
              private KeyManagerInfo SecurityKeyManagerKeyField;
}
}
