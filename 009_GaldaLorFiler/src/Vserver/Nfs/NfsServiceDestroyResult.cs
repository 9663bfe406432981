namespace GaldaLor.Filer.Vserver.Nfs {
using global::System.Xml.Serialization;

/// <summary>
/// Tries to destroy the NFS Kernel Server. Fails if it is up. Upon success, removes vsnfs from the vServer and removes the NFS management layer for the vServer.
/// </summary>
[XmlRootAttribute("results")]
public class NfsServiceDestroyResult : GaldaLor.ApiResult {
}
}
