/*
 * Maps a disk-encrypt-sanitize-iter-info element to a nested DiskEncryptInfo under
 * disk-encrypt-key, plus an optional error-code and error-message. ErrorCode is the only
 * value-typed member, so it alone carries a Specified flag, which its setter sets to true.
 */
using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Cluster.DiskEncrypt;

namespace GaldaLor.Filer.Cluster.DiskEncrypt {
[global::System.Xml.Serialization.XmlRootAttribute("disk-encrypt-sanitize-iter-info")]
public partial class DiskEncryptSanitizeIterInfo : NaSerializable  {
    private DiskEncryptInfo DiskEncryptKeyField;
    private long? ErrorCodeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
    private string ErrorMessageField;
    [XmlElement("disk-encrypt-key")]
    public DiskEncryptInfo DiskEncryptKey {
      get { return DiskEncryptKeyField; }
      set { DiskEncryptKeyField = value; }
    }
    
    [XmlElement("error-code")]
    public long? ErrorCode {
      get { return ErrorCodeField; }
      set { ErrorCodeField = value;
        ErrorCodeSpecified = true; }
    }
    
    [XmlElement("error-message")]
    public string ErrorMessage {
      get { return ErrorMessageField; }
      set { ErrorMessageField = value; }
    }
}
}
