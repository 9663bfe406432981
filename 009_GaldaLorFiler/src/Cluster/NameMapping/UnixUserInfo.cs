/*
 * Describes a Unix user as XML: name strings plus numeric user and group ids. Each id is emitted
 * only once its setter has marked it specified.
 */
using GaldaLor;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.NameMapping {
[XmlRoot("unix-user-info")]
public partial class UnixUserInfo: NaSerializable {
private long? GroupIdField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GroupIdSpecified;
private long? UserIdField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UserIdSpecified;
[XmlElement("full-name")]
public string FullName {
    get; set; }
[XmlElement("group-id")]
public long? GroupId {
    get { return GroupIdField; }
    // GroupIdSpecified goes true on any assignment, so a group id of 0 is still written, while an
    // untouched one is omitted.
    set {
        GroupIdField = value;
        GroupIdSpecified = true;
    }
}
[XmlElement("user-id")]
public long? UserId {
    get { return UserIdField; }
    // UserId uses long rather than int, so ids above int.MaxValue, such as 4294967294, fit without
    // overflow.
    set {
        UserIdField = value;
        UserIdSpecified = true;
    }
}
[XmlElement("user-name")]
public string UserName {
    get; set; }
[XmlElement("vserver")]
public string Vserver {
    get; set; }
}
}
