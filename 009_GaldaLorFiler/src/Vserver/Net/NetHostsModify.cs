namespace GaldaLor.Filer.Vserver.Net
{
	using System = global::System;
	//Changes the Vserver host table entry for an existing host.
	[System.Xml.Serialization.XmlRoot("net-hosts-modify")]
	public partial class NetHostsModify : NaApi<NetHostsModifyResult>
	{
		private string[] AliasesField;
		private string HostIpAddressField;
		private string HostnameField;
		///<summary>
		///Set of host aliases.
		/// </summary>
		[System.Xml.Serialization.XmlArray("aliases")]
		[System.Xml.Serialization.XmlArrayItem("string")]
		public string[] Aliases
		{
			get { return AliasesField; }
			// Each alias is wrapped in an item element literally named "string". A null array
			// leaves the aliases element out.
			set { AliasesField = value; }
		}

		///<summary>
		///IP address of the new host.
		/// </summary>
		[System.Xml.Serialization.XmlElement("host-ip-address")]
		public string HostIpAddress
		{
			get { return HostIpAddressField; }
			set { HostIpAddressField = value; }
		}

		///<summary>
		///Name of the new host.
		/// </summary>
		[System.Xml.Serialization.XmlElement("hostname")]
		public string Hostname
		{
			get { return HostnameField; }
			// The summary says "new host", but this call changes an existing entry in the host
			// table.
			set { HostnameField = value; }
		}

		#region API Callers

		#endregion

		#region API Execute Methods

		#endregion
	}

	/// <summary>
	/// This class is not partial and declares nothing, so the reply carries only what ApiResult
	/// defines.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("results")]
	public class NetHostsModifyResult : ApiResult
	{

		#region API Callers

		#endregion

		#region API Execute Methods

		#endregion
	}

}
