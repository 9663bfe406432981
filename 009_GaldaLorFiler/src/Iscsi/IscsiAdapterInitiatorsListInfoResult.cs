using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Iscsi {
	/// <summary>
	/// The following is only supported on 8-mode filer.
	/// Results for iscsi-adapter-initiators-list-info API.
	/// </summary>
	[XmlRoot("results")]
	public partial class IscsiAdapterInitiatorsListInfoResult : ApiResult {
		private IscsiAdapterInitiatorsInfo[] IscsiAdaptersField;
	
		/// <summary>
		/// Contains the list of the iSCSI HBAs
		/// </summary>
		[XmlArray("iscsi-adapters")]
		[XmlArrayItem("iscsi-adapter-initiators-info", typeof(IscsiAdapterInitiatorsInfo))]
		public IscsiAdapterInitiatorsInfo[] IscsiAdapters {
			// This stays null if the reply has no iscsi-adapters wrapper. An empty wrapper gives
			// an empty array, so check for both before iterating.
			get { return this.IscsiAdaptersField; }
			set { this.IscsiAdaptersField = value; }
		}
	}
}
