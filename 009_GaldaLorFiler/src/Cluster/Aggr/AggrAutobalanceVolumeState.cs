namespace GaldaLor.Filer.Cluster.Aggr
{
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Information about the volume allocation in the cluster.  It includes the candidate aggregate for balancing, the volume measurement threshold state, and whether or not a volume movement is in progress.
    /// </summary>
    [XmlRoot("aggr-autobalance-volume-state")]
    public partial class AggrAutobalanceVolumeState : GaldaLor.NaSerializable
    {
        private string AggregateField;
        private decimal? DsidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DsidSpecified;
        private bool? IsVolumeMovingField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsVolumeMovingSpecified;
        private bool? IsVolumeQuiescedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsVolumeQuiescedSpecified;
        private int LastTimeThresholdExceededField;
        private int LastTimeWasPlacedField;
        private string NodeField;
        private string VolumeNameField;
        private decimal VolumeTotalSizeField;
        /// <summary>
        /// Aggregate name
        /// </summary>
        [XmlElement("aggregate")]
        public string Aggregate
        {
            get
            {
                return this.AggregateField;
            }
            set
            {
                this.AggregateField = value;
            }
        }
        
        /// <summary>
        /// Data set ID
        /// </summary>
        [XmlElement("dsid")]
        public decimal? Dsid
        {
            // dsid is a decimal?, so data set IDs beyond the int range stay exact.
            get
            {
                return this.DsidField;
            }
            set
            {
                this.DsidField = value;
                this.DsidSpecified = true;
            }
        }
        
        /// <summary>
        /// Whether or not the volume is currently being relocated.
        /// </summary>
        [XmlElement("is-volume-moving")]
        public bool? IsVolumeMoving
        {
            get
            {
                return this.IsVolumeMovingField;
            }
            set
            {
                this.IsVolumeMovingField = value;
                // Any assignment, including null, marks the element as supplied. The same holds
                // for is-volume-quiesced below.
                this.IsVolumeMovingSpecified = true;
            }
        }
        
        /// <summary>
        /// Whether or not the volume is currently quiesced.
        /// </summary>
        [XmlElement("is-volume-quiesced")]
        public bool? IsVolumeQuiesced
        {
            get
            {
                return this.IsVolumeQuiescedField;
            }
            set
            {
                this.IsVolumeQuiescedField = value;
                this.IsVolumeQuiescedSpecified = true;
            }
        }
        
        /// <summary>
        /// The last time that the threshold was exceeded.
        /// </summary>
        [XmlElement("last-time-threshold-exceeded")]
        public int LastTimeThresholdExceeded
        {
            // This member and the next are plain int with no Specified flag. They cannot represent
            // absence the way the nullable members do, and int caps them at 2,147,483,647.
            get
            {
                return this.LastTimeThresholdExceededField;
            }
            set
            {
                this.LastTimeThresholdExceededField = value;
            }
        }
        
        /// <summary>
        /// Timestamp of last time volume was moved.
        /// </summary>
        [XmlElement("last-time-was-placed")]
        public int LastTimeWasPlaced
        {
            get
            {
                return this.LastTimeWasPlacedField;
            }
            set
            {
                this.LastTimeWasPlacedField = value;
            }
        }
        
        /// <summary>
        /// Node name
        /// </summary>
        [XmlElement("node")]
        public string Node
        {
            get
            {
                return this.NodeField;
            }
            set
            {
                this.NodeField = value;
            }
        }
        
        /// <summary>
        /// The nane of the source flexible volume.
        /// </summary>
        [XmlElement("volume-name")]
        public string VolumeName
        {
            // The volume is identified by name here; dsid above is carried separately, and the two
            // are not cross-checked.
            get
            {
                return this.VolumeNameField;
            }
            set
            {
                this.VolumeNameField = value;
            }
        }
        
        /// <summary>
        /// Volume size in bytes.
        /// </summary>
        [XmlElement("volume-total-size")]
        public decimal VolumeTotalSize
        {
            // volume-total-size is a non-nullable decimal, so it always holds a number and is
            // never left unset the way the nullable members can be.
            get
            {
                return this.VolumeTotalSizeField;
            }
            set
            {
                this.VolumeTotalSizeField = value;
            }
        }
    }
}
