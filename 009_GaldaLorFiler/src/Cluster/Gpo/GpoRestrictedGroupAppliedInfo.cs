namespace GaldaLor.Filer.Cluster.Gpo {
/// <summary>
/// Utility class containing properties of a restricted group applied locally on the vserver.
///*Attributes*: key, required, modifiable
/// </summary>
[global::System.Xml.Serialization.XmlRoot("gpo-restricted-group-applied-info")]
public partial class GpoRestrictedGroupAppliedInfo : global::GaldaLor.NaSerializable {
    private string GroupNameField;
    private string GroupPolicyNameField;
    private string LinkTypeField;
    private string[] MemberOfField;
    private string[] MembersField;
    private long? VersionField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VersionSpecified;
    private string VserverField;
    /// <summary>
    /// Name of the restricted group applied.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("group-name")]
    public string GroupName {
        get {
            return GroupNameField;
        }
        set {
            GroupNameField = value;
        }
    }

    /// <summary>
    /// Name of the GPO in which the restricted group policy settings are defined.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("group-policy-name")]
    public string GroupPolicyName {
        get {
            return GroupPolicyNameField;
        }
        set {
            GroupPolicyNameField = value;
        }
    }

    /// <summary>
    /// Link type of the GPO.
    /// </summary>
    /// <remarks>
    /// Possible values:
    /// <ul>
    /// <li>"local" - Local GPO link,
    /// </li>
    /// <li>"site" - GPO linked to site,
    /// </li>
    /// <li>"domain" - GPO linked to domain,
    /// </li>
    /// <li>"ou" - GPO linked to a organizational unit,
    /// </li>
    /// <li>"rsop" - Restricted      Set of Policies,
    /// </li>
    /// </ul>Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("link-type")]
    public string LinkType {
        // The value is a plain string, so the serializer accepts text outside the listed values.
        // Compare it against "local", "site", "domain", "ou" and "rsop" exactly.
        get {
            return LinkTypeField;
        }
        set {
            LinkTypeField = value;
        }
    }

    /// <summary>
    /// Details of group policy objects in which the restricted group is a member of.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlArray("member-of")]
    [global::System.Xml.Serialization.XmlArrayItem("gpo-user-group")]
    public string[] MemberOf {
        // Each entry is written as its own gpo-user-group element. A null array and an empty array
        // are not the same thing on the wire.
        get {
            return MemberOfField;
        }
        set {
            MemberOfField = value;
        }
    }

    /// <summary>
    /// Details of members that are members of the restricted group.
    ///                    Domain users and groups are qualified with domain names and local user and groups are qualified with Computer name.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlArray("members")]
    [global::System.Xml.Serialization.XmlArrayItem("gpo-user-group")]
    public string[] Members {
        // Entries arrive already qualified, by domain name for domain principals and by computer
        // name for local ones. Do not add a prefix to them again.
        get {
            return MembersField;
        }
        set {
            MembersField = value;
        }
    }

    /// <summary>
    /// User version number that identifies the latest restricted-group settings applied.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("version")]
    public long? Version {
        get {
            return VersionField;
        }
        set {
            VersionField = value;
            // Any assignment, null included, sets VersionSpecified to true, and this class never
            // clears it.
            VersionSpecified = true;
        }
    }

    /// <summary>
    /// Name of the Vserver.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("vserver")]
    public string Vserver {
        get {
            return VserverField;
        }
        set {
            VserverField = value;
        }
    }
}
}
