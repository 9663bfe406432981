namespace GaldaLor.Filer.Vserver.NameMapping {
using global::System.Xml.Serialization;
/// <summary>
/// Provides information about a particular UNIX user in the context of a particular Vserver
/// </summary>
[XmlRootAttribute("unix-user-info")]
public partial class UnixUserInfo : GaldaLor.NaSerializable {
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GroupIdSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UserIdSpecified;

    /// <summary>
    /// Full name of the user
    /// </summary>
    [XmlElement("full-name")]
    public string FullName {
        get { return this.FullNameField; }
        set { this.FullNameField = value; }
    }
    private string FullNameField;

    /// <summary>
    /// Primary UNIX group ID (GID) of the user
    /// </summary>
    [XmlElement("group-id")]
    public long? GroupId {
        // Primary GID only. This type carries no list of other group memberships.
        get { return this.GroupIdField; }
        set {
            this.GroupIdField = value;
            this.GroupIdSpecified = true;
        }
    }
    private long? GroupIdField;

    /// <summary>
    /// UNIX user ID (UID) of the user
    /// </summary>
    [XmlElement("user-id")]
    public long? UserId {
        // Held as long, so UIDs beyond the int range still deserialize. Null when the element is
        // absent.
        get { return this.UserIdField; }
        set {
            this.UserIdField = value;
            this.UserIdSpecified = true;
        }
    }
    private long? UserIdField;

    /// <summary>
    /// Name of the user
    /// </summary>
    [XmlElement("user-name")]
    public string UserName {
        get { return this.UserNameField; }
        set { this.UserNameField = value; }
    }
    private string UserNameField;

    /// <summary>
    /// Name of the Vserver in which the user belongs
    /// </summary>
    [XmlElement("vserver")]
    public string Vserver {
        get { return this.VserverField; }
        set { this.VserverField = value; }
    }
    private string VserverField;

}
}
