/*
 * Describes the snapshot-autodelete-set-option request for XmlSerializer. It carries a volume, an
 * option name and an option value, all strings, and its reply class declares no members.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Vserver
{
namespace Snapshot
{

	[XmlRoot("snapshot-autodelete-set-option")]
	public partial class SnapshotAutodeleteSetOption : NaApi<SnapshotAutodeleteSetOptionResult> {
		/// <summary>
		/// Name and value are free strings, and nothing here checks that the value fits the option,
		/// so the request sends them exactly as written.
		/// </summary>
		private string OptionNameField;
		private string OptionValueField;
		private string VolumeField;

		[XmlElement("option-name")]
		public string OptionName {
			get {
				return this.OptionNameField;
			}
			set {
				this.OptionNameField = value;
			}
		}
		
		[XmlElement("option-value")]
		public string OptionValue {
			get {
				return this.OptionValueField;
			}
			set {
				this.OptionValueField = value;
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
		
		public SnapshotAutodeleteSetOption() {
		}
	}

	[XmlRoot("results")]
	public class SnapshotAutodeleteSetOptionResult : ApiResult {
		
		public SnapshotAutodeleteSetOptionResult() {
		}
	}
}
}
