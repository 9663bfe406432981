/*
 * Request and results reply for cifs-password-reset. Only two reference-type members take part, so
 * neither needs a Specified flag: each is written when non-null and omitted when null. Nothing
 * here checks that both are present. The request holds no other options, and the reply exposes
 * nothing beyond its base class.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Vserver.Cifs
{
	using System = global::System;
	using global::System.Xml.Serialization;
	using global::System.Xml.Schema;
	using GaldaLor;
	using GaldaLor.Filer;
	using GaldaLor.Filer.Vserver.Cifs;
	
	
	[System.Xml.Serialization.XmlRootAttribute("cifs-password-reset")]
	public partial class CifsPasswordReset : NaApi<CifsPasswordResetResult>
	{
		private string AdminPasswordField;
		private string AdminUsernameField;
		
		/// <summary>
		/// Request that carries admin credentials as plain element text. The reply class adds
		/// nothing to GaldaLor.ApiResult.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("admin-password")]
		public string AdminPassword
		{
			get
			{
				return this.AdminPasswordField;
			}
			set
			{
				this.AdminPasswordField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("admin-username")]
		public string AdminUsername
		{
			get
			{
				return this.AdminUsernameField;
			}
			set
			{
				this.AdminUsernameField = value;
			}
		}
	}
	
	[System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class CifsPasswordResetResult : GaldaLor.ApiResult
	{
	}
}
#pragma warning restore 1591
