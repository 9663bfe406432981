namespace GaldaLor.Filer.Vserver.Netgroup {
using global::System.Xml.Serialization;

/// <summary>
/// Delete the vserver-scope netgroup file.
/// </summary>
[XmlRootAttribute("results")]
public class NetgroupsFileDeleteResult : GaldaLor.ApiResult {
}
}
