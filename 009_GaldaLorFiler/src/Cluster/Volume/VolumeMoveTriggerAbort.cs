namespace GaldaLor.Filer.Cluster.Volume {
    using global::System.Xml.Serialization;

    /// <summary>
    /// This API aborts a volume move operation corresponding to the given source-volume.<br />The source volume may be on the source aggregate or the destination<br />aggregate.  There will be at most one volume move operation corresponding to any<br />source volume.
    /// </summary>
    [XmlRootAttribute("volume-move-trigger-abort")]
    public partial class VolumeMoveTriggerAbort : GaldaLor.NaApi<VolumeMoveTriggerAbortResult> {
        private string SourceVolumeField;
        private string VserverField;
        #region properties
        /// <summary>
        /// Volume whose state will be aborted.
        /// </summary>
        [XmlElementAttribute("source-volume")]
        public string SourceVolume {
            // Together with Vserver this selects at most one move. The volume may sit on either
            // the source or the destination aggregate.
            get { return this.SourceVolumeField; }
            set { this.SourceVolumeField = value; }
        }
        
        /// <summary>
        /// Name of the Vserver.
        /// </summary>
        [XmlElementAttribute("vserver")]
        public string Vserver {
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
        #endregion properties
    }
}
