using System.Xml.Serialization;
using GaldaLor;
using System.Linq;

namespace GaldaLor.Filer.Fcport {
	/// <summary>
	/// Send LIP sequence from the specified FC-AL
	/// host bus adapter.
	/// </summary>
	[XmlRoot("fcport-send-lip")]
	public partial class FcportSendLip : NaApi<FcportSendLipResult> {
		private string LoopIdField;
	
		/// <summary>
		/// The loop id of the fc port in hex, including leading 0x, or a comma
		/// separated list of the ids. This is the value returned in the
		/// loop-id data-member of fcport-status. For example: '0x1a', or
		/// '0x1a, 0x2b'.
		/// </summary>
		[XmlElement("loop-id")]
		public string LoopId {
			// Hex with a leading 0x. Give one id or a comma-separated list such as '0x1a, 0x2b',
			// taken from the loop-id of fcport-status.
			get { return this.LoopIdField; }
			set { this.LoopIdField = value; }
		}
	}
}
