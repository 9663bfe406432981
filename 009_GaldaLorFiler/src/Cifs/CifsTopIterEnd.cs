using System.Xml.Serialization;
using GaldaLor;
using System.Linq;

namespace GaldaLor.Filer.Cifs {
	/// <summary>
	/// Aborts an iteration. Formerly, ending an iteration was necessary
	/// to complete an iteration. In releases of ONTAP starting
	/// with Data ONTAP 8.2, normally it is no longer necessary to
	/// end an iteration. The syntax of this API remains the same
	/// for backward compatibility purposes. This API is allowed
	/// but required only in the case where the accompanying ..start
	/// API returned an error and you need to terminate the
	/// session anyway.
	/// </summary>
	[XmlRoot("cifs-top-iter-end")]
	public partial class CifsTopIterEnd : NaApi<CifsTopIterEndResult> {
		private string TagField;
	
		/// <summary>
		/// Tag retrieved from initial iter-start call.
		/// </summary>
		[XmlElement("tag")]
		public string Tag {
			// Pass the tag from cifs-top-iter-start. From ONTAP 8.2 on, this call is needed only
			// to close a session whose start returned an error.
			get { return this.TagField; }
			set { this.TagField = value; }
		}
	}
}
