namespace GaldaLor.Filer.Snapmirror {
    
    /// <summary>
    /// Break a active mirror relationship between a
    /// primary and a secondary qtree or volume.
    /// 
    /// NOTE: This interface returns without waiting
    /// for all the qtrees within destination volume
    /// to break.
    /// 
    /// </summary>
    /// <param name="DestinationLocation">
    /// Specifies the destination qtrees or volumes
    /// To break.  The format for the destination location
    /// is [filer:]/vol/volname[/qtreename].
    /// 
    /// </param>
    /// <param name="RestoreDestinationToSnapshot">
    /// Specify the name of the Snapshot copy that should be restored
    /// to the destination after the snapmirror break.
    /// 
    /// </param>
    [global::System.Xml.Serialization.XmlRootAttribute("snapmirror-break")]
    public partial class SnapmirrorBreak : global::GaldaLor.NaApi<global::GaldaLor.Filer.Snapmirror.SnapmirrorBreakResult> {
        private string DestinationLocationField;
        private string RestoreDestinationToSnapshotField;
        /// <summary>
        /// Format is [filer:]/vol/volname[/qtreename], for example "/vol/vol1/q1" for one qtree.
        /// The call returns without waiting for every qtree in the destination volume to break.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("destination-location")]
        public string DestinationLocation {
            get {
                return this.DestinationLocationField;
            }
            set {
                this.DestinationLocationField = value;
            }
        }
        
        /// <summary>
        /// Optional. When set, names the Snapshot copy to restore on the destination after the
        /// break.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("restore-destination-to-snapshot")]
        public string RestoreDestinationToSnapshot {
            get {
                return this.RestoreDestinationToSnapshotField;
            }
            set {
                this.RestoreDestinationToSnapshotField = value;
            }
        }
    }
}
