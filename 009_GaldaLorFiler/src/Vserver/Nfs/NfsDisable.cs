namespace GaldaLor.Filer.Vserver.Nfs {
using global::System.Xml.Serialization;

/// <summary>
/// Disables NFS on an vServer that is vsnfs managed with all NFS exports and client connections unexported and disconnected.
/// </summary>
[XmlRootAttribute("nfs-disable")]
public class NfsDisable : NaApi<NfsDisableResult> {
}
}
