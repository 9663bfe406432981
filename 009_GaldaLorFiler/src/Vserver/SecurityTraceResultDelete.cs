/*
 * Describes the security-trace-result-delete request for XmlSerializer, which carries a node
 * string and a decimal seqnum. NaApi pairs it with a reply class that declares no members.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Vserver
{
namespace Sectrace
{

	[XmlRoot("security-trace-result-delete")]
	public partial class SecurityTraceResultDelete : NaApi<SecurityTraceResultDeleteResult> {
		private string NodeField;
		/// <summary>
		/// Uses decimal rather than long, so seqnum values beyond the range of long still fit.
		/// </summary>
		private Nullable<decimal> SeqnumField;

		[XmlElement("node")]
		public string Node {
			get {
				return this.NodeField;
			}
			set {
				this.NodeField = value;
			}
		}
		
		[XmlElement("seqnum")]
		public Nullable<decimal> Seqnum {
			get {
				return this.SeqnumField;
			}
			set {
				this.SeqnumField = value;
			}
		}
		
		public SecurityTraceResultDelete() {
		}
	}

	[XmlRoot("results")]
	public class SecurityTraceResultDeleteResult : ApiResult {
		
		public SecurityTraceResultDeleteResult() {
		}
	}
}
}
