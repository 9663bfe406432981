/*
 * Describes the qtree-modify request for XmlSerializer. It carries volume and qtree names together
 * with export-policy, mode, oplocks and security-style strings. Its reply class declares no
 * members.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Vserver
{
namespace Qtree
{

	[XmlRoot("qtree-modify")]
	public partial class QtreeModify : NaApi<QtreeModifyResult> {
		/// <summary>
		/// All six members are strings with no Specified flags. XmlSerializer omits each one that
		/// is left null, so a request sends only the elements a caller has set.
		/// </summary>
		private string ExportPolicyField;
		private string ModeField;
		private string OplocksField;
		private string QtreeField;
		private string SecurityStyleField;
		private string VolumeField;

		[XmlElement("export-policy")]
		public string ExportPolicy {
			get {
				return this.ExportPolicyField;
			}
			set {
				this.ExportPolicyField = value;
			}
		}
		
		[XmlElement("mode")]
		public string Mode {
			get {
				return this.ModeField;
			}
			set {
				this.ModeField = value;
			}
		}
		
		[XmlElement("oplocks")]
		public string Oplocks {
			get {
				return this.OplocksField;
			}
			set {
				this.OplocksField = value;
			}
		}
		
		[XmlElement("qtree")]
		public string Qtree {
			get {
				return this.QtreeField;
			}
			set {
				this.QtreeField = value;
			}
		}
		
		[XmlElement("security-style")]
		public string SecurityStyle {
			get {
				return this.SecurityStyleField;
			}
			set {
				this.SecurityStyleField = value;
			}
		}
		
		[XmlElement("volume")]
		public string Volume {
			get {
				return this.VolumeField;
			}
			set {
				this.VolumeField = value;
			}
		}
		
		public QtreeModify() {
		}
	}

	[XmlRoot("results")]
	public class QtreeModifyResult : ApiResult {
		
		public QtreeModifyResult() {
		}
	}
}
}
