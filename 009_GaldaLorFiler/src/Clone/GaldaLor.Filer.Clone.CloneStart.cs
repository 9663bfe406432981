namespace GaldaLor.Filer.Clone
{
    using global::System.Xml.Serialization;
    using global::System.ComponentModel;

    /// <summary>
    /// The source clone name may be a path to a flexible volume, LUN, or file.
    /// The destination clone name may be a path to a flexible volume, LUN, or
    /// file. Either GaldaLor volume-based snapshots or a snapshot not tied with
    /// the volume are taken by default prior to initiating a clone operation.
    /// On GaldaLor volume-based snapshot retention conditions, see the na_snapshot
    /// man page. On errors when creating a clone of a file, consult file_clone
    /// man page. On errors when creating a clone of a LUN, consult lun_clone
    /// man page. If the destination path does not exist, a new destination
    /// name is created. If the destination path exists and is a file, the
    /// source must also be a file and the destination is replaced by a clone
    /// of the source. If the destination path exists and is a LUN, the source
    /// must also be a LUN and the destination is replaced by a clone of the
    /// source. Otherwise, if the destination path exists and is a flexible
    /// volume, then source must also be a flexible volume and a hierarchy of
    /// clones for all of the files and LUNs is created from source
    /// to destination. An exact match of the inode number and pathname for
    /// each component in the hierarchy is preserved. All pathnames are
    /// relative to the root of the source or
    /// the the root of the destination. If a token is specified as described
    /// in clone-split-estimate, then a clone-split-start is initiated as
    /// described in clone-split-start.
    /// </summary>
    [XmlRoot("clone-start")]
    public partial class CloneStart : NaApi<CloneStartResult>
    {
        
        /// <summary>
        /// autodelete of type bool.
        /// </summary>
        [XmlElement("autodelete")]
        public bool? Autodelete
        {
            // Every nullable option in this request follows one pattern: the setter also raises
            // the matching Specified field, and XmlSerializer writes the element only while that
            // field is true. An option that was never assigned is left out of the request
            // entirely, so the system receives no value for it.
            get { return AutodeleteField; }
            set 
            { 
                AutodeleteField = value;
                // This flag is raised even when null is assigned. To drop the element again, clear
                // AutodeleteSpecified by hand.
                AutodeleteSpecified = true;
            }
        }
        /// <summary>
        /// Assigning this field directly skips the flag. A value stored here is not serialized
        /// unless AutodeleteSpecified is also set.
        /// </summary>
        protected bool? AutodeleteField;
        /// <summary>
        /// Indicates whether the
        /// Autodelete element is specified in the instance XML.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool AutodeleteSpecified;
        
        /// <summary>
        /// block-ranges of type BlockRange[].
        /// </summary>
        [XmlArrayItem("block-range")]
        [XmlArray("block-ranges")]
        public BlockRange[] BlockRanges
        {
            // The range list has no Specified flag. A null array leaves out the whole block-ranges
            // wrapper, while an empty array writes an empty wrapper.
            get { return BlockRangesField; }
            // Each array element becomes one block-range child inside block-ranges, in array
            // order.
            set { BlockRangesField = value; }
        }
        protected BlockRange[] BlockRangesField;
        
        /// <summary>
        /// <para>
        /// Use change logfiles for quick personal volume (PCV) destinations.
        /// If this cannot be done, clone start does not proceed.
        /// </para>
        /// <para>
        /// This option is not allowed with the command-line interface.
        /// </para>
        /// </summary>
        [XmlElement("change-log")]
        public bool? ChangeLog
        {
            get { return ChangeLogField; }
            set 
            { 
                // If change logfiles cannot be used, the clone does not start. Setting true can
                // therefore turn an otherwise workable request into a failure.
                ChangeLogField = value;
                ChangeLogSpecified = true;
            }
        }
        protected bool? ChangeLogField;
        /// <summary>
        /// Indicates whether the
        /// ChangeLog element is specified in the instance XML.
        /// <para>
        /// Use change logfiles for quick personal volume (PCV) destinations.
        /// If this cannot be done, clone start does not proceed.
        /// </para>
        /// <para>
        /// This option is not allowed with the command-line interface.
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool ChangeLogSpecified;
        
        /// <summary>
        /// <para>
        /// This optional element will indicate that the destination exists and
        /// hence shouldn't be created during
        /// the process of this API. If set to true, the intra-volume clone will
        /// proceed guessing that the
        /// destination directories exist, and if they do not, the operation will
        /// fail. For space efficiency, template directories should exist before
        /// cloning
        /// volumes, LUNs or files using this option.
        /// </para>
        /// <para>
        /// This option is not allowed with the command-line interface.
        /// </para>
        /// </summary>
        [XmlElement("destination-exists")]
        public bool? DestinationExists
        {
            get { return DestinationExistsField; }
            set 
            { 
                // With true, nothing is created on the destination side. Missing destination
                // directories make the operation fail instead of being made.
                DestinationExistsField = value;
                DestinationExistsSpecified = true;
            }
        }
        protected bool? DestinationExistsField;
        /// <summary>
        /// Indicates whether the
        /// DestinationExists element is specified in the instance XML.
        /// <para>
        /// This optional element will indicate that the destination exists and
        /// hence shouldn't be created during
        /// the process of this API. If set to true, the intra-volume clone will
        /// proceed guessing that the
        /// destination directories exist, and if they do not, the operation will
        /// fail. For space efficiency, template directories should exist before
        /// cloning
        /// volumes, LUNs or files using this option.
        /// </para>
        /// <para>
        /// This option is not allowed with the command-line interface.
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool DestinationExistsSpecified;
        
        /// <summary>
        /// destination-path of type ClonePathType.
        /// </summary>
        [XmlElement("destination-path")]
        public string DestinationPath
        {
            // When the destination already exists, its kind must match the source: a file needs a
            // file, a LUN needs a LUN, and a flexible volume needs a flexible volume. A null value
            // omits the element.
            get { return DestinationPathField; }
            set { DestinationPathField = value; }
        }
        protected string DestinationPathField;
        
        /// <summary>
        /// <para>
        /// If enabled, ignores the meta-data lock files
        /// (if any). If disabled, waits for the locks to be removed by the other
        /// filer operations.
        /// </para>
        /// <para>
        /// This option is not allowed with the command-line interface.
        /// </para>
        /// </summary>
        [XmlElement("ignore-locks")]
        public bool? IgnoreLocks
        {
            get { return IgnoreLocksField; }
            set 
            { 
                // With false, the operation waits for lock files held by other operations to be
                // removed, so the call can take a long time.
                IgnoreLocksField = value;
                IgnoreLocksSpecified = true;
            }
        }
        protected bool? IgnoreLocksField;
        /// <summary>
        /// Indicates whether the
        /// IgnoreLocks element is specified in the instance XML.
        /// <para>
        /// If enabled, ignores the meta-data lock files
        /// (if any). If disabled, waits for the locks to be removed by the other
        /// filer operations.
        /// </para>
        /// <para>
        /// This option is not allowed with the command-line interface.
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool IgnoreLocksSpecified;
        
        /// <summary>
        /// <para>
        /// Internal use only.
        /// </para>
        /// <para>
        /// This option is not allowed with the command-line interface.
        /// </para>
        /// </summary>
        [XmlElement("ignore-streams")]
        public bool? IgnoreStreams
        {
            get { return IgnoreStreamsField; }
            set 
            { 
                IgnoreStreamsField = value;
                IgnoreStreamsSpecified = true;
            }
        }
        protected bool? IgnoreStreamsField;
        /// <summary>
        /// Indicates whether the
        /// IgnoreStreams element is specified in the instance XML.
        /// <para>
        /// Internal use only.
        /// </para>
        /// <para>
        /// This option is not allowed with the command-line interface.
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool IgnoreStreamsSpecified;
        
        /// <summary>
        /// <para>
        /// If specified, do not create new snapshots of source filenames while
        /// cloning. Instead, the cloned object's naming will be based on
        /// existing snapshots in their old locations in the source. This option
        /// will fail if a snapshot or access control list (ACL) are specified.
        /// </para>
        /// <para>
        /// This option is not allowed with the command-line interface.
        /// </para>
        /// </summary>
        [XmlElement("no-snap")]
        public bool? NoSnap
        {
            get { return NoSnapField; }
            set 
            { 
                // Do not combine with SnapshotName or an access control list. The operation fails
                // if either is given alongside this option.
                NoSnapField = value;
                NoSnapSpecified = true;
            }
        }
        protected bool? NoSnapField;
        /// <summary>
        /// Indicates whether the
        /// NoSnap element is specified in the instance XML.
        /// <para>
        /// If specified, do not create new snapshots of source filenames while
        /// cloning. Instead, the cloned object's naming will be based on
        /// existing snapshots in their old locations in the source. This option
        /// will fail if a snapshot or access control list (ACL) are specified.
        /// </para>
        /// <para>
        /// This option is not allowed with the command-line interface.
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool NoSnapSpecified;
        
        /// <summary>
        /// <para>
        /// Start cloning using a specified snapshot name, if any. If a snapshot
        /// name is specified, then source-path must be a flexible volume and
        /// destination-path must not be a
        /// flexible volume.
        /// </para>
        /// <para>
        /// The -snapshot-name snapshot-name option must not be used with the
        /// command-line interface.
        /// </para>
        /// </summary>
        [XmlElement("snapshot-name")]
        public string SnapshotName
        {
            // A snapshot name limits the source to a flexible volume and the destination to
            // anything except a flexible volume. This property has no Specified flag, so null
            // simply omits the element.
            get { return SnapshotNameField; }
            set { SnapshotNameField = value; }
        }
        protected string SnapshotNameField;
        
        /// <summary>
        /// source-path of type ClonePathType.
        /// </summary>
        [XmlElement("source-path")]
        public string SourcePath
        {
            // In a volume-to-volume clone, paths resolve against the root of each side. The inode
            // number and pathname of every item in the hierarchy are kept.
            get { return SourcePathField; }
            set { SourcePathField = value; }
        }
        protected string SourcePathField;
        
        /// <summary>
        /// space-reserve of type bool.
        /// </summary>
        [XmlElement("space-reserve")]
        public bool? SpaceReserve
        {
            get { return SpaceReserveField; }
            set 
            { 
                // Follows the same Specified pattern. Assigning null still sends the flag as
                // specified.
                SpaceReserveField = value;
                SpaceReserveSpecified = true;
            }
        }
        protected bool? SpaceReserveField;
        /// <summary>
        /// Indicates whether the
        /// SpaceReserve element is specified in the instance XML.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool SpaceReserveSpecified;
        
        /// <summary>
        /// <para>
        /// This optional element specifies a globally unique identifier (GUID),
        /// also known as a universally unique identifier (UUID),
        /// that is associated with the given clone creation operation. If the
        /// client requires updates about the status of the
        /// clone creation operation, the GUID is later specified in the
        /// clone-split-estimate API. In turn, the
        /// clone-split-estimate API returns a small integer estimate of the
        /// number of gigabytes (GB) of storage that
        /// may be freed up if the clone volume were to be split from its backing
        /// store. Finally, the
        /// clone-split-estimate
        /// and clone-split-start APIs report the status using the existing
        /// scanner message service (SMS).
        /// </para>
        /// <para>
        /// This option is not allowed with the command-line interface.
        /// </para>
        /// </summary>
        [XmlElement("token-uuid")]
        public string TokenUuid
        {
            // This GUID is the handle for later clone-split-estimate calls on this operation.
            // Supplying a token also leads to a clone-split-start, as described in the class
            // summary.
            get { return TokenUuidField; }
            set { TokenUuidField = value; }
        }
        protected string TokenUuidField;
    }
}
