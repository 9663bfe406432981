using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Igroup {
	/// <summary>
	/// Results for igroup-list-info API.
	/// </summary>
	[XmlRoot("results")]
	public partial class IgroupListInfoResult : ApiResult {
		private InitiatorGroupInfo[] InitiatorGroupsField;
	
		/// <summary>
		/// List of the initiator groups
		/// </summary>
		[XmlArray("initiator-groups")]
		[XmlArrayItem("initiator-group-info", typeof(InitiatorGroupInfo))]
		public InitiatorGroupInfo[] InitiatorGroups {
			// Null if the initiator-groups wrapper is absent. An empty array if the wrapper is
			// present but holds no items.
			get { return this.InitiatorGroupsField; }
			set { this.InitiatorGroupsField = value; }
		}
	}
}
