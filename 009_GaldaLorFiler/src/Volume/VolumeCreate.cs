using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Volume
{
	/// <summary>
	/// Creates a named volume.
	/// </summary>
	[XmlRoot("volume-create")]
	public partial class VolumeCreate : NaApi<VolumeCreateResult>
	{
		private string CachingPolicyField;
		private string ConstituentRoleField;
		private string ContainingAggrNameField;
		private long? DiskCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskCountSpecified;
		private long? DiskSizeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskSizeSpecified;
		private string DiskSizeWithUnitField;
		private Aggr.DiskInfo[] DisksField;
		private bool? ForceField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
		private bool? IsMirroredField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsMirroredSpecified;
		private bool? IsSnaplockField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSnaplockSpecified;
		private string LanguageCodeField;
		private Aggr.DiskInfo[] MirrorDisksField;
		private string QosPolicyGroupNameField;
		private long? RaidSizeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RaidSizeSpecified;
		private string RemoteLocationField;
		private string SizeField;
		private string SnaplockTypeField;
		private string SpaceReserveField;
		private string StorageServiceField;
		private int? VmAlignSectorField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VmAlignSectorSpecified;
		private string VmAlignSuffixField;
		private string VolumeField;
		private string VolumeRaidTypeField;
	
		/// <summary>
		///   Cache policy that determines what blocks are kept in flash cache. Possible
		///  values: &lt;auto&gt;, &lt;noreadcache&gt;, &lt;metadata&gt;, &lt;metadata_plus&gt;.
		///  This element may be input only with volume type flexible (FlexVol). Type:
		///  CacheCachePolicy <br />
		///  
		/// </summary>
		[XmlElement("caching-policy")]
		public string CachingPolicy
		{
			get
			{
				return CachingPolicyField;
			}
			set
			{
				// Accepted only for flexible volumes. Values such as metadata_plus are sent
				// unchecked.
				CachingPolicyField = value;
			}
		}		
		/// <summary>
		///   Constituent role of the volume in an Infinite Volume. Possible values:
		///  &lt;data&gt;, &lt;mds&gt; (metadata). Type: ConstituentRoleType <br />
		///  
		/// </summary>
		[XmlElement("constituent-role")]
		public string ConstituentRole
		{
			get
			{
				return ConstituentRoleField;
			}
			set
			{
				// Either data or mds; only meaningful for an Infinite Volume.
				ConstituentRoleField = value;
			}
		}		
		/// <summary>
		///   Name of the containing aggregate that will hold this volume. This element
		///  must not be passed in when &lt;is-infinite&gt; is true. Type: AggrName <br />
		///  
		/// </summary>
		[XmlElement("containing-aggr-name")]
		public string ContainingAggrName
		{
			get
			{
				return ContainingAggrNameField;
			}
			set
			{
				// Must not be sent for an infinite volume. It also rules out MirrorDisks.
				ContainingAggrNameField = value;
			}
		}		
		/// <summary>
		///   Number of disks to use for the aggregate that will hold the volume. This
		///  element must not be passed in when &lt;is-infinite&gt; is true. Type: int <br />
		///  
		/// </summary>
		[XmlElement("disk-count")]
		public long? DiskCount
		{
			get
			{
				return DiskCountField;
			}
			set
			{
				DiskCountField = value;
				// Not allowed for an infinite volume. Assigning marks it as specified.
				DiskCountSpecified = true;
			}
		}		
		/// <summary>
		///   smallest practical disk size in bytes to use when doing auto-selection
		///  for aggregate creation. Either this parameter or the alternate parameter
		///  &lt;disk-size-with-unit&gt; may be specified for aggregate automatic
		///  selection. Type: int <br />
		///  
		/// </summary>
		[XmlElement("disk-size")]
		public long? DiskSize
		{
			get
			{
				return DiskSizeField;
			}
			set
			{
				DiskSizeField = value;
				// In bytes, and exclusive with DiskSizeWithUnit.
				DiskSizeSpecified = true;
			}
		}		
		/// <summary>
		///   Smallest practical disk size to use when doing auto-selection for aggregate
		///  creation. Either this parameter or the alternate parameter &lt;disk-size&gt;
		///  may be specified for aggregate automatic selection. Type: string <br />
		///  
		/// </summary>
		[XmlElement("disk-size-with-unit")]
		public string DiskSizeWithUnit
		{
			get
			{
				return DiskSizeWithUnitField;
			}
			set
			{
				// The unit travels inside the string. Do not combine it with DiskSize.
				DiskSizeWithUnitField = value;
			}
		}		
		/// <summary>
		///   List of disks to use for the new aggregate that will hold this volume.
		///  This element must not be passed in when &lt;is-infinite&gt; is true. Type:
		///  DiskInfo <br />
		///  
		/// </summary>
		[XmlArray("disks")]
		[XmlArrayItem("disk-info")]
		public Aggr.DiskInfo[] Disks
		{
			get
			{
				return DisksField;
			}
			set
			{
				// Uses the DiskInfo type from the Aggr namespace, in the same disks and disk-info
				// shape as aggregate creation. Not allowed for infinite volumes.
				DisksField = value;
			}
		}		
		/// <summary>
		///   Applicable for FlexVol volume creation only where &lt;containing-aggr-name&gt;
		///  is to be specified. The default is "false".
		///  Type: Boolean <br />
		///  
		/// </summary>
		[XmlElement("force")]
		public bool? Force
		{
			get
			{
				return ForceField;
			}
			set
			{
				ForceField = value;
				// Applies only to FlexVol creation with ContainingAggrName set. The default is
				// false.
				ForceSpecified = true;
			}
		}		
		/// <summary>
		///   Specifies whether the volume is to be created with mirroring.
		///  Type: Boolean <br />
		///  
		/// </summary>
		[XmlElement("is-mirrored")]
		public bool? IsMirrored
		{
			get
			{
				return IsMirroredField;
			}
			set
			{
				IsMirroredField = value;
				// Assigning marks the flag as specified, so even null is sent.
				IsMirroredSpecified = true;
			}
		}		
		/// <summary>
		///   Specifies whether the volume is to be created as a SnapLock Compliance
		///  or SnapLock Enterprise Volume. Type: Boolean <br />
		///  
		/// </summary>
		[XmlElement("is-snaplock")]
		public bool? IsSnaplock
		{
			get
			{
				return IsSnaplockField;
			}
			set
			{
				IsSnaplockField = value;
				// With true, SnaplockType must be supplied as well.
				IsSnaplockSpecified = true;
			}
		}		
		/// <summary>
		///   Language that should be used for this volume. Type: String <br />
		///  
		/// </summary>
		[XmlElement("language-code")]
		public string LanguageCode
		{
			get
			{
				return LanguageCodeField;
			}
			set
			{
				LanguageCodeField = value;
			}
		}		
		/// <summary>
		///   If specified, this element must contain the list of disks to use for the
		///  second plex of the volume.If a containing aggregate is specified, this
		///  element must not be specified. Type: DiskInfo <br />
		///  
		/// </summary>
		[XmlArray("mirror-disks")]
		[XmlArrayItem("disk-info")]
		public Aggr.DiskInfo[] MirrorDisks
		{
			get
			{
				return MirrorDisksField;
			}
			set
			{
				// Lists the second plex's disks, and must stay null when ContainingAggrName is
				// set.
				MirrorDisksField = value;
			}
		}		
		/// <summary>
		///   Name of the QoS Group to associate with this volume. By default, no QoS
		///  group is associated. Type: String <br />
		///  
		/// </summary>
		[XmlElement("qos-policy-group-name")]
		public string QosPolicyGroupName
		{
			get
			{
				return QosPolicyGroupNameField;
			}
			set
			{
				// With a null name, no QoS group is associated.
				QosPolicyGroupNameField = value;
			}
		}		
		/// <summary>
		///   Maximum number of disks per RAID group. This element must not be passed
		///  in when &lt;is-infinite&gt; is true. Type: int <br />
		///  
		/// </summary>
		[XmlElement("raid-size")]
		public long? RaidSize
		{
			get
			{
				return RaidSizeField;
			}
			set
			{
				RaidSizeField = value;
				// Not allowed for an infinite volume. Assigning marks it as specified.
				RaidSizeSpecified = true;
			}
		}		
		/// <summary>
		///   Specify this flag only if you want the volume to be created in the remote
		///  storage system. The remote storage system will be derived from the vfiler
		///  context. If not specified the volume is created in the local storage system.
		///  Type: String <br />
		///  
		/// </summary>
		[XmlElement("remote-location")]
		public string RemoteLocation
		{
			get
			{
				return RemoteLocationField;
			}
			set
			{
				// With a null value, the volume is created on the local system. When set, the
				// remote system is taken from the vfiler context.
				RemoteLocationField = value;
			}
		}		
		/// <summary>
		///   Size of the new volume. Type: String <br />
		///  
		/// </summary>
		[XmlElement("size")]
		public string Size
		{
			get
			{
				return SizeField;
			}
			set
			{
				// Passed as text; no parsing or unit check happens here.
				SizeField = value;
			}
		}		
		/// <summary>
		///   Specifies the SnapLock Volume type. Required if &lt;is-snaplock&gt; is
		///  true. Type: SnaplockType <br />
		///  
		/// </summary>
		[XmlElement("snaplock-type")]
		public string SnaplockType
		{
			get
			{
				return SnaplockTypeField;
			}
			set
			{
				// Required whenever IsSnaplock is true.
				SnaplockTypeField = value;
			}
		}		
		/// <summary>
		///  Specifies the space reservation attribute for this volume.Allowed values
		///  depends on the volume type. For FlexVol volumes, this will be none or file.
		///  For volumes, this will be none, file, or volume. Where file indicates guaranteed
		///  file reservation, and volume indicates guaranteed volume reservation.
		///  Type: SpaceReservationType <br />
		///  
		/// </summary>
		[XmlElement("space-reserve")]
		public string SpaceReserve
		{
			get
			{
				return SpaceReserveField;
			}
			set
			{
				// Allowed values depend on the volume type: FlexVol volumes take none or file, and
				// other volumes may also take volume.
				SpaceReserveField = value;
			}
		}
		/// <summary>
		///   The storage-service option is deprecated. Use the QoS option instead.
		///  Specifies the storage service of the volume. Possible values: &lt;extreme
		///  &gt;, &lt;performance&gt;, &lt;value&gt;. Type: StorageServiceType <br />
		///  
		/// </summary>
		[XmlElement("storage-service")]
		public string StorageService
		{
			get
			{
				return StorageServiceField;
			}
			set
			{
				// Deprecated; QosPolicyGroupName covers the same need.
				StorageServiceField = value;
			}
		}		
		/// <summary>
		///  Specifies padding percentage for sectors. Type: int <br />
		///  
		/// </summary>
		[XmlElement("vm-align-sector")]
		public int? VmAlignSector
		{
			get
			{
				return VmAlignSectorField;
			}
			set
			{
				VmAlignSectorField = value;
				// A padding percentage. Assigning marks it as specified.
				VmAlignSectorSpecified = true;
			}
		}		
		/// <summary>
		///  Specifies how the storage system expects VM OS partition alignment to
		///  occur. Type: String <br />
		///  
		/// </summary>
		[XmlElement("vm-align-suffix")]
		public string VmAlignSuffix
		{
			get
			{
				return VmAlignSuffixField;
			}
			set
			{
				VmAlignSuffixField = value;
			}
		}		
		/// <summary>
		///   Name of the volume to be created. Type: String
		///  <br />
		///  
		/// </summary>
		[XmlElement("volume")]
		public string Volume
		{
			get
			{
				return VolumeField;
			}
			set
			{
				// Name the new volume is created under.
				VolumeField = value;
			}
		}		
		/// <summary>
		///  RAID type. Possible values: &lt;raid4&gt;, &lt;raid_dp&gt;. Type: RaidType <br />
		///  
		/// </summary>
		[XmlElement("volume-raid-type")]
		public string VolumeRaidType
		{
			get
			{
				return VolumeRaidTypeField;
			}
			set
			{
				// Serialized as volume-raid-type, not as the raid-type element that aggregate
				// creation uses.
				VolumeRaidTypeField = value;
			}
		}
	}

	[XmlRoot("results")]
	public partial class VolumeCreateResult : ApiResult
	{
		private Aggr.DiskInfo[] BadDisksField;
	
		/// <summary>
		///   If volume creation with a specified disk list failed because one or more
		///  disks has been detected as bad, this element contains the name of the
		///  offending disk(s). Type: DiskInfo <br />
		///  
		/// </summary>
		[XmlArray("bad-disks")]
		[XmlArrayItem("disk-info")]
		public Aggr.DiskInfo[] BadDisks
		{
			get
			{
				return BadDisksField;
			}
			set
			{
				// Filled only when creation from an explicit disk list hit bad disks.
				BadDisksField = value;
			}
		}
	}
	
}
