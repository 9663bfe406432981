namespace GaldaLor.Filer.Vserver.Cifs {
using global::System.Xml.Serialization;

/// <summary>
/// Remove a path from the vserver's CIFS search path list.
///
/// </summary>
[XmlRoot("cifs-home-directory-search-path-remove")]
public class CifsHomeDirectorySearchPathRemove : GaldaLor.NaApi<CifsHomeDirectorySearchPathRemoveResult> {
    
    /// <summary>
    /// A null Path is left out of the request rather than sent as an empty element.
    /// </summary>
    [XmlElement("path")]
    public string Path {
        get {
            return this.PathField;
        }
        set {
            this.PathField = value;
        }
    }
    private string PathField;
}
}
