/*
 * Receives the replication-transfer-table element of a results reply. XmlSerializer reads each
 * replication-transfer-info child into one ReplicationTransferInfo, keeping document order, and
 * leaves the array null if the table element is missing.
 */
namespace GaldaLor.Filer.System {
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SystemAvailableReplicationTransfersResult : global::GaldaLor.ApiResult {
        private ReplicationTransferInfo[] ReplicationTransferTableField;
        [global::System.Xml.Serialization.XmlArrayAttribute("replication-transfer-table")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("replication-transfer-info")]
        public ReplicationTransferInfo[] ReplicationTransferTable {
            get {
                return this.ReplicationTransferTableField;
            }
            set {
                this.ReplicationTransferTableField = value;
            }
        }
    }
}
