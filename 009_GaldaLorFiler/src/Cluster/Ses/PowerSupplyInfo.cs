/*
 * Maps one power-supply-info record for XmlSerializer. Strings hold the identity and type data.
 * The boolean states and the swap count are nullable values paired with Specified flags, which
 * decide whether each element is written. The element number is nullable too but has no flag.
 */
namespace GaldaLor.Filer.Cluster.Ses
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("power-supply-info")]
	public partial class PowerSupplyInfo : NaSerializable
	{
		private bool? IsAutoPowerResetEnabledField;
		/// <summary>
		/// Every Specified field here is false until its property is assigned or its element is
		/// read, and XmlSerializer writes the matching element only while the flag is true.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAutoPowerResetEnabledSpecified;
		private bool? IsPowerResetCapableField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPowerResetCapableSpecified;
		/// <summary>
		/// There is no PowerSupplyElementNumberSpecified, so this member has no separate presence
		/// switch like its neighbours.
		/// </summary>
		private int? PowerSupplyElementNumberField;
		private string PowerSupplyFirmwareRevisionField;
		private bool? PowerSupplyIsErrorField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PowerSupplyIsErrorSpecified;
		private bool? PowerSupplyIsNotInstalledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PowerSupplyIsNotInstalledSpecified;
		private string PowerSupplyPartNoField;
		private string PowerSupplySerialNoField;
		private int? PowerSupplySwapCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PowerSupplySwapCountSpecified;
		private string PowerSupplyTypeField;
		[XmlElement("is-auto-power-reset-enabled")]
		public bool? IsAutoPowerResetEnabled
		{
			get
			{
				return this.IsAutoPowerResetEnabledField;
			}
			set
			{
				this.IsAutoPowerResetEnabledField = value;
				// Each flagged member repeats this setter pattern: store the value, then raise the
				// flag, even when the value is null.
				this.IsAutoPowerResetEnabledSpecified = true;
			}
		}
		
		[XmlElement("is-power-reset-capable")]
		public bool? IsPowerResetCapable
		{
			get
			{
				return this.IsPowerResetCapableField;
			}
			set
			{
				this.IsPowerResetCapableField = value;
				this.IsPowerResetCapableSpecified = true;
			}
		}
		
		[XmlElement("power-supply-element-number")]
		public int? PowerSupplyElementNumber
		{
			get
			{
				return this.PowerSupplyElementNumberField;
			}
			set
			{
				this.PowerSupplyElementNumberField = value;
			}
		}
		
		[XmlElement("power-supply-firmware-revision")]
		public string PowerSupplyFirmwareRevision
		{
			get
			{
				return this.PowerSupplyFirmwareRevisionField;
			}
			set
			{
				this.PowerSupplyFirmwareRevisionField = value;
			}
		}
		
		[XmlElement("power-supply-is-error")]
		public bool? PowerSupplyIsError
		{
			get
			{
				return this.PowerSupplyIsErrorField;
			}
			set
			{
				this.PowerSupplyIsErrorField = value;
				this.PowerSupplyIsErrorSpecified = true;
			}
		}
		
		[XmlElement("power-supply-is-not-installed")]
		public bool? PowerSupplyIsNotInstalled
		{
			get
			{
				return this.PowerSupplyIsNotInstalledField;
			}
			set
			{
				this.PowerSupplyIsNotInstalledField = value;
				// Setting PowerSupplyIsNotInstalled to false still writes
				// power-supply-is-not-installed with the value false.
				this.PowerSupplyIsNotInstalledSpecified = true;
			}
		}
		
		/// <summary>
		/// Part number, serial number, firmware revision and type are plain strings and are left
		/// out only while null.
		/// </summary>
		[XmlElement("power-supply-part-no")]
		public string PowerSupplyPartNo
		{
			get
			{
				return this.PowerSupplyPartNoField;
			}
			set
			{
				this.PowerSupplyPartNoField = value;
			}
		}
		
		[XmlElement("power-supply-serial-no")]
		public string PowerSupplySerialNo
		{
			get
			{
				return this.PowerSupplySerialNoField;
			}
			set
			{
				this.PowerSupplySerialNoField = value;
			}
		}
		
		[XmlElement("power-supply-swap-count")]
		public int? PowerSupplySwapCount
		{
			get
			{
				return this.PowerSupplySwapCountField;
			}
			set
			{
				this.PowerSupplySwapCountField = value;
				// A swap count of 0 is still sent, because the flag depends on assignment and not
				// on the value.
				this.PowerSupplySwapCountSpecified = true;
			}
		}
		
		[XmlElement("power-supply-type")]
		public string PowerSupplyType
		{
			get
			{
				return this.PowerSupplyTypeField;
			}
			set
			{
				this.PowerSupplyTypeField = value;
			}
		}
	}
}
