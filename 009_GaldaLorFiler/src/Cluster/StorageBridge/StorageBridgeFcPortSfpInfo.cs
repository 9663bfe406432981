/*
 * Holds one storage-bridge-fc-port-sfp-info element for XML serialization. It has four free-text
 * strings and an optional Int64 fc-port-index whose presence is tracked by a Specified flag.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StorageBridge
{
	/// <summary>
	/// Wire serializeable class
	/// </summary>

	[XmlRoot("storage-bridge-fc-port-sfp-info")]
	public partial class StorageBridgeFcPortSfpInfo : GaldaLor.NaSerializable {
		private string DataRateCapabilityField;
		private global::System.Nullable< global::System.Int64 > FcPortIndexField;
		/// <summary>
		/// The FcPortIndex setter raises this flag, including during deserialization, so after
		/// reading it shows whether fc-port-index was present. An index of 0 with the flag true is
		/// a real zero.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FcPortIndexSpecified;
		private string PartNumberField;
		private string SerialNumberField;
		private string VendorField;

		/// <summary>
		/// storage-bridge-fc-port-sfp-info / data-rate-capability
		/// </summary>
		[XmlElement("data-rate-capability")]
		public string DataRateCapability
		{
			get { return this.DataRateCapabilityField;  }
			set { this.DataRateCapabilityField = value; }
		}

		/// <summary>
		/// storage-bridge-fc-port-sfp-info / fc-port-index
		/// </summary>
		[XmlElement("fc-port-index")]
		public global::System.Nullable< global::System.Int64 > FcPortIndex
		{
			get { return this.FcPortIndexField;  }
			// The flag is never cleared here, so an instance reused for output keeps writing
			// fc-port-index until FcPortIndexSpecified is reset by hand.
			set { this.FcPortIndexField = value; this.FcPortIndexSpecified = true; }
		}

		/// <summary>
		/// storage-bridge-fc-port-sfp-info / part-number
		/// </summary>
		[XmlElement("part-number")]
		public string PartNumber
		{
			get { return this.PartNumberField;  }
			set { this.PartNumberField = value; }
		}

		/// <summary>
		/// storage-bridge-fc-port-sfp-info / serial-number
		/// </summary>
		[XmlElement("serial-number")]
		public string SerialNumber
		{
			get { return this.SerialNumberField;  }
			set { this.SerialNumberField = value; }
		}

		/// <summary>
		/// storage-bridge-fc-port-sfp-info / vendor
		/// </summary>
		[XmlElement("vendor")]
		public string Vendor
		{
			get { return this.VendorField;  }
			set { this.VendorField = value; }
		}

	}


	// storage-bridge-fc-port-sfp-info


}
