/*
 * Reads the reclaimable-size value from the "results" reply into a long?, which stays null if the
 * element is missing.
 */
namespace GaldaLor.Filer.Vserver.Snapshot {
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class SnapshotReclaimableInfoResult : ApiResult {
        private long? reclaimableSizeField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("reclaimable-size")]
        public long? ReclaimableSize {
            get {
                return this.reclaimableSizeField;
            }
            set {
                this.reclaimableSizeField = value;
            }
        }
    }
}
