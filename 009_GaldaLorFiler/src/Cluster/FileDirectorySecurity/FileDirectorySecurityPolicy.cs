/*
 * Maps a file-directory-security-policy element to two strings, policy-name and vserver, through
 * the NaSerializable base. Both are reference types with no Specified flag, so each is omitted
 * when null and read back as null when its element is absent.
 */
using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Cluster.FileDirectorySecurity;

namespace GaldaLor.Filer.Cluster.FileDirectorySecurity {
[global::System.Xml.Serialization.XmlRootAttribute("file-directory-security-policy")]
public partial class FileDirectorySecurityPolicy : NaSerializable  {
    private string PolicyNameField;
    private string VserverField;
    [XmlElement("policy-name")]
    public string PolicyName {
      get { return PolicyNameField; }
      set { PolicyNameField = value; }
    }
    
    [XmlElement("vserver")]
    public string Vserver {
      get { return VserverField; }
      set { VserverField = value; }
    }
}
}
