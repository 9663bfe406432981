/*
 * Request object for security-login-role-delete. It identifies one role by role name, command
 * directory name and vserver, all as plain strings that are left out while null.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Security
{
	[XmlRoot("security-login-role-delete")]
	public partial class SecurityLoginRoleDelete : NaApi<SecurityLoginRoleDeleteResult>
	{
		/// <summary>
		/// Only non-null strings are written, so any part of the role's identity left unset is
		/// simply absent from the request.
		/// </summary>
		private string CommandDirectoryNameField;
		private string RoleNameField;
		private string VserverField;
		/// <summary>
		/// The CommandDirectoryName element.
		/// </summary>
		[XmlElement("command-directory-name")]
		public string CommandDirectoryName
		{
			get { return this.CommandDirectoryNameField; }
			set { this.CommandDirectoryNameField = value; }
		}
		/// <summary>
		/// The RoleName element.
		/// </summary>
		[XmlElement("role-name")]
		public string RoleName
		{
			get { return this.RoleNameField; }
			set { this.RoleNameField = value; }
		}
		/// <summary>
		/// The Vserver element.
		/// </summary>
		[XmlElement("vserver")]
		public string Vserver
		{
			get { return this.VserverField; }
			set { this.VserverField = value; }
		}
	}
}
