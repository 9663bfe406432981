namespace GaldaLor.Filer.Vserver.Snapshot
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// Creates a snapshot in a volume, taking any necessary locks to ensure
    /// data consistency. If Snapshot copies are in use on a volume, we
    /// recommend that only one Snapshot copy be created at a time. Before
    /// you attempt to create multiple Snapshot copies in quick succession, use
    /// snapshot-list-info to verify that the snapshot-create command you
    /// issued has completed its work.
    /// </summary>
    [XmlRoot("snapshot-create-async")]
    public partial class SnapshotCreateAsync : NaApi<SnapshotCreateAsyncResult>
    {
        
        /// <summary>
        /// <para>
        /// Comment to be associated with the snapshot.
        /// </para>
        /// </summary>
        [XmlElement("comment")]
        public string Comment
        {
            // Free text stored with the snapshot. A null value omits the element.
            get { return CommentField; }
            set { CommentField = value; }
        }
        protected string CommentField;
        
        /// <summary>
        /// <para>
        /// Snapshot to create.
        /// The name must begin with a letter (a through z, upper- or lowercase)
        /// and cannot contain spaces.
        /// </para>
        /// </summary>
        [XmlElement("snapshot")]
        public string Snapshot
        {
            // Must begin with a letter a to z, in either case, and contain no spaces. Nothing here
            // checks this, so names such as "1daily" or "my snap" are caught only by the system.
            get { return SnapshotField; }
            set { SnapshotField = value; }
        }
        protected string SnapshotField;
        
        /// <summary>
        /// <para>
        /// Volume containing the snapshot.
        /// </para>
        /// </summary>
        [XmlElement("volume")]
        public string Volume
        {
            // Create one snapshot at a time per volume. Confirm through snapshot-list-info that
            // the previous create has finished before starting the next one.
            get { return VolumeField; }
            set { VolumeField = value; }
        }
        protected string VolumeField;
    }
}
