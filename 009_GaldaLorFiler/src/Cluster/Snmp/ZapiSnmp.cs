using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snmp
{
	/// <summary>
	/// Wire serializeable class
	/// </summary>

	[XmlRoot("snmp-traphost-add")]
	public partial class SnmpTraphostAdd : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Snmp.SnmpTraphostAddResult> {		
		private string HostField;
		/// <summary>
		/// snmp-traphost-add / host
		/// </summary>
		[XmlElement("host")]
		public string Host
		{
			get { return this.HostField;  }
			// A null Host is left out of the request instead of being sent as an empty element.
			set { this.HostField = value; }
		}
	}

	/// <summary>
	/// Result element for a call to method snmp-traphost-add
	/// </summary>
	[XmlRoot("results")]
	public class SnmpTraphostAddResult : GaldaLor.ApiResult {	}

	/// <summary>
	/// Wire serializeable class
	/// </summary>

	[XmlRoot("community-info")]
	public partial class CommunityInfo : GaldaLor.NaSerializable {
		private string AccessControlField;
		private string CommunityField;

		/// <summary>
		/// community-info / access-control
		/// </summary>
		[XmlElement("access-control")]
		public string AccessControl
		{
			// AccessControl and Community are plain text, and no allowed values are checked here.
			get { return this.AccessControlField;  }
			set { this.AccessControlField = value; }
		}

		/// <summary>
		/// community-info / community
		/// </summary>
		[XmlElement("community")]
		public string Community
		{
			get { return this.CommunityField;  }
			set { this.CommunityField = value; }
		}

	}


	// community-info


}
