namespace GaldaLor.Filer.Vserver.Nfs {
using global::System.Xml.Serialization;

/// <summary>
/// Adds a set of rules to the system&apos;s internal export rule list. New rules will be used immediately.
/// </summary>
[XmlRootAttribute("nfs-exportfs-append-rules")]
public partial class NfsExportfsAppendRules : NaApi<NfsExportfsAppendRulesResult> {
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PersistentSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VerboseSpecified;

    /// <summary>
    /// Ignored in C-Mode.
    /// </summary>
    [XmlElement("persistent")]
    public bool? Persistent {
        // Ignored in C-Mode, yet any assignment still raises the specified flag.
        get { return this.PersistentField; }
        set {
            this.PersistentField = value;
            this.PersistentSpecified = true;
        }
    }
    private bool? PersistentField;

    /// <summary>
    /// Rules to change. One per rule. Rules&quot; first item is an exports path, followed by zero or more items comprise the arguments to the exportfs command.
    /// Multiple clients in a single export entry are not supported by this API call. It is illegal to specify the same pathname more than once in the same request except in the case of a pathname that is the common prefix of two or more other specified pathnames, in which case it may be specified once as a common prefix and again as a more fully-specified pathname.
    /// </summary>
    [XmlArray("rules")]
    [XmlArrayItem("exports-rule-info")]
    public ExportsRuleInfo[] Rules {
        // Each rule holds one path and one client. A path may repeat only as a common prefix of
        // longer paths; for example, /vol/a may appear alongside /vol/a/b and /vol/a/c.
        get { return this.RulesField; }
        set { this.RulesField = value; }
    }
    private ExportsRuleInfo[] RulesField;

    /// <summary>
    /// Ignored in C-Mode.
    /// </summary>
    [XmlElement("verbose")]
    public bool? Verbose {
        get { return this.VerboseField; }
        set {
            this.VerboseField = value;
            // Ignored in C-Mode. Assigning a value still marks the element as specified.
            this.VerboseSpecified = true;
        }
    }
    private bool? VerboseField;

}
}
