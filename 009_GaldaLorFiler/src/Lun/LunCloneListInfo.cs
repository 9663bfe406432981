namespace GaldaLor.Filer.Lun
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Obtain a list of LUNs issued on a specific Volume and/or Snapshot.
    ///In most configurations, LUN clones exist only on active
    ///file-systems. However, once a snapshot has been take, and
    ///a LUN clone is split off a snapshot, the snapshot will
    ///contain multiple LUN clone information.
    ///</summary>
    
    [XmlRoot("lun-clone-list-info")]
    public partial class LunCloneListInfo: NaApi<LunCloneListInfoResult>
    {
        private string SnapshotField;
        private string VolumeField;
        /// <summary>
        ///The snapshot to search for LUN clones.
        ///</summary>
        
        [XmlElement("snapshot")]
        public string Snapshot
        {
            // Snapshot and Volume narrow the search. When left null, each is omitted from the
            // request and the controller decides the scope.
            get { return SnapshotField; }
            set { SnapshotField = value; }
        }
        /// <summary>
        ///The volume on which LUN clones will be returned.
        ///</summary>
        
        [XmlElement("volume")]
        public string Volume
        {
            get { return VolumeField; }
            set { VolumeField = value; }
        }
    }
}
