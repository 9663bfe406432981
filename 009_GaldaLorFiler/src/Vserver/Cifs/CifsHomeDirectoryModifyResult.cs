/*
 * Empty reply for the home directory modify call, adding nothing to ApiResult.
 */
namespace GaldaLor.Filer.Vserver.Cifs {
using global::System.Xml.Serialization;

[XmlRoot("results")]
public class CifsHomeDirectoryModifyResult : GaldaLor.ApiResult {
}
}
