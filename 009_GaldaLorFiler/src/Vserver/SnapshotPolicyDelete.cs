/*
 * Describes the snapshot-policy-delete request for XmlSerializer, which sends one policy name. The
 * NaApi type argument binds it to a reply class that declares no members.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Vserver
{
namespace Snapshot
{

	[XmlRoot("snapshot-policy-delete")]
	public partial class SnapshotPolicyDelete : NaApi<SnapshotPolicyDeleteResult> {
		private string PolicyField;

		[XmlElement("policy")]
		public string Policy {
			get {
				return this.PolicyField;
			}
			set {
				this.PolicyField = value;
			}
		}
		
		public SnapshotPolicyDelete() {
		}
	}

	[XmlRoot("results")]
	public class SnapshotPolicyDeleteResult : ApiResult {
		
		public SnapshotPolicyDeleteResult() {
		}
	}
}
}
