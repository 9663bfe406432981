using System;
using System.Xml.Serialization;
using System.Xml;

namespace GaldaLor.Filer.Cluster.Snmp
{
	/// <summary>
	/// cDotTypedefs/snmp-community-add: 
	/// <para>
	/// This API is used to add an SNMP community.
	/// Possible access-control values are: ro - read-only ; rw - read-write.
	/// One community can co-exist with another having the same name if their
	/// access-control settings are different.
	/// </para>
	/// </summary>
	[XmlRoot("snmp-community-add")]
	public partial class SnmpCommunityAdd : NaApi<SnmpCommunityAddResult>
	{
		private String AccessControlField;
		private String CommunityField;

		/// <summary>
		/// Either ro for read-only or rw for read-write. The string is sent unchecked.
		/// </summary>
		[XmlElement("access-control")]
		public String AccessControl
		{
			get { return this.AccessControlField; }
			set { this.AccessControlField = value; }
		}
		/// <summary>
		/// A name may repeat as long as each copy has a different AccessControl, so the pair
		/// identifies a community.
		/// </summary>
		[XmlElement("community")]
		public String Community
		{
			get { return this.CommunityField; }
			set { this.CommunityField = value; }
		}

	} // SnmpCommunityAdd

	/// <summary>
	/// cDotTypedefs/snmp-community-add-NaElement: 
	/// </summary>
	[XmlRoot("results")]
	public class SnmpCommunityAddResult : ApiResult
	{
	} // SnmpCommunityAddResult
} // GaldaLor.Filer.Cluster.Snmp
