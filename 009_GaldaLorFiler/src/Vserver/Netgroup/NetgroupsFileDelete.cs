namespace GaldaLor.Filer.Vserver.Netgroup {
using global::System.Xml.Serialization;

/// <summary>
/// Delete the vserver-scope netgroup file.
/// </summary>
[XmlRootAttribute("netgroups-file-delete")]
public class NetgroupsFileDelete : NaApi<NetgroupsFileDeleteResult> {
}
}
