using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.Snapshot
{
    [XmlRoot("snapshot-create")]
    public partial class SnapshotCreate : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Snapshot.SnapshotCreateResult>
    {
        private bool? AsyncField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AsyncSpecified;
        private string CommentField;
        private string SnapmirrorLabelField;
        private string SnapshotField;
        private string VolumeField;
        /// <summary>
        /// <para>If this optional element is specified and is set to
        /// "true", the API is performed asynchronously. No results are
        /// returned and the status of the operation can be queried
        /// using the snapshot-create-get-iter API.</para>
        /// </summary>
        
        [XmlElement("async")]
        public bool? Async
        {
            // When this is true, no results are returned. Progress must be polled through
            // snapshot-create-get-iter, since SnapshotCreateResult carries no data.
            get { return this.AsyncField; }
            set { this.AsyncField = value; AsyncSpecified=true; }
        }
        
        /// <summary>
        /// <para>This optional element specifies the comment that is
        /// recorded with the SnapMirror label in the Snapshot copy
        /// metadata.</para>
        /// </summary>
        
        [XmlElement("comment")]
        public string Comment
        {
            // This comment is stored with the SnapMirror label, so it is used together with
            // SnapmirrorLabel.
            get { return this.CommentField; }
            set { this.CommentField = value; }
        }
        
        /// <summary>
        /// <para>This optional element specifies if SnapMirror
        /// associates label should be be added to the Snapshot copy
        /// metadata.</para>
        /// </summary>
        
        [XmlElement("snapmirror-label")]
        public string SnapmirrorLabel
        {
            // The label is sent as text. A null label omits the element entirely.
            get { return this.SnapmirrorLabelField; }
            set { this.SnapmirrorLabelField = value; }
        }
        
        /// <summary>
        /// <para>Specifies the name of the Snapshot copy.</para>
        /// </summary>
        
        [XmlElement("snapshot")]
        public string Snapshot
        {
            // Snapshot and Volume name the copy and its volume. If either is null, its element is
            // not sent.
            get { return this.SnapshotField; }
            set { this.SnapshotField = value; }
        }
        
        /// <summary>
        /// <para>Specifies the current volume for snapshot.</para>
        /// </summary>
        
        [XmlElement("volume")]
        public string Volume
        {
            get { return this.VolumeField; }
            set { this.VolumeField = value; }
        }
    }
    [XmlRoot("results")]
    public partial class SnapshotCreateResult : GaldaLor.ApiResult
    {
    }
}
