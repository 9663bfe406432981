/*
 * Builds the snmp-community-add request from two strings, access-control and community, and pairs
 * it with a result class that declares no members. Any string left null is not written.
 */
namespace GaldaLor.Filer.Snmp {
	using global::System;
	using global::System.Xml.Serialization;

	[XmlRoot("snmp-community-add")]
	public partial class SnmpCommunityAdd : NaApi<SnmpCommunityAddResult> {
		private string AccessControlField;
		private string CommunityField;
		[XmlElement("access-control")]
		public string AccessControl {
			get { return AccessControlField; }
			set { AccessControlField = value; }
		}

		[XmlElement("community")]
		public string Community {
			get { return CommunityField; }
			set { CommunityField = value; }
		}
	}

	[XmlRoot("results")]
	public class SnmpCommunityAddResult : ApiResult {
	}
}
