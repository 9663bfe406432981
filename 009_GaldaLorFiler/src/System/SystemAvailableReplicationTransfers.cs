namespace GaldaLor.Filer.System {
    
    [global::System.Xml.Serialization.XmlRootAttribute("system-available-replication-transfers")]
    public partial class SystemAvailableReplicationTransfers : global::GaldaLor.NaApi<global::GaldaLor.Filer.System.SystemAvailableReplicationTransfersResult> {
    }
}
