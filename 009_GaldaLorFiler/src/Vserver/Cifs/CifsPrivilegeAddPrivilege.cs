using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Cifs
{
	[XmlRoot("cifs-privilege-add-privilege")]
	public partial class CifsPrivilegeAddPrivilege : NaApi<CifsPrivilegeAddPrivilegeResult>
	{
		private string[] PrivilegesField;
		private string UserOrGroupNameField;
		/// <summary>
		/// Privileges to be added
		/// </summary>
		[XmlArray(@"privileges"), XmlArrayItem(@"cifs-privilege-entries")]
		public string[] Privileges
		{
			// Each string becomes its own cifs-privilege-entries element inside privileges; a null
			// array leaves out the privileges element entirely.
			get { return this.PrivilegesField; }
			set { this.PrivilegesField = value; }
		}

		/// <summary>
		/// User or Group to whom privileges
		/// need to be added
		/// </summary>
		[XmlElement(@"user-or-group-name")]
		public string UserOrGroupName
		{
			get { return this.UserOrGroupNameField; }
			set { this.UserOrGroupNameField = value; }
		}
	}
}
