using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Iscsi {
	/// <summary>
	/// Results for iscsi-target-alias-get-alias API.
	/// </summary>
	[XmlRoot("results")]
	public partial class IscsiTargetAliasGetAliasResult : ApiResult {
		private string AliasNameField;
		private bool? IsAliasAssignedField;
	
		/// <summary>
		/// Alias name, if assigned.
		/// </summary>
		[XmlElement("alias-name")]
		public string AliasName {
			// Filled only if the filer sent an alias.
			get { return this.AliasNameField; }
			set { this.AliasNameField = value; }
		}

		/// <summary>
		/// "true" if iSCSI target alias has been assigned;
		/// "false", otherwise.
		/// </summary>
		[XmlElement("is-alias-assigned")]
		public bool? IsAliasAssigned {
			// Test this first. AliasName means something only when this is true.
			get { return this.IsAliasAssignedField; }
			set { this.IsAliasAssignedField = value; }
		}
	}
}
