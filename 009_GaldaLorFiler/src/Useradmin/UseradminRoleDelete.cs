/*
 * Request written as a useradmin-role-delete element naming one role through role-name, paired
 * with UseradminRoleDeleteResult via the NaApi argument.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Useradmin
{
	[global::System.Xml.Serialization.XmlRootAttribute("useradmin-role-delete")]
	public partial class UseradminRoleDelete : NaApi <GaldaLor.Filer.Useradmin.UseradminRoleDeleteResult >
	{
		private string RoleNameField;
		
		[global::System.Xml.Serialization.XmlElementAttribute("role-name")]
		public string RoleName
		{
			get { return this.RoleNameField; }
			set { this.RoleNameField = value; }
		}
	}
}
