namespace GaldaLor.Filer.Vserver.NameMapping
{
	using System = global::System;
	[System.Xml.Serialization.XmlRoot("unix-group-info")]
	public partial class UnixGroupInfo : GaldaLor.NaSerializable
	{
		private global::System.Nullable<long> GroupIdField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GroupIdSpecified;
		private string GroupNameField;
		private GaldaLor.Filer.Vserver.NameMapping.UnixUserName[] UsersField;
		private string VserverField;
		///<summary>
		///              The UNIX group's group identification number.
		///            </summary>
		[System.Xml.Serialization.XmlElement("group-id")]
		public System.Nullable<long> GroupId
		{
			// This is a long rather than an int so that group ids above 2147483647, up to
			// 4294967295, still fit.
			get {
				return this.GroupIdField;
			}
			set {
				this.GroupIdField = value;
				this.GroupIdSpecified = true;
			}
		}
		
		///<summary>
		///              The name of the UNIX group.
		///            </summary>
		[System.Xml.Serialization.XmlElement("group-name")]
		public string GroupName
		{
			get {
				return this.GroupNameField;
			}
			set {
				this.GroupNameField = value;
			}
		}
		
		///<summary>
		///              The list of UNIX users who are associated with the UNIX group.
		///            </summary>
		[System.Xml.Serialization.XmlArray("users")]
		[System.Xml.Serialization.XmlArrayItem("unix-user-name")]
		public GaldaLor.Filer.Vserver.NameMapping.UnixUserName[] Users
		{
			// Each member is written as a unix-user-name item. A null array omits the users
			// element.
			get {
				return this.UsersField;
			}
			set {
				this.UsersField = value;
			}
		}
		
		///<summary>
		///              Vserver
		///            </summary>
		[System.Xml.Serialization.XmlElement("vserver")]
		public string Vserver
		{
			get {
				return this.VserverField;
			}
			set {
				this.VserverField = value;
			}
		}
		
		public UnixGroupInfo()
		{
		}
	}
	
	[System.Xml.Serialization.XmlRoot("name-mapping-unix-group-add-user")]
	public partial class NameMappingUnixGroupAddUser : GaldaLor.NaApi<GaldaLor.Filer.Vserver.NameMapping.NameMappingUnixGroupAddUserResult>
	{
		private string GroupNameField;
		private string UserNameField;
		///<summary>
		///              The name of the UNIX group.
		///            </summary>
		[System.Xml.Serialization.XmlElement("group-name")]
		public string GroupName
		{
			get {
				return this.GroupNameField;
			}
			set {
				this.GroupNameField = value;
			}
		}
		
		///<summary>
		///              The name of the UNIX user to be added.
		///            </summary>
		[System.Xml.Serialization.XmlElement("user-name")]
		public string UserName
		{
			get {
				return this.UserNameField;
			}
			set {
				this.UserNameField = value;
			}
		}
		
		public NameMappingUnixGroupAddUser()
		{
		}
	}
	
	[System.Xml.Serialization.XmlRoot("results")]
	public class NameMappingUnixGroupAddUserResult : GaldaLor.ApiResult
	{
		/// <summary>
		/// This class has no members, because adding a user returns nothing beyond what ApiResult
		/// holds.
		/// </summary>
		public NameMappingUnixGroupAddUserResult()
		{
		}
	}
}
