using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.Volume
{
    [XmlRoot("footprint-info")]
    public partial class FootprintInfo : GaldaLor.NaSerializable
    {
        private decimal? DedupeMetafilesFootprintField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DedupeMetafilesFootprintSpecified;
        private int? DedupeMetafilesFootprintPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DedupeMetafilesFootprintPercentSpecified;
        private decimal? DedupeMetafilesTemporaryFootprintField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DedupeMetafilesTemporaryFootprintSpecified;
        private int? DedupeMetafilesTemporaryFootprintPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DedupeMetafilesTemporaryFootprintPercentSpecified;
        private decimal? DelayedFreeFootprintField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DelayedFreeFootprintSpecified;
        private int? DelayedFreeFootprintPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DelayedFreeFootprintPercentSpecified;
        private decimal? FileOperationMetadataField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FileOperationMetadataSpecified;
        private int? FileOperationMetadataPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FileOperationMetadataPercentSpecified;
        private decimal? FlexvolMetadataFootprintField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FlexvolMetadataFootprintSpecified;
        private int? FlexvolMetadataFootprintPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FlexvolMetadataFootprintPercentSpecified;
        private decimal? SnapmirrorDestinationFootprintField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapmirrorDestinationFootprintSpecified;
        private int? SnapmirrorDestinationFootprintPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapmirrorDestinationFootprintPercentSpecified;
        private decimal? TapeBackupMetafilesFootprintField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TapeBackupMetafilesFootprintSpecified;
        private int? TapeBackupMetafilesFootprintPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TapeBackupMetafilesFootprintPercentSpecified;
        private decimal? TotalFootprintField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalFootprintSpecified;
        private int? TotalFootprintPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalFootprintPercentSpecified;
        private string VolumeField;
        private decimal? VolumeBlocksFootprintField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VolumeBlocksFootprintSpecified;
        private int? VolumeBlocksFootprintPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VolumeBlocksFootprintPercentSpecified;
        private decimal? VolumeGuaranteeFootprintField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VolumeGuaranteeFootprintSpecified;
        private int? VolumeGuaranteeFootprintPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VolumeGuaranteeFootprintPercentSpecified;
        private string VserverField;
        /// <summary>
        /// <para>Dedupe metafiles footprint within the volume, in blocks.</para>
        /// </summary>
        
        [XmlElement("dedupe-metafiles-footprint")]
        public decimal? DedupeMetafilesFootprint
        {
            // Block counts are decimal and the matching percent fields are int. Each count has its
            // own Specified flag, so one can be sent without the other.
            get { return this.DedupeMetafilesFootprintField; }
            set { this.DedupeMetafilesFootprintField = value; DedupeMetafilesFootprintSpecified=true; }
        }
        
        /// <summary>
        /// <para>Percentage of total footprint taken by dedupe metafiles.</para>
        /// </summary>
        
        [XmlElement("dedupe-metafiles-footprint-percent")]
        public int? DedupeMetafilesFootprintPercent
        {
            // This is a whole-number share of the total footprint. For example, 100 dedupe blocks
            // out of a 2000-block total is 5.
            get { return this.DedupeMetafilesFootprintPercentField; }
            set { this.DedupeMetafilesFootprintPercentField = value; DedupeMetafilesFootprintPercentSpecified=true; }
        }
        
        /// <summary>
        /// <para>Footprint, in blocks, of metafiles created for
        /// triggering deduplication.</para>
        /// </summary>
        
        [XmlElement("dedupe-metafiles-temporary-footprint")]
        public decimal? DedupeMetafilesTemporaryFootprint
        {
            // This counts only the temporary metafiles used to trigger deduplication. It is
            // reported separately from the dedupe metafile count above.
            get { return this.DedupeMetafilesTemporaryFootprintField; }
            set { this.DedupeMetafilesTemporaryFootprintField = value; DedupeMetafilesTemporaryFootprintSpecified=true; }
        }
        
        /// <summary>
        /// <para>Percentage of total footprint taken by metafiles
        /// created for triggering Dedupe.</para>
        /// </summary>
        
        [XmlElement("dedupe-metafiles-temporary-footprint-percent")]
        public int? DedupeMetafilesTemporaryFootprintPercent
        {
            get { return this.DedupeMetafilesTemporaryFootprintPercentField; }
            set { this.DedupeMetafilesTemporaryFootprintPercentField = value; DedupeMetafilesTemporaryFootprintPercentSpecified=true; }
        }
        
        /// <summary>
        /// <para>Volume blocks having delayed free reference to
        /// physical blocks, in last Snapshot. These blocks will be
        /// freed soon on Snapshot deletion, and may already have been
        /// accounted in various parts of footprint.</para>
        /// </summary>
        
        [XmlElement("delayed-free-footprint")]
        public decimal? DelayedFreeFootprint
        {
            // These blocks may already be counted in other parts, so summing every component can
            // exceed TotalFootprint. Do not derive the total by addition.
            get { return this.DelayedFreeFootprintField; }
            set { this.DelayedFreeFootprintField = value; DelayedFreeFootprintSpecified=true; }
        }
        
        /// <summary>
        /// <para>Percentage of total footprint taken by delayed free
        /// blocks in last snapshot.</para>
        /// </summary>
        
        [XmlElement("delayed-free-footprint-percent")]
        public int? DelayedFreeFootprintPercent
        {
            // Because of that overlap, the percent fields need not add up to 100.
            get { return this.DelayedFreeFootprintPercentField; }
            set { this.DelayedFreeFootprintPercentField = value; DelayedFreeFootprintPercentSpecified=true; }
        }
        
        /// <summary>
        /// <para>Footprint of volume file operation metadata, which
        /// represents files created for the purpose of certain
        /// features, and is used by those features when required.</para>
        /// </summary>
        
        [XmlElement("file-operation-metadata")]
        public decimal? FileOperationMetadata
        {
            get { return this.FileOperationMetadataField; }
            set { this.FileOperationMetadataField = value; FileOperationMetadataSpecified=true; }
        }
        
        /// <summary>
        /// <para>Percentage of total footprint taken by operation
        /// metadata.</para>
        /// </summary>
        
        [XmlElement("file-operation-metadata-percent")]
        public int? FileOperationMetadataPercent
        {
            get { return this.FileOperationMetadataPercentField; }
            set { this.FileOperationMetadataPercentField = value; FileOperationMetadataPercentSpecified=true; }
        }
        
        /// <summary>
        /// <para>Metadata footprint of the volume, in blocks.</para>
        /// </summary>
        
        [XmlElement("flexvol-metadata-footprint")]
        public decimal? FlexvolMetadataFootprint
        {
            // This count and FlexvolMetadataFootprintPercent arrive as separate elements. Nothing
            // here keeps them consistent with each other.
            get { return this.FlexvolMetadataFootprintField; }
            set { this.FlexvolMetadataFootprintField = value; FlexvolMetadataFootprintSpecified=true; }
        }
        
        /// <summary>
        /// <para>Percentage of total footprint taken by flexvol
        /// metadata.</para>
        /// </summary>
        
        [XmlElement("flexvol-metadata-footprint-percent")]
        public int? FlexvolMetadataFootprintPercent
        {
            get { return this.FlexvolMetadataFootprintPercentField; }
            set { this.FlexvolMetadataFootprintPercentField = value; FlexvolMetadataFootprintPercentSpecified=true; }
        }
        
        /// <summary>
        /// <para>SnapMirror destinations of this volume are
        /// accountable for a footprint of this much, in blocks.</para>
        /// </summary>
        
        [XmlElement("snapmirror-destination-footprint")]
        public decimal? SnapmirrorDestinationFootprint
        {
            // This is the footprint charged to this volume's SnapMirror destinations, counted in
            // this volume's blocks.
            get { return this.SnapmirrorDestinationFootprintField; }
            set { this.SnapmirrorDestinationFootprintField = value; SnapmirrorDestinationFootprintSpecified=true; }
        }
        
        /// <summary>
        /// <para>Percentage of total footprint taken by mirror
        /// destinations.</para>
        /// </summary>
        
        [XmlElement("snapmirror-destination-footprint-percent")]
        public int? SnapmirrorDestinationFootprintPercent
        {
            get { return this.SnapmirrorDestinationFootprintPercentField; }
            set { this.SnapmirrorDestinationFootprintPercentField = value; SnapmirrorDestinationFootprintPercentSpecified=true; }
        }
        
        /// <summary>
        /// <para>Tape backup metafile footprint, in blocks.</para>
        /// </summary>
        
        [XmlElement("tape-backup-metafiles-footprint")]
        public decimal? TapeBackupMetafilesFootprint
        {
            get { return this.TapeBackupMetafilesFootprintField; }
            set { this.TapeBackupMetafilesFootprintField = value; TapeBackupMetafilesFootprintSpecified=true; }
        }
        
        /// <summary>
        /// <para>Percentage of total footprint taken by tape backup
        /// metafiles.</para>
        /// </summary>
        
        [XmlElement("tape-backup-metafiles-footprint-percent")]
        public int? TapeBackupMetafilesFootprintPercent
        {
            get { return this.TapeBackupMetafilesFootprintPercentField; }
            set { this.TapeBackupMetafilesFootprintPercentField = value; TapeBackupMetafilesFootprintPercentSpecified=true; }
        }
        
        /// <summary>
        /// <para>This volume's overall footprint in its aggregate, in
        /// blocks. This includes all of the volume's physically
        /// allocated blocks (for both user and metadata). It does not
        /// include any free blocks or blocks referenced by a clone or
        /// deduplication of the volume.</para>
        /// </summary>
        
        [XmlElement("total-footprint")]
        public decimal? TotalFootprint
        {
            // This counts only physically allocated blocks. It excludes free blocks and blocks
            // referenced through clones or deduplication.
            get { return this.TotalFootprintField; }
            set { this.TotalFootprintField = value; TotalFootprintSpecified=true; }
        }
        
        /// <summary>
        /// <para>Percentage of total footprint taken by all volume
        /// blocks.</para>
        /// </summary>
        
        [XmlElement("total-footprint-percent")]
        public int? TotalFootprintPercent
        {
            // This is an int, so it is a whole number. It is reported by the server, not computed
            // from the fields here.
            get { return this.TotalFootprintPercentField; }
            set { this.TotalFootprintPercentField = value; TotalFootprintPercentSpecified=true; }
        }
        
        /// <summary>
        /// <para>The name of the volume.</para>
        /// </summary>
        
        [XmlElement("volume")]
        public string Volume
        {
            // This is a name, not a UUID, so it must be paired with Vserver to identify the
            // volume.
            get { return this.VolumeField; }
            set { this.VolumeField = value; }
        }
        
        /// <summary>
        /// <para>Number of blocks owned by this volume.</para>
        /// </summary>
        
        [XmlElement("volume-blocks-footprint")]
        public decimal? VolumeBlocksFootprint
        {
            get { return this.VolumeBlocksFootprintField; }
            set { this.VolumeBlocksFootprintField = value; VolumeBlocksFootprintSpecified=true; }
        }
        
        /// <summary>
        /// <para>Percentage of total footprint taken by volume
        /// blocks.</para>
        /// </summary>
        
        [XmlElement("volume-blocks-footprint-percent")]
        public int? VolumeBlocksFootprintPercent
        {
            get { return this.VolumeBlocksFootprintPercentField; }
            set { this.VolumeBlocksFootprintPercentField = value; VolumeBlocksFootprintPercentSpecified=true; }
        }
        
        /// <summary>
        /// <para>Footprint, in blocks, of volume's guarantee.</para>
        /// </summary>
        
        [XmlElement("volume-guarantee-footprint")]
        public decimal? VolumeGuaranteeFootprint
        {
            // The block count is expressed in the same units as TotalFootprint.
            get { return this.VolumeGuaranteeFootprintField; }
            set { this.VolumeGuaranteeFootprintField = value; VolumeGuaranteeFootprintSpecified=true; }
        }
        
        /// <summary>
        /// <para>Percentage of total footprint taken by volume
        /// guarantee.</para>
        /// </summary>
        
        [XmlElement("volume-guarantee-footprint-percent")]
        public int? VolumeGuaranteeFootprintPercent
        {
            get { return this.VolumeGuaranteeFootprintPercentField; }
            set { this.VolumeGuaranteeFootprintPercentField = value; VolumeGuaranteeFootprintPercentSpecified=true; }
        }
        
        /// <summary>
        /// <para>Vserver name</para>
        /// </summary>
        
        [XmlElement("vserver")]
        public string Vserver
        {
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
    }
}
