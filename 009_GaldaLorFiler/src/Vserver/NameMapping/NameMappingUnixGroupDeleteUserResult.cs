namespace GaldaLor.Filer.Vserver.NameMapping {
using global::System.Xml.Serialization;

/// <summary>
/// Deletes a UNIX user from a UNIX group.
/// </summary>
[XmlRootAttribute("results")]
public class NameMappingUnixGroupDeleteUserResult : GaldaLor.ApiResult {
}
}
