using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Iscsi {
	/// <summary>
	/// The following is not supported on 8-mode filer.
	/// Network interface information
	/// </summary>
	[XmlRoot("iscsi-interface-list-entry-info")]
	public partial class IscsiInterfaceListEntryInfo : NaSerializable {
		private string InterfaceNameField;
		private bool? IsInterfaceEnabledField;
		private string TpgroupNameField;
		private int? TpgroupTagField;
	
		/// <summary>
		/// Name of the interface that is listening for iSCSI requests.
		/// </summary>
		[XmlElement("interface-name")]
		public string InterfaceName {
			get { return this.InterfaceNameField; }
			set { this.InterfaceNameField = value; }
		}

		/// <summary>
		/// "true", if the interface is enabled for iSCSI;
		/// "false", otherwise.
		/// The status of target accepting iSCSI connection requests
		///  is revealed by the is-available field of iscsi-service-status.
		/// </summary>
		[XmlElement("is-interface-enabled")]
		public bool? IsInterfaceEnabled {
			// True only means the interface is enabled for iSCSI. Whether the target accepts
			// connections comes from is-available in iscsi-service-status.
			get { return this.IsInterfaceEnabledField; }
			set { this.IsInterfaceEnabledField = value; }
		}

		/// <summary>
		/// Name of the target portal group this interface belongs to
		/// </summary>
		[XmlElement("tpgroup-name")]
		public string TpgroupName {
			get { return this.TpgroupNameField; }
			set { this.TpgroupNameField = value; }
		}

		/// <summary>
		/// Tag for the target portal group this interface belongs to
		/// </summary>
		[XmlElement("tpgroup-tag")]
		public int? TpgroupTag {
			// Numeric tag of the same portal group that TpgroupName names. It stays unset when the
			// reply omits it.
			get { return this.TpgroupTagField; }
			set { this.TpgroupTagField = value; }
		}
	}
}
