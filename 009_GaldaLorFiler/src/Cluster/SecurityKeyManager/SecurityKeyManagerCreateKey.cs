using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.SecurityKeyManager {
/// <summary>
/// Result of creating a key in the key-manager, holding the key-id of the created key.
/// </summary>
[XmlRoot(ElementName="results")]
public class SecurityKeyManagerCreateKeyResult : GaldaLor.ApiResult {
              /// <summary>
              /// Returned next to KeyId as free text; check it even when KeyId is non-null.
              /// </summary>
              [XmlElement(ElementName="error-status")]
              public string ErrorStatus {
                  get { return ErrorStatusField; }
                  set { ErrorStatusField = value; }
              }
              private string ErrorStatusField;
              /// <summary>
              /// Null if the response has no key-id element.
              /// </summary>
              [XmlElement(ElementName="key-id")]
              public string KeyId {
                  get { return KeyIdField; }
                  set { KeyIdField = value; }
              }
              private string KeyIdField;
}

/// <summary>
/// Creates a key, stores it in the key-manager, and returns the key-id to the caller.
/// </summary>
[XmlRoot(ElementName="security-key-manager-create-key")]
public class SecurityKeyManagerCreateKey : GaldaLor.NaApi<SecurityKeyManagerCreateKeyResult> {
              [XmlElement(ElementName="key-tag")]
              public string KeyTag {
                  get { return KeyTagField; }
                  set { KeyTagField = value; }
              }
              private string KeyTagField;
              /// <summary>
              /// Sent as ordinary element text in the request XML; null leaves the element out.
              /// </summary>
              [XmlElement(ElementName="passphrase")]
              public string Passphrase {
                  get { return PassphraseField; }
                  set { PassphraseField = value; }
              }
              private string PassphraseField;
}
}
