/*
 * Maps a hardware and platform description to and from a system-info element. It uses strings for
 * identifiers and revisions, nullable numbers for speeds, sizes and counts, a nullable bool, and
 * two nested objects for disk and host details. Among the members here, only the three maximum-*
 * properties carry Specified flags, which their setters turn on; the other nullable values rely on
 * XmlSerializer's own null handling. The class stores whatever the serializer or a caller puts in
 * and does nothing more.
 */
namespace GaldaLor.Filer.Cluster.System
{
	using global::System;
	using global::System.Xml;
	using global::System.Xml.Serialization;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;
	using System = global::System;

	#region SystemInfo 
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="")]
	[System.Xml.Serialization.XmlRootAttribute("system-info", Namespace="", IsNullable=false)]
	public partial class SystemInfo : NaSerializable {
		/// <summary>
		/// Backplane part number, revision and serial number are kept as three separate strings,
		/// each read and written under its own element.
		/// </summary>
		private String BackplanePartNumberField;
		private String BackplaneRevisionField;
		private String BackplaneSerialNumberField;
		/// <summary>
		/// Nullable, so an absent board-speed element reads back as null rather than 0; no unit is
		/// attached here, and the number is used exactly as received.
		/// </summary>
		private long? BoardSpeedField;
		private String BoardTypeField;
		/// <summary>
		/// Stored as text with no parsing, so an address in any format passes through unchanged.
		/// </summary>
		private String ControllerAddressField;
		private String CpuFirmwareReleaseField;
		/// <summary>
		/// The cpu-* group is all text, including the processor id, so ids and versions keep their
		/// exact spelling, leading zeros included.
		/// </summary>
		private String CpuMicrocodeVersionField;
		private String CpuPartNumberField;
		private String CpuProcessorIdField;
		private String CpuProcessorTypeField;
		private String CpuRevisionField;
		private String CpuSerialNumberField;
		/// <summary>
		/// Each maximum-* size uses decimal? rather than long?, which holds whole values beyond
		/// long's range, up to about 7.9e28, without loss.
		/// </summary>
		private decimal? MaximumAggregateSizeField;
		/// <summary>
		/// XmlIgnore keeps this flag out of the XML. Under the Specified convention,
		/// maximum-aggregate-size is written only while the flag is true, and the serializer sets
		/// it to true when it reads that element.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaximumAggregateSizeSpecified;
		private long? MaximumFlexibleVolumeCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaximumFlexibleVolumeCountSpecified;
		private decimal? MaximumFlexibleVolumeSizeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaximumFlexibleVolumeSizeSpecified;
		/// <summary>
		/// MemorySize, NumberOfProcessors and BoardSpeed have no Specified flag, so unlike the
		/// maximum-* values they cannot be held back by a flag while they hold a value.
		/// </summary>
		private long? MemorySizeField;
		private long? NumberOfProcessorsField;
		private String PartnerSystemIdField;
		private String PartnerSystemNameField;
		private String PartnerSystemSerialNumberField;
		/// <summary>
		/// ProdType and StorageConfiguration are free strings; no enum restricts their values in
		/// this class.
		/// </summary>
		private String ProdTypeField;
		private String StorageConfigurationField;
		/// <summary>
		/// A nullable bool keeps three states: true, false, and null when supports-raid-array was
		/// not in the input.
		/// </summary>
		private bool? SupportsRaidArrayField;
		private String SystemIdField;
		private String SystemMachineTypeField;
		private String SystemModelField;
		private String SystemNameField;
		private String SystemRevisionField;
		private String SystemSerialNumberField;
		private String VendorIdField;
		/// <summary>
		/// Nested object: the vm-system-disks element is read into a VmSystemDisks instance, or the
		/// field is left null when that element is absent.
		/// </summary>
		private VmSystemDisks VmSystemDisksField;
		/// <summary>
		/// The global-qualified name binds this field to the VmhostInfo declared in
		/// GaldaLor.Filer.System, whatever a plain VmhostInfo would resolve to from inside
		/// GaldaLor.Filer.Cluster.System.
		/// </summary>
		private global::GaldaLor.Filer.System.VmhostInfo VmhostInfoField;
		#region backplane-part-number 
		[System.Xml.Serialization.XmlElementAttribute("backplane-part-number")]
		public String BackplanePartNumber { 
			get { return this.BackplanePartNumberField; } 
			set { this.BackplanePartNumberField = value; }
		}
		#endregion
		#region backplane-revision 
		[System.Xml.Serialization.XmlElementAttribute("backplane-revision")]
		public String BackplaneRevision { 
			get { return this.BackplaneRevisionField; } 
			set { this.BackplaneRevisionField = value; }
		}
		#endregion
		#region backplane-serial-number 
		[System.Xml.Serialization.XmlElementAttribute("backplane-serial-number")]
		public String BackplaneSerialNumber { 
			get { return this.BackplaneSerialNumberField; } 
			set { this.BackplaneSerialNumberField = value; }
		}
		#endregion
		#region board-speed 
		[System.Xml.Serialization.XmlElementAttribute("board-speed")]
		public long? BoardSpeed { 
			get { return this.BoardSpeedField; } 
			set { this.BoardSpeedField = value; }
		}
		#endregion
		#region board-type 
		[System.Xml.Serialization.XmlElementAttribute("board-type")]
		public String BoardType { 
			get { return this.BoardTypeField; } 
			set { this.BoardTypeField = value; }
		}
		#endregion
		#region controller-address 
		[System.Xml.Serialization.XmlElementAttribute("controller-address")]
		public String ControllerAddress { 
			get { return this.ControllerAddressField; } 
			set { this.ControllerAddressField = value; }
		}
		#endregion
		#region cpu-firmware-release 
		[System.Xml.Serialization.XmlElementAttribute("cpu-firmware-release")]
		public String CpuFirmwareRelease { 
			get { return this.CpuFirmwareReleaseField; } 
			set { this.CpuFirmwareReleaseField = value; }
		}
		#endregion
		#region cpu-microcode-version 
		[System.Xml.Serialization.XmlElementAttribute("cpu-microcode-version")]
		public String CpuMicrocodeVersion { 
			get { return this.CpuMicrocodeVersionField; } 
			set { this.CpuMicrocodeVersionField = value; }
		}
		#endregion
		#region cpu-part-number 
		[System.Xml.Serialization.XmlElementAttribute("cpu-part-number")]
		public String CpuPartNumber { 
			get { return this.CpuPartNumberField; } 
			set { this.CpuPartNumberField = value; }
		}
		#endregion
		#region cpu-processor-id 
		[System.Xml.Serialization.XmlElementAttribute("cpu-processor-id")]
		public String CpuProcessorId { 
			get { return this.CpuProcessorIdField; } 
			set { this.CpuProcessorIdField = value; }
		}
		#endregion
		#region cpu-processor-type 
		[System.Xml.Serialization.XmlElementAttribute("cpu-processor-type")]
		public String CpuProcessorType { 
			get { return this.CpuProcessorTypeField; } 
			set { this.CpuProcessorTypeField = value; }
		}
		#endregion
		#region cpu-revision 
		[System.Xml.Serialization.XmlElementAttribute("cpu-revision")]
		public String CpuRevision { 
			get { return this.CpuRevisionField; } 
			set { this.CpuRevisionField = value; }
		}
		#endregion
		#region cpu-serial-number 
		[System.Xml.Serialization.XmlElementAttribute("cpu-serial-number")]
		public String CpuSerialNumber { 
			get { return this.CpuSerialNumberField; } 
			set { this.CpuSerialNumberField = value; }
		}
		#endregion
		#region maximum-aggregate-size 
		[System.Xml.Serialization.XmlElementAttribute("maximum-aggregate-size")]
		public decimal? MaximumAggregateSize { 
			get { return this.MaximumAggregateSizeField; } 
			set { 
				this.MaximumAggregateSizeField = value; 
				// The flag is set even when the value is null, and nothing here clears it, so
				// after any assignment the element counts as specified.
				MaximumAggregateSizeSpecified = true;
			} 
		}
		#endregion
		#region maximum-flexible-volume-count 
		/// <summary>
		/// Same store-then-flag setter as MaximumAggregateSize, applied here to a count held as
		/// long?.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("maximum-flexible-volume-count")]
		public long? MaximumFlexibleVolumeCount { 
			get { return this.MaximumFlexibleVolumeCountField; } 
			set { 
				this.MaximumFlexibleVolumeCountField = value; 
				MaximumFlexibleVolumeCountSpecified = true;
			} 
		}
		#endregion
		#region maximum-flexible-volume-size 
		/// <summary>
		/// The third flagged property in this class; its value shares the decimal? type of the
		/// aggregate size.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("maximum-flexible-volume-size")]
		public decimal? MaximumFlexibleVolumeSize { 
			get { return this.MaximumFlexibleVolumeSizeField; } 
			set { 
				this.MaximumFlexibleVolumeSizeField = value; 
				MaximumFlexibleVolumeSizeSpecified = true;
			} 
		}
		#endregion
		#region memory-size 
		[System.Xml.Serialization.XmlElementAttribute("memory-size")]
		public long? MemorySize { 
			get { return this.MemorySizeField; } 
			set { this.MemorySizeField = value; }
		}
		#endregion
		#region number-of-processors 
		/// <summary>
		/// A count carried as long?; a reply without number-of-processors leaves this null rather
		/// than 0, so code that divides by it has to test HasValue first.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("number-of-processors")]
		public long? NumberOfProcessors { 
			get { return this.NumberOfProcessorsField; } 
			set { this.NumberOfProcessorsField = value; }
		}
		#endregion
		#region partner-system-id 
		/// <summary>
		/// The three partner-* fields are independent strings, and any of them can be null
		/// depending on which elements were present.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("partner-system-id")]
		public String PartnerSystemId { 
			get { return this.PartnerSystemIdField; } 
			set { this.PartnerSystemIdField = value; }
		}
		#endregion
		#region partner-system-name 
		[System.Xml.Serialization.XmlElementAttribute("partner-system-name")]
		public String PartnerSystemName { 
			get { return this.PartnerSystemNameField; } 
			set { this.PartnerSystemNameField = value; }
		}
		#endregion
		#region partner-system-serial-number 
		[System.Xml.Serialization.XmlElementAttribute("partner-system-serial-number")]
		public String PartnerSystemSerialNumber { 
			get { return this.PartnerSystemSerialNumberField; } 
			set { this.PartnerSystemSerialNumberField = value; }
		}
		#endregion
		#region prod-type 
		[System.Xml.Serialization.XmlElementAttribute("prod-type")]
		public String ProdType { 
			get { return this.ProdTypeField; } 
			set { this.ProdTypeField = value; }
		}
		#endregion
		#region storage-configuration 
		[System.Xml.Serialization.XmlElementAttribute("storage-configuration")]
		public String StorageConfiguration { 
			get { return this.StorageConfigurationField; } 
			set { this.StorageConfigurationField = value; }
		}
		#endregion
		#region supports-raid-array 
		[System.Xml.Serialization.XmlElementAttribute("supports-raid-array")]
		public bool? SupportsRaidArray { 
			get { return this.SupportsRaidArrayField; } 
			set { this.SupportsRaidArrayField = value; }
		}
		#endregion
		#region system-id 
		/// <summary>
		/// SystemId, SystemName and SystemSerialNumber are separate text fields with no cross-check
		/// between them.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("system-id")]
		public String SystemId { 
			get { return this.SystemIdField; } 
			set { this.SystemIdField = value; }
		}
		#endregion
		#region system-machine-type 
		[System.Xml.Serialization.XmlElementAttribute("system-machine-type")]
		public String SystemMachineType { 
			get { return this.SystemMachineTypeField; } 
			set { this.SystemMachineTypeField = value; }
		}
		#endregion
		#region system-model 
		[System.Xml.Serialization.XmlElementAttribute("system-model")]
		public String SystemModel { 
			get { return this.SystemModelField; } 
			set { this.SystemModelField = value; }
		}
		#endregion
		#region system-name 
		[System.Xml.Serialization.XmlElementAttribute("system-name")]
		public String SystemName { 
			get { return this.SystemNameField; } 
			set { this.SystemNameField = value; }
		}
		#endregion
		#region system-revision 
		[System.Xml.Serialization.XmlElementAttribute("system-revision")]
		public String SystemRevision { 
			get { return this.SystemRevisionField; } 
			set { this.SystemRevisionField = value; }
		}
		#endregion
		#region system-serial-number 
		[System.Xml.Serialization.XmlElementAttribute("system-serial-number")]
		public String SystemSerialNumber { 
			get { return this.SystemSerialNumberField; } 
			set { this.SystemSerialNumberField = value; }
		}
		#endregion
		#region vendor-id 
		[System.Xml.Serialization.XmlElementAttribute("vendor-id")]
		public String VendorId { 
			get { return this.VendorIdField; } 
			set { this.VendorIdField = value; }
		}
		#endregion
		#region vm-system-disks 
		/// <summary>
		/// When set, the nested object is serialized as a child vm-system-disks element with its
		/// own members inside.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("vm-system-disks")]
		public VmSystemDisks VmSystemDisks { 
			get { return this.VmSystemDisksField; } 
			set { this.VmSystemDisksField = value; }
		}
		#endregion
		#region vmhost-info 
		[System.Xml.Serialization.XmlElementAttribute("vmhost-info")]
		public global::GaldaLor.Filer.System.VmhostInfo VmhostInfo { 
			get { return this.VmhostInfoField; } 
			set { this.VmhostInfoField = value; }
		}
		#endregion
	}
	#endregion
}
