/*
 * Holds one storage-shelf-power-supply-unit-info element for XML serialization. It has seven
 * strings describing the unit and two Nullable booleans, PsuIsEnabled and PsuResetCapable, each
 * paired with an XmlIgnore'd Specified flag that its setter raises. The serializer writes a
 * flagged boolean only while its flag is true, and writes a string only when it is non-null.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StorageShelf
{
	/// <summary>
	/// Wire serializeable class
	/// </summary>

	[XmlRoot("storage-shelf-power-supply-unit-info")]
	public partial class StorageShelfPowerSupplyUnitInfo : GaldaLor.NaSerializable {
		/// <summary>
		/// Identifiers such as PsuId and PsuFwVersion are kept as strings, so no numeric parsing or
		/// comparison happens here.
		/// </summary>
		private string PsuFwVersionField;
		private string PsuIdField;
		private global::System.Nullable< global::System.Boolean > PsuIsEnabledField;
		/// <summary>
		/// Lets a reader tell an absent psu-is-enabled (null, flag false) from an explicit false
		/// (false, flag true).
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PsuIsEnabledSpecified;
		private string PsuLocationField;
		private string PsuOpStatusField;
		private string PsuPartNumberField;
		private global::System.Nullable< global::System.Boolean > PsuResetCapableField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PsuResetCapableSpecified;
		private string PsuSerialNumberField;
		private string PsuTypeField;

		/// <summary>
		/// storage-shelf-power-supply-unit-info / psu-fw-version
		/// </summary>
		[XmlElement("psu-fw-version")]
		public string PsuFwVersion
		{
			get { return this.PsuFwVersionField;  }
			set { this.PsuFwVersionField = value; }
		}

		/// <summary>
		/// storage-shelf-power-supply-unit-info / psu-id
		/// </summary>
		[XmlElement("psu-id")]
		public string PsuId
		{
			get { return this.PsuIdField;  }
			set { this.PsuIdField = value; }
		}

		/// <summary>
		/// storage-shelf-power-supply-unit-info / psu-is-enabled
		/// </summary>
		[XmlElement("psu-is-enabled")]
		public global::System.Nullable< global::System.Boolean > PsuIsEnabled
		{
			get { return this.PsuIsEnabledField;  }
			// Raises the flag on any assignment, including null; this class never lowers it.
			set { this.PsuIsEnabledField = value; this.PsuIsEnabledSpecified = true; }
		}

		/// <summary>
		/// storage-shelf-power-supply-unit-info / psu-location
		/// </summary>
		[XmlElement("psu-location")]
		public string PsuLocation
		{
			get { return this.PsuLocationField;  }
			set { this.PsuLocationField = value; }
		}

		/// <summary>
		/// storage-shelf-power-supply-unit-info / psu-op-status
		/// </summary>
		[XmlElement("psu-op-status")]
		public string PsuOpStatus
		{
			get { return this.PsuOpStatusField;  }
			set { this.PsuOpStatusField = value; }
		}

		/// <summary>
		/// storage-shelf-power-supply-unit-info / psu-part-number
		/// </summary>
		[XmlElement("psu-part-number")]
		public string PsuPartNumber
		{
			get { return this.PsuPartNumberField;  }
			set { this.PsuPartNumberField = value; }
		}

		/// <summary>
		/// storage-shelf-power-supply-unit-info / psu-reset-capable
		/// </summary>
		[XmlElement("psu-reset-capable")]
		public global::System.Nullable< global::System.Boolean > PsuResetCapable
		{
			get { return this.PsuResetCapableField;  }
			// Independent of PsuIsEnabled: each boolean has its own flag, and setting one leaves
			// the other's flag unchanged.
			set { this.PsuResetCapableField = value; this.PsuResetCapableSpecified = true; }
		}

		/// <summary>
		/// storage-shelf-power-supply-unit-info / psu-serial-number
		/// </summary>
		[XmlElement("psu-serial-number")]
		public string PsuSerialNumber
		{
			get { return this.PsuSerialNumberField;  }
			set { this.PsuSerialNumberField = value; }
		}

		/// <summary>
		/// storage-shelf-power-supply-unit-info / psu-type
		/// </summary>
		[XmlElement("psu-type")]
		public string PsuType
		{
			get { return this.PsuTypeField;  }
			set { this.PsuTypeField = value; }
		}

	}


	// storage-shelf-power-supply-unit-info


}
