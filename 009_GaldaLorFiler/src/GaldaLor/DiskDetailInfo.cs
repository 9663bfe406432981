/*
 * Describes one disk as a disk-detail-info element, read and written by XmlSerializer. Most
 * members are plain get/set pairs over private fields: strings, nullable numbers and booleans,
 * plus the two nested objects SsdInfo and VSeriesDetailInfo. Nine nullable members also flip a
 * ...Specified flag in their setters. Whether a null value is left out of the output or written as
 * a nil element depends on whether its member has such a flag. Reading XML that holds an element
 * calls its setter, so the flags also record which flagged elements a reply contained.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor
{
	namespace Filer
	{
	    namespace Disk
	    {
	        [XmlRoot("disk-detail-info")]
	        public partial class DiskDetailInfo : NaSerializable
	        {
	    		/// <summary>
	    		/// There are nine flags, each set only by the setter of the property it names. A
	    		/// flag that is false makes XmlSerializer skip that element whatever the property
	    		/// holds.
	    		/// </summary>
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CopyPercentSpecified;
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsOfflineSpecified;
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPrefailedSpecified;
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsReplacingSpecified;
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsZeroedSpecified;
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PoweronHoursSpecified;
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReconstructionPercentSpecified;
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RpmSpecified;
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ZeroingPercentSpecified;
	    		/// <summary>
	    		/// A null string member such as Aggregate is omitted on write. An absent element
	    		/// leaves it null on read.
	    		/// </summary>
	    		[XmlElement("aggregate")]
	    		public string Aggregate
	    		{
	    			get { return _aggregate; }
	    			set
                    { 
                        _aggregate = value; 
                    }
                }
                private string _aggregate;

                [XmlElement("bay")]
	    		public string Bay
	    		{
	    			get { return _bay; }
	    			set
                    { 
                        _bay = value; 
                    }
                }
                private string _bay;

                /// <summary>
                /// BlocksRead has no Specified flag. While null, XmlSerializer still writes the
                /// element, marked xsi:nil, rather than dropping it as it does for CopyPercent
                /// before CopyPercent is set.
                /// </summary>
                [XmlElement("blocks-read")]
	    		public decimal?  BlocksRead
	    		{
	    			get { return _blocksRead; }
	    			set
                    { 
                        _blocksRead = value; 
                    }
                }
                private decimal? _blocksRead;

                /// <summary>
                /// BlocksWritten behaves the same way: the decimal? is written as xs:decimal text
                /// and parsed back from it.
                /// </summary>
                [XmlElement("blocks-written")]
	    		public decimal?  BlocksWritten
	    		{
	    			get { return _blocksWritten; }
	    			set
                    { 
                        _blocksWritten = value; 
                    }
                }
                private decimal? _blocksWritten;

                [XmlElement("broken-details")]
	    		public string BrokenDetails
	    		{
	    			get { return _brokenDetails; }
	    			set
                    { 
                        _brokenDetails = value; 
                    }
                }
                private string _brokenDetails;

                /// <summary>
                /// BytesPerSector is int? without a flag, so element text outside the int range
                /// makes deserialization fail with an InvalidOperationException.
                /// </summary>
                [XmlElement("bytes-per-sector")]
	    		public int?  BytesPerSector
	    		{
	    			get { return _bytesPerSector; }
	    			set
                    { 
                        _bytesPerSector = value; 
                    }
                }
                private int? _bytesPerSector;

                [XmlElement("checksum-compatibility")]
	    		public string ChecksumCompatibility
	    		{
	    			get { return _checksumCompatibility; }
	    			set
                    { 
                        _checksumCompatibility = value; 
                    }
                }
                private string _checksumCompatibility;

                [XmlElement("copy-destination")]
	    		public string CopyDestination
	    		{
	    			get { return _copyDestination; }
	    			set
                    { 
                        _copyDestination = value; 
                    }
                }
                private string _copyDestination;

                /// <summary>
                /// CopyPercent is one of the flagged members.
                /// </summary>
                [XmlElement("copy-percent")]
	    		public int?  CopyPercent
	    		{
	    			get { return _copyPercent; }
	    			set
                    { 
                        _copyPercent = value; 
                        // Setting CopyPercent = 75 stores 75 and raises CopyPercentSpecified, so
                        // <copy-percent>75</copy-percent> is written. A fresh instance with
                        // CopyPercent never touched writes no copy-percent element at all.
                        CopyPercentSpecified = true;
                    }
                }
                private int? _copyPercent;

                [XmlElement("disk-model")]
	    		public string DiskModel
	    		{
	    			get { return _diskModel; }
	    			set
                    { 
                        _diskModel = value; 
                    }
                }
                private string _diskModel;

                [XmlElement("disk-type")]
	    		public string DiskType
	    		{
	    			get { return _diskType; }
	    			set
                    { 
                        _diskType = value; 
                    }
                }
                private string _diskType;

                [XmlElement("disk-uid")]
	    		public string DiskUid
	    		{
	    			get { return _diskUid; }
	    			set
                    { 
                        _diskUid = value; 
                    }
                }
                private string _diskUid;

                [XmlElement("effective-disk-type")]
	    		public string EffectiveDiskType
	    		{
	    			get { return _effectiveDiskType; }
	    			set
                    { 
                        _effectiveDiskType = value; 
                    }
                }
                private string _effectiveDiskType;

                [XmlElement("firmware-revision")]
	    		public string FirmwareRevision
	    		{
	    			get { return _firmwareRevision; }
	    			set
                    { 
                        _firmwareRevision = value; 
                    }
                }
                private string _firmwareRevision;

                /// <summary>
                /// GrownDefectListCount is decimal? rather than an integer type, so non-integral
                /// text still parses. Text that is not a number makes XmlSerializer throw an
                /// InvalidOperationException.
                /// </summary>
                [XmlElement("grown-defect-list-count")]
	    		public decimal?  GrownDefectListCount
	    		{
	    			get { return _grownDefectListCount; }
	    			set
                    { 
                        _grownDefectListCount = value; 
                    }
                }
                private decimal? _grownDefectListCount;

                [XmlElement("host-adapter")]
	    		public string HostAdapter
	    		{
	    			get { return _hostAdapter; }
	    			set
                    { 
                        _hostAdapter = value; 
                    }
                }
                private string _hostAdapter;

                /// <summary>
                /// Id is int? but unflagged, unlike the percentage members, so a null Id is emitted
                /// as a nil element.
                /// </summary>
                [XmlElement("id")]
	    		public int?  Id
	    		{
	    			get { return _id; }
	    			set
                    { 
                        _id = value; 
                    }
                }
                private int? _id;

                /// <summary>
                /// IsDynamicallyQualified has no flag, while IsOffline, IsPrefailed, IsReplacing
                /// and IsZeroed below all have one. Moving a bool? between those groups changes
                /// whether null is omitted or written as nil.
                /// </summary>
                [XmlElement("is-dynamically-qualified")]
	    		public bool?  IsDynamicallyQualified
	    		{
	    			get { return _isDynamicallyQualified; }
	    			set
                    { 
                        _isDynamicallyQualified = value; 
                    }
                }
                private bool? _isDynamicallyQualified;

                [XmlElement("is-offline")]
	    		public bool?  IsOffline
	    		{
	    			get { return _isOffline; }
	    			set
                    { 
                        _isOffline = value; 
                        // The bool? is parsed as xs:boolean, so the element text "1" reads as true
                        // and "0" as false, just as "true" and "false" do.
                        IsOfflineSpecified = true;
                    }
                }
                private bool? _isOffline;

                [XmlElement("is-prefailed")]
	    		public bool?  IsPrefailed
	    		{
	    			get { return _isPrefailed; }
	    			set
                    { 
                        _isPrefailed = value; 
                        // The flag is set even when IsPrefailed is assigned null. The element then
                        // appears marked nil instead of being skipped.
                        IsPrefailedSpecified = true;
                    }
                }
                private bool? _isPrefailed;

                [XmlElement("is-replacing")]
	    		public bool?  IsReplacing
	    		{
	    			get { return _isReplacing; }
	    			set
                    { 
                        _isReplacing = value; 
                        IsReplacingSpecified = true;
                    }
                }
                private bool? _isReplacing;

                [XmlElement("is-zeroed")]
	    		public bool?  IsZeroed
	    		{
	    			get { return _isZeroed; }
	    			set
                    { 
                        _isZeroed = value; 
                        // Once raised, IsZeroedSpecified stays true for the life of the object. A
                        // later IsZeroed = null therefore still emits the element.
                        IsZeroedSpecified = true;
                    }
                }
                private bool? _isZeroed;

                /// <summary>
                /// Name, Node and the other location strings are copied verbatim. No trimming or
                /// checking happens here.
                /// </summary>
                [XmlElement("name")]
	    		public string Name
	    		{
	    			get { return _name; }
	    			set
                    { 
                        _name = value; 
                    }
                }
                private string _name;

                [XmlElement("node")]
	    		public string Node
	    		{
	    			get { return _node; }
	    			set
                    { 
                        _node = value; 
                    }
                }
                private string _node;

                [XmlElement("physical-blocks")]
	    		public decimal?  PhysicalBlocks
	    		{
	    			get { return _physicalBlocks; }
	    			set
                    { 
                        _physicalBlocks = value; 
                    }
                }
                private decimal? _physicalBlocks;

                [XmlElement("physical-space")]
	    		public decimal?  PhysicalSpace
	    		{
	    			get { return _physicalSpace; }
	    			set
                    { 
                        _physicalSpace = value; 
                    }
                }
                private decimal? _physicalSpace;

                [XmlElement("plex")]
	    		public string Plex
	    		{
	    			get { return _plex; }
	    			set
                    { 
                        _plex = value; 
                    }
                }
                private string _plex;

                /// <summary>
                /// Pool is a string here but int? in PlexInfo. The two values are not assignable to
                /// one another without conversion.
                /// </summary>
                [XmlElement("pool")]
	    		public string Pool
	    		{
	    			get { return _pool; }
	    			set
                    { 
                        _pool = value; 
                    }
                }
                private string _pool;

                [XmlElement("port")]
	    		public string Port
	    		{
	    			get { return _port; }
	    			set
                    { 
                        _port = value; 
                    }
                }
                private string _port;

                [XmlElement("port-name")]
	    		public string PortName
	    		{
	    			get { return _portName; }
	    			set
                    { 
                        _portName = value; 
                    }
                }
                private string _portName;

                /// <summary>
                /// PoweronHours is the only decimal? member in this class with a Specified flag.
                /// The other decimal counters are always written, as nil when null.
                /// </summary>
                [XmlElement("poweron-hours")]
	    		public decimal?  PoweronHours
	    		{
	    			get { return _poweronHours; }
	    			set
                    { 
                        _poweronHours = value; 
                        PoweronHoursSpecified = true;
                    }
                }
                private decimal? _poweronHours;

                [XmlElement("raid-group")]
	    		public string RaidGroup
	    		{
	    			get { return _raidGroup; }
	    			set
                    { 
                        _raidGroup = value; 
                    }
                }
                private string _raidGroup;

                [XmlElement("raid-state")]
	    		public string RaidState
	    		{
	    			get { return _raidState; }
	    			set
                    { 
                        _raidState = value; 
                    }
                }
                private string _raidState;

                [XmlElement("raid-type")]
	    		public string RaidType
	    		{
	    			get { return _raidType; }
	    			set
                    { 
                        _raidType = value; 
                    }
                }
                private string _raidType;

                [XmlElement("raw-disk-sectors")]
	    		public decimal?  RawDiskSectors
	    		{
	    			get { return _rawDiskSectors; }
	    			set
                    { 
                        _rawDiskSectors = value; 
                    }
                }
                private decimal? _rawDiskSectors;

                [XmlElement("reconstruction-percent")]
	    		public int?  ReconstructionPercent
	    		{
	    			get { return _reconstructionPercent; }
	    			set
                    { 
                        _reconstructionPercent = value; 
                        // Reading <reconstruction-percent>30</reconstruction-percent> calls this
                        // setter with 30, so ReconstructionPercentSpecified becomes true as well.
                        ReconstructionPercentSpecified = true;
                    }
                }
                private int? _reconstructionPercent;

                /// <summary>
                /// Rpm is long? and flagged, while ScrubLastDone below is long? without a flag.
                /// Only Rpm can be kept out of the output entirely.
                /// </summary>
                [XmlElement("rpm")]
	    		public long?  Rpm
	    		{
	    			get { return _rpm; }
	    			set
                    { 
                        _rpm = value; 
                        RpmSpecified = true;
                    }
                }
                private long? _rpm;

                [XmlElement("scrub-count")]
	    		public decimal?  ScrubCount
	    		{
	    			get { return _scrubCount; }
	    			set
                    { 
                        _scrubCount = value; 
                    }
                }
                private decimal? _scrubCount;

                /// <summary>
                /// ScrubLastDone holds whatever integer the element carries. Nothing here converts
                /// it to a date or time.
                /// </summary>
                [XmlElement("scrub-last-done")]
	    		public long?  ScrubLastDone
	    		{
	    			get { return _scrubLastDone; }
	    			set
                    { 
                        _scrubLastDone = value; 
                    }
                }
                private long? _scrubLastDone;

                [XmlElement("secondary-host-adapter")]
	    		public string SecondaryHostAdapter
	    		{
	    			get { return _secondaryHostAdapter; }
	    			set
                    { 
                        _secondaryHostAdapter = value; 
                    }
                }
                private string _secondaryHostAdapter;

                [XmlElement("secondary-name")]
	    		public string SecondaryName
	    		{
	    			get { return _secondaryName; }
	    			set
                    { 
                        _secondaryName = value; 
                    }
                }
                private string _secondaryName;

                [XmlElement("secondary-port")]
	    		public string SecondaryPort
	    		{
	    			get { return _secondaryPort; }
	    			set
                    { 
                        _secondaryPort = value; 
                    }
                }
                private string _secondaryPort;

                [XmlElement("serial-number")]
	    		public string SerialNumber
	    		{
	    			get { return _serialNumber; }
	    			set
                    { 
                        _serialNumber = value; 
                    }
                }
                private string _serialNumber;

                [XmlElement("shelf")]
	    		public string Shelf
	    		{
	    			get { return _shelf; }
	    			set
                    { 
                        _shelf = value; 
                    }
                }
                private string _shelf;

                [XmlElement("shm-time-interval")]
	    		public decimal?  ShmTimeInterval
	    		{
	    			get { return _shmTimeInterval; }
	    			set
                    { 
                        _shmTimeInterval = value; 
                    }
                }
                private decimal? _shmTimeInterval;

                /// <summary>
                /// SsdInfo is written as a nested ssd-info element holding StorageSsdInfo's own
                /// serialized members, and is omitted while null.
                /// </summary>
                [XmlElement("ssd-info")]
	    		public StorageSsdInfo SsdInfo
	    		{
	    			get { return _ssdInfo; }
	    			set
                    { 
                        _ssdInfo = value; 
                    }
                }
                private StorageSsdInfo _ssdInfo;

                [XmlElement("used-blocks")]
	    		public decimal?  UsedBlocks
	    		{
	    			get { return _usedBlocks; }
	    			set
                    { 
                        _usedBlocks = value; 
                    }
                }
                private decimal? _usedBlocks;

                [XmlElement("used-space")]
	    		public decimal?  UsedSpace
	    		{
	    			get { return _usedSpace; }
	    			set
                    { 
                        _usedSpace = value; 
                    }
                }
                private decimal? _usedSpace;

                /// <summary>
                /// This property has the same name as its type. In the field declaration below, C#
                /// still resolves VSeriesDetailInfo to the type, so renaming one of them needs
                /// care.
                /// </summary>
                [XmlElement("v-series-detail-info")]
	    		public VSeriesDetailInfo VSeriesDetailInfo
	    		{
	    			get { return _vSeriesDetailInfo; }
	    			set
                    { 
                        _vSeriesDetailInfo = value; 
                    }
                }
                private VSeriesDetailInfo _vSeriesDetailInfo;

                [XmlElement("vendor-id")]
	    		public string VendorId
	    		{
	    			get { return _vendorId; }
	    			set
                    { 
                        _vendorId = value; 
                    }
                }
                private string _vendorId;

                [XmlElement("volume")]
	    		public string Volume
	    		{
	    			get { return _volume; }
	    			set
                    { 
                        _volume = value; 
                    }
                }
                private string _volume;

                [XmlElement("zeroing-percent")]
	    		public int?  ZeroingPercent
	    		{
	    			get { return _zeroingPercent; }
	    			set
                    { 
                        _zeroingPercent = value; 
                        // ZeroingPercentSpecified is raised here, so a value read from XML or
                        // assigned in code is written back on the next serialization.
                        ZeroingPercentSpecified = true;
                    }
                }
                private int? _zeroingPercent;

			    /// <summary>
			    /// XmlSerializer needs this public parameterless constructor to create instances
			    /// while deserializing.
			    /// </summary>
			    public DiskDetailInfo() : base() { }
			}
	    }
	}
}
