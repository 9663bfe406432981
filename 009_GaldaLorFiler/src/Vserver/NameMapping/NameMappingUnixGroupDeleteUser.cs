namespace GaldaLor.Filer.Vserver.NameMapping {
using global::System.Xml.Serialization;

/// <summary>
/// Deletes a UNIX user from a UNIX group.
/// </summary>
[XmlRootAttribute("name-mapping-unix-group-delete-user")]
public class NameMappingUnixGroupDeleteUser : NaApi<NameMappingUnixGroupDeleteUserResult> {

    /// <summary>
    /// UNIX group name to be removed from
    /// </summary>
    [XmlElement("group-name")]
    public string GroupName {
        // Group and user names together pick the one membership to remove. A null name omits its
        // element.
        get { return this.GroupNameField; }
        set { this.GroupNameField = value; }
    }
    private string GroupNameField;

    /// <summary>
    /// UNIX user name to be removed from the group
    /// </summary>
    [XmlElement("user-name")]
    public string UserName {
        get { return this.UserNameField; }
        set { this.UserNameField = value; }
    }
    private string UserNameField;

}
}
