using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Lun {
	/// <summary>
	/// The following is only supported on 7-mode filer.
	/// Checkout the error information, if invalid settings in
	/// initiator group was detected on LUN modify.
	/// <p>
	/// When this error code is set the LUN OS Type does not
	/// match the initiator grop OS type. If a LUN is mapped
	/// to an initiator group that is ALUA or DTA enabled, then
	/// the LUN OS type must be windows_2008.
	/// </p>
	/// <p>
	/// When this error code is set the loopback initiator group
	/// does not have the use-partner settings enabled. To
	/// remediate this, enable DTA and/or ALUA on the loopback
	/// initiator group.
	/// </p>
	/// </summary>
	[XmlRoot("invalid-use-partner-ostype-setting-info")]
	public partial class InvalidUsePartnerOstypeSettingInfo : NaSerializable {
		private string InitiatorGroupNameField;
		private string InitiatorGroupOsTypeField;
		private bool? IsUsePartnerEnabledField;
	
		/// <summary>
		/// The name of initiator group whose
		/// invalid settings were detected.
		/// </summary>
		[XmlElement("initiator-group-name")]
		public string InitiatorGroupName {
			// Name of the group in the error report, as the filer sent it. Nothing on the client
			// side checks it.
			get { return this.InitiatorGroupNameField; }
			set { this.InitiatorGroupNameField = value; }
		}

		/// <summary>
		/// OS type of the initiator group whose
		/// invalid settings were detected.
		/// </summary>
		[XmlElement("initiator-group-os-type")]
		public string InitiatorGroupOsType {
			// Compare this with the LUN's own OS type. The class summary says a LUN mapped to an
			// ALUA or DTA enabled group must be windows_2008.
			get { return this.InitiatorGroupOsTypeField; }
			set { this.InitiatorGroupOsTypeField = value; }
		}

		/// <summary>
		/// This field specifies whether the use
		/// partner setting is enabled or disabled.
		/// When enabled, the OS type will be partner's
		/// </summary>
		[XmlElement("is-use-partner-enabled")]
		public bool? IsUsePartnerEnabled {
			// Nullable, so a reply that leaves out this element can be told apart from an explicit
			// false.
			get { return this.IsUsePartnerEnabledField; }
			set { this.IsUsePartnerEnabledField = value; }
		}
	}
}
