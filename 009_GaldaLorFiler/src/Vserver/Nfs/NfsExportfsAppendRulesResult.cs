namespace GaldaLor.Filer.Vserver.Nfs {
using global::System.Xml.Serialization;

/// <summary>
/// Adds a set of rules to the system&apos;s internal export rule list. New rules will be used immediately.
/// </summary>
[XmlRootAttribute("results")]
public class NfsExportfsAppendRulesResult : GaldaLor.ApiResult {

    /// <summary>
    /// Pathnames with new rules that have been exported at the time this API call ends. If the exportfs daemon had to reload the rules as a result of this rule append request, this field will contain one or more pathname-info tags; otherwise, this field will not be present in the results.
    /// Note: Not supported in Cluster-Mode
    /// </summary>
    [XmlArray("exported-pathnames")]
    [XmlArrayItem("pathname-info")]
    public PathnameInfo[] ExportedPathnames {
        // Null unless the exportfs daemon reloaded its rules during this append, so a null value
        // is not an error.
        get { return this.ExportedPathnamesField; }
        set { this.ExportedPathnamesField = value; }
    }
    private PathnameInfo[] ExportedPathnamesField;

    /// <summary>
    /// Pathnames that have been successfully exported since the last reboot of the system. Ignored when running in C-Mode.
    /// </summary>
    [XmlArray("loaded-pathnames")]
    [XmlArrayItem("pathname-info")]
    public PathnameInfo[] LoadedPathnames {
        // Not filled in C-Mode, so expect null there.
        get { return this.LoadedPathnamesField; }
        set { this.LoadedPathnamesField = value; }
    }
    private PathnameInfo[] LoadedPathnamesField;

}
}
