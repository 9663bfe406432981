using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.ActiveDirectory
{
	[XmlRoot("active-directory-account-password-reset")]
	public partial class ActiveDirectoryAccountPasswordReset : NaApi<ActiveDirectoryAccountPasswordResetResult>
	{
		private string AdminPasswordField;
		private string AdminUsernameField;
		/// <summary>
		/// Password of the administrator account.
		/// The API will not accept an empty string as
		/// a valid password.
		/// </summary>
		[XmlElement(@"admin-password")]
		public string AdminPassword
		{
			// The API enforces the empty-string rule, not this setter, which stores any value.
			get { return this.AdminPasswordField; }
			set { this.AdminPasswordField = value; }
		}

		/// <summary>
		/// Username with privilege to reset the password
		/// for a given account.
		/// </summary>
		[XmlElement(@"admin-username")]
		public string AdminUsername
		{
			// Must name an account that is allowed to reset the password.
			get { return this.AdminUsernameField; }
			set { this.AdminUsernameField = value; }
		}
	}
}
