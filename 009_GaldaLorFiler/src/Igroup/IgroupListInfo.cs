using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Igroup {
	/// <summary>
	/// Obtain information about one or more initiator groups
	/// <p>
	/// This command will produce a very large response on a
	/// system with a large numbers of igroups; therefore
	/// use of the iterative APIs igroup-list-info-iter-* is recommended.
	///  The ..iter-next API may also be called
	/// recursively to override the 1024 record limit.
	/// </p> <br>
	/// <b>Security Controls:</b> Only users with the "read" capability
	///  on the initiator group command directory, can execute
	/// this API <br>
	/// </summary>
	[XmlRoot("igroup-list-info")]
	public partial class IgroupListInfo : NaApi<IgroupListInfoResult> {
		private string InitiatorGroupNameField;
	
		/// <summary>
		/// The name of the initiator group
		/// </summary>
		[XmlElement("initiator-group-name")]
		public string InitiatorGroupName {
			// Leave this null to list every initiator group. On systems with many igroups the
			// reply is then very large, and the iter APIs get past the 1024 record limit.
			get { return this.InitiatorGroupNameField; }
			set { this.InitiatorGroupNameField = value; }
		}
	}
}
