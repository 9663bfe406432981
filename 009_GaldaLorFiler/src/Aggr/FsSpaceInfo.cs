namespace GaldaLor.Filer.Aggr
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	/// FsSpaceInfo
	///</summary>
	[XmlRoot("fs-space-info")]
	public partial class FsSpaceInfo : NaSerializable
	{
		private decimal? FsAggregateMetadataField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FsAggregateMetadataSpecified;
		private long? FsFilesPrivateUsedField;
		private long? FsFilesTotalField;
		private long? FsFilesUsedField;
		private long? FsHybridCacheSizeTotalField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FsHybridCacheSizeTotalSpecified;
		private long? FsInodefilePrivateCapacityField;
		private long? FsInodefilePublicCapacityField;
		private long? FsMaxfilesAvailableField;
		private long? FsMaxfilesPossibleField;
		private long? FsMaxfilesUsedField;
		private int? FsPercentInodeUsedCapacityField;
		private int? FsPercentUsedCapacityField;
		private decimal? FsPhysicalUsedField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FsPhysicalUsedSpecified;
		private int? FsSisPercentSavedField;
		private long? FsSisSavedSpaceField;
		private long? FsSisSharedSpaceField;
		private long? FsSizeAvailableField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FsSizeAvailableSpecified;
		private long? FsSizeTotalField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FsSizeTotalSpecified;
		private long? FsSizeUsedField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FsSizeUsedSpecified;
		private long? FsTotalReservedSpaceField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FsTotalReservedSpaceSpecified;
		private decimal? FsUsedIncludingSnapshotReserveField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FsUsedIncludingSnapshotReserveSpecified;
		private decimal? FsVolumeFootprintsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FsVolumeFootprintsSpecified;
		#region Public Properties
		/// <summary>
		///Amount of total space in kilobytes reserved for file system metadata.
		///</summary>
		[XmlElement("fs-aggregate-metadata")]
		public decimal? FsAggregateMetadata
		{
			// Every setter that assigns a ...Specified flag sets it to true on any assignment,
			// including null, and nothing here resets it. Under the XmlSerializer ...Specified
			// convention, once assigned, the element is written.
			get { return this.FsAggregateMetadataField; }
			set { this.FsAggregateMetadataField = value; this.FsAggregateMetadataSpecified = true; }
		}
		
		/// <summary>
		///The amount of private space used in the inode file, specified in the number of inodes.
		///</summary>
		[XmlElement("fs-files-private-used")]
		public long? FsFilesPrivateUsed
		{
			// This count is in inodes, not bytes or kilobytes. Do not mix it with the size fields.
			get { return this.FsFilesPrivateUsedField; }
			set { this.FsFilesPrivateUsedField = value; }
		}
		
		/// <summary>
		///The number of inodes on the active file system.
		///</summary>
		[XmlElement("fs-files-total")]
		public long? FsFilesTotal
		{
			get { return this.FsFilesTotalField; }
			set { this.FsFilesTotalField = value; }
		}
		
		/// <summary>
		///The number of inodes from all snapshots actively using disk on the active file system., specified in the number of inodes.
		///</summary>
		[XmlElement("fs-files-used")]
		public long? FsFilesUsed
		{
			get { return this.FsFilesUsedField; }
			set { this.FsFilesUsedField = value; }
		}
		
		/// <summary>
		///The total size of the hybrid cache for the aggregate, in kilobytes.
		///</summary>
		[XmlElement("fs-hybrid-cache-size-total")]
		public long? FsHybridCacheSizeTotal
		{
			// Per its summary, this value is in kilobytes. This setter also marks the element as
			// specified.
			get { return this.FsHybridCacheSizeTotalField; }
			set { this.FsHybridCacheSizeTotalField = value; this.FsHybridCacheSizeTotalSpecified = true; }
		}
		
		/// <summary>
		///The amount of private space used in the inode file, specified as a fraction of the overall inode capacity.
		///</summary>
		[XmlElement("fs-inodefile-private-capacity")]
		public long? FsInodefilePrivateCapacity
		{
			// Declared as long even though its summary calls it a fraction. Read the raw value as
			// the server sent it; it is not a 0–1 double.
			get { return this.FsInodefilePrivateCapacityField; }
			set { this.FsInodefilePrivateCapacityField = value; }
		}
		
		/// <summary>
		///The amount of public space used in the inode file, specified as a fraction of the overall inode capacity.
		///</summary>
		[XmlElement("fs-inodefile-public-capacity")]
		public long? FsInodefilePublicCapacity
		{
			get { return this.FsInodefilePublicCapacityField; }
			set { this.FsInodefilePublicCapacityField = value; }
		}
		
		/// <summary>
		///Number of inodes available to grant to new files before additional disk space is required to grant additional inodes.
		///</summary>
		[XmlElement("fs-maxfiles-available")]
		public long? FsMaxfilesAvailable
		{
			get { return this.FsMaxfilesAvailableField; }
			set { this.FsMaxfilesAvailableField = value; }
		}
		
		/// <summary>
		///Number of inodes that can be supported with the current disk configuration.
		///</summary>
		[XmlElement("fs-maxfiles-possible")]
		public long? FsMaxfilesPossible
		{
			get { return this.FsMaxfilesPossibleField; }
			set { this.FsMaxfilesPossibleField = value; }
		}
		
		/// <summary>
		///Number of inodes granted to files.
		///</summary>
		[XmlElement("fs-maxfiles-used")]
		public long? FsMaxfilesUsed
		{
			get { return this.FsMaxfilesUsedField; }
			set { this.FsMaxfilesUsedField = value; }
		}
		
		/// <summary>
		///Percentage of space utilized on all data disks that make up the file system.
		///</summary>
		[XmlElement("fs-percent-inode-used-capacity")]
		public int? FsPercentInodeUsedCapacity
		{
			// Declared as int, so a percentage arrives as a whole number with no fractional part.
			get { return this.FsPercentInodeUsedCapacityField; }
			set { this.FsPercentInodeUsedCapacityField = value; }
		}
		
		/// <summary>
		///Inodefile space used percentage.
		///</summary>
		[XmlElement("fs-percent-used-capacity")]
		public int? FsPercentUsedCapacity
		{
			get { return this.FsPercentUsedCapacityField; }
			set { this.FsPercentUsedCapacityField = value; }
		}
		
		/// <summary>
		///The aggregate-level sum of the physical used space for all volumes in the aggregate in bytes.Note that this is provided by libsysvfs only for individual aggregates.
		///</summary>
		[XmlElement("fs-physical-used")]
		public decimal? FsPhysicalUsed
		{
			// Per its summary, this value is in bytes, while FsSizeTotal is in kilobytes. Convert
			// before comparing: 1048576 KB equals 1073741824 bytes.
			get { return this.FsPhysicalUsedField; }
			set { this.FsPhysicalUsedField = value; this.FsPhysicalUsedSpecified = true; }
		}
		
		/// <summary>
		///Sis Saved Percentage.
		///</summary>
		[XmlElement("fs-sis-percent-saved")]
		public int? FsSisPercentSaved
		{
			get { return this.FsSisPercentSavedField; }
			set { this.FsSisPercentSavedField = value; }
		}
		
		/// <summary>
		///Saved disk space in bytes.
		///</summary>
		[XmlElement("fs-sis-saved-space")]
		public long? FsSisSavedSpace
		{
			get { return this.FsSisSavedSpaceField; }
			set { this.FsSisSavedSpaceField = value; }
		}
		
		/// <summary>
		///Shared disk space in bytes.
		///</summary>
		[XmlElement("fs-sis-shared-space")]
		public long? FsSisSharedSpace
		{
			get { return this.FsSisSharedSpaceField; }
			set { this.FsSisSharedSpaceField = value; }
		}
		
		/// <summary>
		///Space available on the file system excluding all snapshots.
		///</summary>
		[XmlElement("fs-size-available")]
		public long? FsSizeAvailable
		{
			// The setters from here on set their ...Specified flags. The inode and SIS setters
			// above do not.
			get { return this.FsSizeAvailableField; }
			set { this.FsSizeAvailableField = value; this.FsSizeAvailableSpecified = true; }
		}
		
		/// <summary>
		///Total space in kilobytes for file system bulk storage.
		///</summary>
		[XmlElement("fs-size-total")]
		public long? FsSizeTotal
		{
			// Per its summary, this value is in kilobytes, but FsSizeUsed is in bytes. For
			// example, a total of 2097152 KB against 1073741824 bytes used is 50% full, not a tiny
			// fraction.
			get { return this.FsSizeTotalField; }
			set { this.FsSizeTotalField = value; this.FsSizeTotalSpecified = true; }
		}
		
		/// <summary>
		///Space used on the file system excluding all snapshots in bytes.
		///</summary>
		[XmlElement("fs-size-used")]
		public long? FsSizeUsed
		{
			// Per its summary, this value is in bytes. Scale it by 1024 to compare with the
			// kilobyte-based FsSizeTotal.
			get { return this.FsSizeUsedField; }
			set { this.FsSizeUsedField = value; this.FsSizeUsedSpecified = true; }
		}
		
		/// <summary>
		///Total space in kibibytes reserved for file system.
		///</summary>
		[XmlElement("fs-total-reserved-space")]
		public long? FsTotalReservedSpace
		{
			// Declared as long while the metadata and footprint fields are decimal. Values read
			// from the same response can still be added only after a type conversion.
			get { return this.FsTotalReservedSpaceField; }
			set { this.FsTotalReservedSpaceField = value; this.FsTotalReservedSpaceSpecified = true; }
		}
		
		/// <summary>
		///Space used on the file system including all snapshots.
		///</summary>
		[XmlElement("fs-used-including-snapshot-reserve")]
		public decimal? FsUsedIncludingSnapshotReserve
		{
			get { return this.FsUsedIncludingSnapshotReserveField; }
			set { this.FsUsedIncludingSnapshotReserveField = value; this.FsUsedIncludingSnapshotReserveSpecified = true; }
		}
		
		/// <summary>
		///Total space in kibibytes used for volumes.
		///</summary>
		[XmlElement("fs-volume-footprints")]
		public decimal? FsVolumeFootprints
		{
			// Declared as decimal, which holds integer values beyond the long range without loss.
			get { return this.FsVolumeFootprintsField; }
			set { this.FsVolumeFootprintsField = value; this.FsVolumeFootprintsSpecified = true; }
		}

		#endregion
	}
}
