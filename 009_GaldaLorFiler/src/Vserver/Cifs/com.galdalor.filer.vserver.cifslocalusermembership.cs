/*
 * Data record for cifs-local-user-membership carrying three strings, membership, user-name and
 * vserver, each mapped to its element by attribute. It has no request or reply type of its own
 * here and no logic. A null string leaves its element out of the XML.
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
	
	
	[System.Xml.Serialization.XmlRootAttribute("cifs-local-user-membership")]
	public partial class CifsLocalUserMembership : NaSerializable
	{
		private string MembershipField;
		private string UserNameField;
		private string VserverField;
		
		[System.Xml.Serialization.XmlElementAttribute("membership")]
		public string Membership
		{
			get
			{
				return this.MembershipField;
			}
			set
			{
				this.MembershipField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("user-name")]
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
		
		[System.Xml.Serialization.XmlElementAttribute("vserver")]
		public string Vserver
		{
			get
			{
				return this.VserverField;
			}
			set
			{
				this.VserverField = value;
			}
		}
	}
}
#pragma warning restore 1591
