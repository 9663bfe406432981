using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cifs {
	/// <summary>
	/// Initiate an iteration CIFS ou list information on filer. This API must be paired
	/// with a subequent cifs-setup-ou-list-iter-next. All iterations that are
	/// started must be ended with cifs-setup-ou-list-iter-next.
	/// </summary>
	[XmlRoot("cifs-setup-ou-list-iter-start")]
	public partial class CifsSetupOuListIterStart : NaApi<CifsSetupOuListIterStartResult> {
		private string DomainNameField;
		private string LoginPasswordField;
		private string LoginUserField;
	
		/// <summary>
		/// Domain name
		/// </summary>
		[XmlElement("domain-name")]
		public string DomainName {
			// Domain whose OUs are listed.
			get { return this.DomainNameField; }
			set { this.DomainNameField = value; }
		}

		/// <summary>
		/// Password of the user with permissions to browse and create OUs
		/// </summary>
		[XmlElement("login-password")]
		public string LoginPassword {
			// Serialized as an ordinary element, so it appears in the request XML in plain text
			// next to LoginUser.
			get { return this.LoginPasswordField; }
			set { this.LoginPasswordField = value; }
		}

		/// <summary>
		/// User with permissions to browse and create OUs
		/// </summary>
		[XmlElement("login-user")]
		public string LoginUser {
			// This account must have rights to browse and create OUs in DomainName.
			get { return this.LoginUserField; }
			set { this.LoginUserField = value; }
		}
	}
}
