using System.Xml.Serialization;


namespace GaldaLor.Filer.Nfs {
    /// <summary>
    /// Suspends the file service operations of the node through NFS protocol.
    /// In addition any current connections to NFS clients is also terminated
    /// depending on the nfsd.v3.enable and nfsd.v4.enable options. This command
    /// can be executed from any vserver.
    /// </summary>
    [XmlRoot("nfs-disable")]
    public partial class NfsDisable : NaApi<NfsDisableResult> {
    }
}
