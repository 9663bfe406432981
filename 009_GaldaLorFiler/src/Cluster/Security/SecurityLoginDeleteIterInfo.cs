/*
 * Describes one per-record outcome of an iterative login delete: a nullable numeric error code, an
 * error message and the SecurityLoginAccountInfo that identifies the account, each mapped by
 * XmlSerializer attributes to an element of the same hyphenated name.
 */
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Security {
[XmlRoot(ElementName="security-login-delete-iter-info")]
public class SecurityLoginDeleteIterInfo : GaldaLor.NaSerializable {
              /// <summary>
              /// Setting ErrorCode, including to null, flips ErrorCodeSpecified to true; the flag
              /// is never cleared afterwards.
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
              [XmlElement(ElementName="security-key")]
              public SecurityLoginAccountInfo SecurityKey {    // type: SecurityLoginAccountInfo
                  get { return SecurityKeyField; }
                  set { SecurityKeyField = value; }
              }
              private SecurityLoginAccountInfo SecurityKeyField;
}
}
