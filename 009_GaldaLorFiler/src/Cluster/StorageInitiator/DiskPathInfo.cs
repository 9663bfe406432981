/*
 * Holds one disk-path-info element for XML serialization: strings identifying the path (disk,
 * port, node, switch port and WWN names) together with many numeric counters. Most numeric members
 * are Nullable Decimal or Int64 with no Specified companion, so whether they are present depends
 * only on whether they are null. Only PreferredTargetPort and VmdiskDeviceId have flags, which
 * their setters raise. Every property passes straight through to its backing field with no
 * conversion or validation.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StorageInitiator
{
	/// <summary>
	/// Wire serializeable class
	/// </summary>

	[XmlRoot("disk-path-info")]
	public partial class DiskPathInfo : GaldaLor.NaSerializable {
		/// <summary>
		/// Strings identifying the disk and its ports; each is null when its element is absent from
		/// the input.
		/// </summary>
		private string ArrayNameField;
		private string DiskNameField;
		private string DiskPortField;
		private string DiskPortNameField;
		private string DiskUidField;
		/// <summary>
		/// Rates and counts are kept as Nullable Decimal, so fractional values read from the reply
		/// are preserved instead of being truncated.
		/// </summary>
		private global::System.Nullable< global::System.Decimal > InitiatorIoKbpsField;
		private global::System.Nullable< global::System.Decimal > InitiatorIopsField;
		/// <summary>
		/// Although named as a count, this is a Decimal like the rates, and no rounding to a whole
		/// number happens here.
		/// </summary>
		private global::System.Nullable< global::System.Decimal > InitiatorLunInUseCountField;
		private string InitiatorPortField;
		private string InitiatorPortSpeedField;
		private string InitiatorSideSwitchPortField;
		private global::System.Nullable< global::System.Decimal > LunIoKbpsField;
		private global::System.Nullable< global::System.Decimal > LunIopsField;
		/// <summary>
		/// LunNumber is the only Int32 member, so an input value outside the Int32 range fails to
		/// deserialize instead of being widened.
		/// </summary>
		private global::System.Nullable< global::System.Int32 > LunNumberField;
		private string LunPathUseStateField;
		private string NodeField;
		private global::System.Nullable< global::System.Decimal > PathIoKbpsField;
		private global::System.Nullable< global::System.Decimal > PathIopsField;
		/// <summary>
		/// PathLinkErrors and PathQuality are Nullable Int64 without Specified flags. Unlike
		/// VmdiskDeviceId, their presence is tracked by null alone.
		/// </summary>
		private global::System.Nullable< global::System.Int64 > PathLinkErrorsField;
		private global::System.Nullable< global::System.Decimal > PathLunInUseCountField;
		private global::System.Nullable< global::System.Int64 > PathQualityField;
		private global::System.Nullable< global::System.Boolean > PreferredTargetPortField;
		/// <summary>
		/// Set by the PreferredTargetPort setter. Together with the Nullable value, it separates an
		/// absent element (null, false) from an explicit false (false, true).
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PreferredTargetPortSpecified;
		private global::System.Nullable< global::System.Decimal > TargetIoKbpsField;
		private global::System.Nullable< global::System.Decimal > TargetIopsField;
		private global::System.Nullable< global::System.Decimal > TargetLunInUseCountField;
		private string TargetPortAccessStateField;
		private string TargetSideSwitchPortField;
		private string TargetWwnnField;
		private string TargetWwpnField;
		/// <summary>
		/// Tpgn is also a Decimal, and no integer conversion is applied to it.
		/// </summary>
		private global::System.Nullable< global::System.Decimal > TpgnField;
		private global::System.Nullable< global::System.Int64 > VmdiskDeviceIdField;
		/// <summary>
		/// Companion flag for VmdiskDeviceId, raised by its setter; it is one of only two flags in
		/// this class.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VmdiskDeviceIdSpecified;
		private string VmdiskHypervisorAreaNameField;
		/// <summary>
		/// The two vmdisk hypervisor names are plain strings, null when their elements are absent.
		/// </summary>
		private string VmdiskHypervisorFileNameField;

		/// <summary>
		/// disk-path-info / array-name
		/// </summary>
		[XmlElement("array-name")]
		public string ArrayName
		{
			get { return this.ArrayNameField;  }
			set { this.ArrayNameField = value; }
		}

		/// <summary>
		/// disk-path-info / disk-name
		/// </summary>
		[XmlElement("disk-name")]
		public string DiskName
		{
			get { return this.DiskNameField;  }
			set { this.DiskNameField = value; }
		}

		/// <summary>
		/// disk-path-info / disk-port
		/// </summary>
		[XmlElement("disk-port")]
		public string DiskPort
		{
			get { return this.DiskPortField;  }
			set { this.DiskPortField = value; }
		}

		/// <summary>
		/// disk-path-info / disk-port-name
		/// </summary>
		[XmlElement("disk-port-name")]
		public string DiskPortName
		{
			get { return this.DiskPortNameField;  }
			set { this.DiskPortNameField = value; }
		}

		/// <summary>
		/// disk-path-info / disk-uid
		/// </summary>
		[XmlElement("disk-uid")]
		public string DiskUid
		{
			get { return this.DiskUidField;  }
			set { this.DiskUidField = value; }
		}

		/// <summary>
		/// disk-path-info / initiator-io-kbps
		/// </summary>
		[XmlElement("initiator-io-kbps")]
		public global::System.Nullable< global::System.Decimal > InitiatorIoKbps
		{
			get { return this.InitiatorIoKbpsField;  }
			// Unlike the PreferredTargetPort setter, this assignment touches no flag, so setting
			// null is the only way to mark the value absent.
			set { this.InitiatorIoKbpsField = value; }
		}

		/// <summary>
		/// disk-path-info / initiator-iops
		/// </summary>
		[XmlElement("initiator-iops")]
		public global::System.Nullable< global::System.Decimal > InitiatorIops
		{
			get { return this.InitiatorIopsField;  }
			set { this.InitiatorIopsField = value; }
		}

		/// <summary>
		/// disk-path-info / initiator-lun-in-use-count
		/// </summary>
		[XmlElement("initiator-lun-in-use-count")]
		public global::System.Nullable< global::System.Decimal > InitiatorLunInUseCount
		{
			get { return this.InitiatorLunInUseCountField;  }
			set { this.InitiatorLunInUseCountField = value; }
		}

		/// <summary>
		/// disk-path-info / initiator-port
		/// </summary>
		[XmlElement("initiator-port")]
		public string InitiatorPort
		{
			get { return this.InitiatorPortField;  }
			set { this.InitiatorPortField = value; }
		}

		/// <summary>
		/// disk-path-info / initiator-port-speed
		/// </summary>
		[XmlElement("initiator-port-speed")]
		public string InitiatorPortSpeed
		{
			get { return this.InitiatorPortSpeedField;  }
			set { this.InitiatorPortSpeedField = value; }
		}

		/// <summary>
		/// disk-path-info / initiator-side-switch-port
		/// </summary>
		[XmlElement("initiator-side-switch-port")]
		public string InitiatorSideSwitchPort
		{
			get { return this.InitiatorSideSwitchPortField;  }
			set { this.InitiatorSideSwitchPortField = value; }
		}

		/// <summary>
		/// disk-path-info / lun-io-kbps
		/// </summary>
		[XmlElement("lun-io-kbps")]
		public global::System.Nullable< global::System.Decimal > LunIoKbps
		{
			get { return this.LunIoKbpsField;  }
			set { this.LunIoKbpsField = value; }
		}

		/// <summary>
		/// disk-path-info / lun-iops
		/// </summary>
		[XmlElement("lun-iops")]
		public global::System.Nullable< global::System.Decimal > LunIops
		{
			get { return this.LunIopsField;  }
			set { this.LunIopsField = value; }
		}

		/// <summary>
		/// disk-path-info / lun-number
		/// </summary>
		[XmlElement("lun-number")]
		public global::System.Nullable< global::System.Int32 > LunNumber
		{
			get { return this.LunNumberField;  }
			// Example: a reply with lun-number 7 leaves LunNumber as 7, and a reply without the
			// element leaves it null.
			set { this.LunNumberField = value; }
		}

		/// <summary>
		/// disk-path-info / lun-path-use-state
		/// </summary>
		[XmlElement("lun-path-use-state")]
		public string LunPathUseState
		{
			get { return this.LunPathUseStateField;  }
			set { this.LunPathUseStateField = value; }
		}

		/// <summary>
		/// disk-path-info / node
		/// </summary>
		[XmlElement("node")]
		public string Node
		{
			get { return this.NodeField;  }
			set { this.NodeField = value; }
		}

		/// <summary>
		/// disk-path-info / path-io-kbps
		/// </summary>
		[XmlElement("path-io-kbps")]
		public global::System.Nullable< global::System.Decimal > PathIoKbps
		{
			get { return this.PathIoKbpsField;  }
			set { this.PathIoKbpsField = value; }
		}

		/// <summary>
		/// disk-path-info / path-iops
		/// </summary>
		[XmlElement("path-iops")]
		public global::System.Nullable< global::System.Decimal > PathIops
		{
			get { return this.PathIopsField;  }
			set { this.PathIopsField = value; }
		}

		/// <summary>
		/// disk-path-info / path-link-errors
		/// </summary>
		[XmlElement("path-link-errors")]
		public global::System.Nullable< global::System.Int64 > PathLinkErrors
		{
			get { return this.PathLinkErrorsField;  }
			set { this.PathLinkErrorsField = value; }
		}

		/// <summary>
		/// disk-path-info / path-lun-in-use-count
		/// </summary>
		[XmlElement("path-lun-in-use-count")]
		public global::System.Nullable< global::System.Decimal > PathLunInUseCount
		{
			get { return this.PathLunInUseCountField;  }
			set { this.PathLunInUseCountField = value; }
		}

		/// <summary>
		/// disk-path-info / path-quality
		/// </summary>
		[XmlElement("path-quality")]
		public global::System.Nullable< global::System.Int64 > PathQuality
		{
			get { return this.PathQualityField;  }
			// No range is enforced on PathQuality; any Int64 value that is read or assigned is
			// kept.
			set { this.PathQualityField = value; }
		}

		/// <summary>
		/// disk-path-info / preferred-target-port
		/// </summary>
		[XmlElement("preferred-target-port")]
		public global::System.Nullable< global::System.Boolean > PreferredTargetPort
		{
			get { return this.PreferredTargetPortField;  }
			// Raises the flag on every assignment, null included, so the flag reports that the
			// setter ran rather than that the value is non-null.
			set { this.PreferredTargetPortField = value; this.PreferredTargetPortSpecified = true; }
		}

		/// <summary>
		/// disk-path-info / target-io-kbps
		/// </summary>
		[XmlElement("target-io-kbps")]
		public global::System.Nullable< global::System.Decimal > TargetIoKbps
		{
			get { return this.TargetIoKbpsField;  }
			set { this.TargetIoKbpsField = value; }
		}

		/// <summary>
		/// disk-path-info / target-iops
		/// </summary>
		[XmlElement("target-iops")]
		public global::System.Nullable< global::System.Decimal > TargetIops
		{
			get { return this.TargetIopsField;  }
			set { this.TargetIopsField = value; }
		}

		/// <summary>
		/// disk-path-info / target-lun-in-use-count
		/// </summary>
		[XmlElement("target-lun-in-use-count")]
		public global::System.Nullable< global::System.Decimal > TargetLunInUseCount
		{
			get { return this.TargetLunInUseCountField;  }
			set { this.TargetLunInUseCountField = value; }
		}

		/// <summary>
		/// disk-path-info / target-port-access-state
		/// </summary>
		[XmlElement("target-port-access-state")]
		public string TargetPortAccessState
		{
			get { return this.TargetPortAccessStateField;  }
			set { this.TargetPortAccessStateField = value; }
		}

		/// <summary>
		/// disk-path-info / target-side-switch-port
		/// </summary>
		[XmlElement("target-side-switch-port")]
		public string TargetSideSwitchPort
		{
			get { return this.TargetSideSwitchPortField;  }
			set { this.TargetSideSwitchPortField = value; }
		}

		/// <summary>
		/// disk-path-info / target-wwnn
		/// </summary>
		[XmlElement("target-wwnn")]
		public string TargetWwnn
		{
			get { return this.TargetWwnnField;  }
			set { this.TargetWwnnField = value; }
		}

		/// <summary>
		/// disk-path-info / target-wwpn
		/// </summary>
		[XmlElement("target-wwpn")]
		public string TargetWwpn
		{
			get { return this.TargetWwpnField;  }
			set { this.TargetWwpnField = value; }
		}

		/// <summary>
		/// disk-path-info / tpgn
		/// </summary>
		[XmlElement("tpgn")]
		public global::System.Nullable< global::System.Decimal > Tpgn
		{
			get { return this.TpgnField;  }
			set { this.TpgnField = value; }
		}

		/// <summary>
		/// disk-path-info / vmdisk-device-id
		/// </summary>
		[XmlElement("vmdisk-device-id")]
		public global::System.Nullable< global::System.Int64 > VmdiskDeviceId
		{
			get { return this.VmdiskDeviceIdField;  }
			// As with PreferredTargetPort, assigning null still leaves VmdiskDeviceIdSpecified
			// true.
			set { this.VmdiskDeviceIdField = value; this.VmdiskDeviceIdSpecified = true; }
		}

		/// <summary>
		/// disk-path-info / vmdisk-hypervisor-area-name
		/// </summary>
		[XmlElement("vmdisk-hypervisor-area-name")]
		public string VmdiskHypervisorAreaName
		{
			get { return this.VmdiskHypervisorAreaNameField;  }
			set { this.VmdiskHypervisorAreaNameField = value; }
		}

		/// <summary>
		/// disk-path-info / vmdisk-hypervisor-file-name
		/// </summary>
		[XmlElement("vmdisk-hypervisor-file-name")]
		public string VmdiskHypervisorFileName
		{
			get { return this.VmdiskHypervisorFileNameField;  }
			set { this.VmdiskHypervisorFileNameField = value; }
		}
	}
}
