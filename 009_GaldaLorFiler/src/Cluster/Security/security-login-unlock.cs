using System;
using System.Xml.Serialization;
using System.Xml;

namespace GaldaLor.Filer.Cluster.Security
{
	/// <summary>
	/// DISAS/security-login-unlock: 
	/// <para>
	/// Unlocks the user locked because of the failed password attempts. This
	/// API is available in Data ONTAP 8 only.
	/// </para>
	/// </summary>
	[XmlRoot("security-login-unlock")]
	public partial class SecurityLoginUnlock : NaApi<SecurityLoginUnlockResult>
	{
		private String UserNameField;
		private String VserverField;

		/// <summary>
		/// User name to be unlocked.
		/// </summary>
		[XmlElement("user-name")]
		public String UserName
		{
			// Only clears a lock caused by failed password attempts.
			get { return this.UserNameField; }
			set { this.UserNameField = value; }
		}


		/// <summary>
		/// (Required) Vserver name.
		/// </summary>
		[XmlElement("vserver")]
		public String Vserver
		{
			// Required even though UserName carries no such marking. Nothing here checks either
			// value.
			get { return this.VserverField; }
			set { this.VserverField = value; }
		}

	} // SecurityLoginUnlock

	/// <summary>
	/// cDotTypedefs/security-login-unlock-NaElement: 
	/// </summary>
	[XmlRoot("results")]
	public class SecurityLoginUnlockResult : ApiResult
	{
	} // SecurityLoginUnlockResult
} // GaldaLor.Filer.Cluster.Security
