using System.Xml.Serialization;
using GaldaLor;
using System.Linq;

namespace GaldaLor.Filer.Iscsi {
	/// <summary>
	/// The following is only supported on 8-mode filer.
	/// Lists initiators logged in to one or more iSCSI HBAs.
	/// This API is supported on 7-mode filers starting from ONTAP release 7.3.6
	/// <p>
	/// This command will produce a very large response on a
	/// system with a large numbers of sessions; therefore
	/// use of the iterative APIs iscsi-adapter-initiators-list-iter-* is recommended.
	///  The ..iter-next API may also be called
	/// recursively to override the 1024 record limit.
	/// </p>
	/// </summary>
	[XmlRoot("iscsi-adapter-initiators-list-info")]
	public partial class IscsiAdapterInitiatorsListInfo : NaApi<IscsiAdapterInitiatorsListInfoResult> {
		private string IscsiAdapterField;
	
		/// <summary>
		/// iSCSI HBA to query for a session list.
		/// If omitted route the command to all the iSCSI HBA's.
		/// </summary>
		[XmlElement("iscsi-adapter")]
		public string IscsiAdapter {
			// Leave this null to address every iSCSI HBA. With many sessions the reply is then
			// very large, and the iter APIs are the way past the 1024 record limit.
			get { return this.IscsiAdapterField; }
			set { this.IscsiAdapterField = value; }
		}
	}
}
