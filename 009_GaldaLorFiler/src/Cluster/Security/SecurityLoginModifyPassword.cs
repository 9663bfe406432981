/*
 * Request body for security-login-modify-password, answered by SecurityLoginModifyPasswordResult.
 * user-name and new-password are plain string properties, each written as an element when it is
 * non-null.
 */
namespace GaldaLor.Filer.Cluster.Security
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("security-login-modify-password")]
	public partial class SecurityLoginModifyPassword : NaApi<GaldaLor.Filer.Cluster.Security.SecurityLoginModifyPasswordResult>
	{
		private string NewPasswordField;
		private string UserNameField;
		[XmlElement("new-password")]
		public string NewPassword
		{
			get
			{
				return this.NewPasswordField;
			}
			set
			{
				this.NewPasswordField = value;
			}
		}
		
		[XmlElement("user-name")]
		public string UserName
		{
			get
			{
				return this.UserNameField;
			}
			set
			{
				this.UserNameField = value;
			}
		}
	}
}
