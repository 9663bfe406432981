/*
 * Builds a snapshot-reclaimable-info request for one volume and a list of snapshot names, answered
 * by SnapshotReclaimableInfoResult.
 */
namespace GaldaLor.Filer.Vserver.Snapshot {
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("snapshot-reclaimable-info")]
    public class SnapshotReclaimableInfo : NaApi<SnapshotReclaimableInfoResult> {
        private string volumeField;
        
        private string[] snapshotsField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume {
            get {
                return this.volumeField;
            }
            set {
                this.volumeField = value;
            }
        }
        
        /// <summary>
        /// Each name gets its own element: {"a","b"} becomes
        /// &lt;snapshots&gt;&lt;snapshot-name&gt;a&lt;/snapshot-name&gt;&lt;snapshot-name&gt;b&lt;/snapshot-name&gt;&lt;/snapshots&gt;.
        /// An empty array writes an empty wrapper.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("snapshots")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("snapshot-name")]
        public string[] Snapshots {
            get {
                return this.snapshotsField;
            }
            set {
                this.snapshotsField = value;
            }
        }
    }
}
