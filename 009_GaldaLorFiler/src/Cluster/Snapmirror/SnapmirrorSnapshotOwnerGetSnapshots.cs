namespace GaldaLor.Filer.Cluster.Snapmirror {
    using global::System;
    using global::System.Diagnostics;
    using global::System.Xml.Serialization;
    using global::System.Collections;
    using global::System.Xml.Schema;
    using global::System.ComponentModel;
    using global::System.Collections.Generic;
    using global::System.Xml;
    using GaldaLor;
    
    
    /// <summary>
    ///Get snapshot owned by a given owner, belonging to a certain volume.
    ///</summary>
    [XmlRoot("snapmirror-snapshot-owner-get-snapshots")]
    public partial class SnapmirrorSnapshotOwnerGetSnapshots : NaApi<SnapmirrorSnapshotOwnerGetSnapshotsResult> {
        private string VolumeField;
        private string VserverField;
        /// <summary>
        ///Volume name.
        ///</summary>
        [XmlElement("volume")]
        public string Volume {
            // The volume and vserver are sent as given. A null value leaves its element out of the
            // request.
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
        
        /// <summary>
        ///Vserver of the volume.
        ///</summary>
        [XmlElement("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
    /// <summary>
    ///Result of the API 'snapmirror-snapshot-owner-get-snapshots'.
    ///</summary>
    [XmlRoot("results")]
    public partial class SnapmirrorSnapshotOwnerGetSnapshotsResult : ApiResult {
        private string[] SnapshotsField;
        /// <summary>
        ///List of snapshots.
        ///</summary>
        [XmlArray("snapshots")]
        [XmlArrayItem("snapshot-id")]
        public string[] Snapshots {
            // Items are snapshot-id strings inside a snapshots wrapper. If the wrapper is absent
            // the array stays null, so check before iterating.
            get {
                return this.SnapshotsField;
            }
            set {
                this.SnapshotsField = value;
            }
        }
    }
}
