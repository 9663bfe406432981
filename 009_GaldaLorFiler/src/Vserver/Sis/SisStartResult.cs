namespace GaldaLor.Filer.Vserver.Sis {
using global::System.Xml.Serialization;

/// <summary>
/// Start or continue processing of a volume&apos;s metafile. A metafile contains metadata associated with blocks and files.
/// </summary>
[XmlRootAttribute("results")]
public class SisStartResult : GaldaLor.ApiResult {
}
}
