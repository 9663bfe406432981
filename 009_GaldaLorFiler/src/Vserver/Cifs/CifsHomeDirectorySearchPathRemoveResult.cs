/*
 * Empty reply for removing a home directory search path.
 */
namespace GaldaLor.Filer.Vserver.Cifs {
using global::System.Xml.Serialization;

[XmlRoot("results")]
public class CifsHomeDirectorySearchPathRemoveResult : GaldaLor.ApiResult {
}
}
