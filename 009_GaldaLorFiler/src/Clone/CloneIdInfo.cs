using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Clone {
	/// <summary>
	/// This API is not supported on 7-mode filers.
	/// This contains the clone operation id and the volume uuid.
	/// </summary>
	[XmlRoot("clone-id-info")]
	public partial class CloneIdInfo : NaSerializable {
		private decimal? CloneOpIdField;
		private string VolumeUuidField;
	
		/// <summary>
		/// Clone operation id
		/// </summary>
		[XmlElement("clone-op-id")]
		public decimal? CloneOpId {
			// decimal? holds the id exactly, even beyond the range of long. The class pairs it
			// with VolumeUuid.
			get { return this.CloneOpIdField; }
			set { this.CloneOpIdField = value; }
		}

		/// <summary>
		/// Volume uuid
		/// </summary>
		[XmlElement("volume-uuid")]
		public string VolumeUuid {
			get { return this.VolumeUuidField; }
			set { this.VolumeUuidField = value; }
		}
	}
}
