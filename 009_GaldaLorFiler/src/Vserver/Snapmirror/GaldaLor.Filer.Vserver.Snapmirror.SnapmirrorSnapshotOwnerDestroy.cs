namespace GaldaLor.Filer.Vserver.Snapmirror
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// This API deletes a snapshot owner on a specified snapshot. This API is
    /// available in Cluster-Mode only.
    /// </summary>
    [XmlRoot("snapmirror-snapshot-owner-destroy")]
    public partial class SnapmirrorSnapshotOwnerDestroy : NaApi<SnapmirrorSnapshotOwnerDestroyResult>
    {
        
        /// <summary>
        /// <para>
        /// Name of the snapshot the owner is removed from.
        /// </para>
        /// </summary>
        [XmlElement("snapshot")]
        public string Snapshot
        {
            // Snapshot, Volume and Vserver together locate the snapshot, and only the named owner
            // is removed from it. This call is for Cluster-Mode only.
            get { return SnapshotField; }
            set { SnapshotField = value; }
        }
        protected string SnapshotField;
        
        /// <summary>
        /// <para>
        /// Name of the snapshot owner.
        /// </para>
        /// </summary>
        [XmlElement("snapshot-owner-name")]
        public string SnapshotOwnerName
        {
            // Name of the owner to remove. Other owners of the same snapshot are not named by this
            // call.
            get { return SnapshotOwnerNameField; }
            set { SnapshotOwnerNameField = value; }
        }
        protected string SnapshotOwnerNameField;
        
        /// <summary>
        /// <para>
        /// Name of the FlexVol holding the snapshot.
        /// </para>
        /// </summary>
        [XmlElement("volume")]
        public string Volume
        {
            // Must name a FlexVol that holds the snapshot.
            get { return VolumeField; }
            set { VolumeField = value; }
        }
        protected string VolumeField;
        
        /// <summary>
        /// <para>
        /// Name of the vserver
        /// </para>
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver
        {
            get { return VserverField; }
            set { VserverField = value; }
        }
        protected string VserverField;
    }
}
