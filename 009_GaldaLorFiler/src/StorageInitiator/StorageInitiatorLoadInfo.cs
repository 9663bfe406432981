/*
 * Describes one storage-initiator-load-info record: initiator port, nodename, switch name,
 * target-side switch port, target-wwpn, serial number, LUN number, an I/O count and an I/O
 * percentage. The numeric members are nullable, so absent elements stay null. Every other member
 * is a string copied as received.
 */
namespace GaldaLor.Filer.StorageInitiator {
	using global::System;
	using global::System.Xml.Serialization;

	[XmlRoot("storage-initiator-load-info")]
	public partial class StorageInitiatorLoadInfo : NaSerializable {
		private string InitiatorPortField;
		/// <summary>
		/// A long, so the count can go beyond the Int32 range; LunNumber below is only an int.
		/// </summary>
		private Nullable<long> IoCountField;
		private Nullable<int> LunNumberField;
		private string NodenameField;
		/// <summary>
		/// Held as a string rather than a number, so the text is kept as received and must be
		/// parsed before any arithmetic.
		/// </summary>
		private string PercentIoField;
		private string SerialNumberField;
		private string SwitchNameField;
		private string TargetSideSwitchPortField;
		private string TargetWwpnField;
		[XmlElement("initiator-port")]
		public string InitiatorPort {
			get { return InitiatorPortField; }
			set { InitiatorPortField = value; }
		}

		[XmlElement("io-count")]
		public Nullable<long> IoCount {
			get { return IoCountField; }
			set { IoCountField = value; }
		}

		[XmlElement("lun-number")]
		public Nullable<int> LunNumber {
			get { return LunNumberField; }
			set { LunNumberField = value; }
		}

		[XmlElement("nodename")]
		public string Nodename {
			get { return NodenameField; }
			set { NodenameField = value; }
		}

		[XmlElement("percent-io")]
		public string PercentIo {
			get { return PercentIoField; }
			set { PercentIoField = value; }
		}

		[XmlElement("serial-number")]
		public string SerialNumber {
			get { return SerialNumberField; }
			set { SerialNumberField = value; }
		}

		[XmlElement("switch-name")]
		public string SwitchName {
			get { return SwitchNameField; }
			set { SwitchNameField = value; }
		}

		[XmlElement("target-side-switch-port")]
		public string TargetSideSwitchPort {
			get { return TargetSideSwitchPortField; }
			set { TargetSideSwitchPortField = value; }
		}

		[XmlElement("target-wwpn")]
		public string TargetWwpn {
			get { return TargetWwpnField; }
			set { TargetWwpnField = value; }
		}
	}
}
