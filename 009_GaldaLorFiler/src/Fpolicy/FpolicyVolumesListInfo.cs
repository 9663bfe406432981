using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Fpolicy {
	/// <summary>
	/// volumes to which the policy applies
	/// </summary>
	[XmlRoot("fpolicy-volumes-list-info")]
	public partial class FpolicyVolumesListInfo : NaSerializable {
		private string VolumeSpecField;
	
		/// <summary>
		/// This is without minor number qualifier. e.g. /vol/vol1; Where
		/// vol1 is the volume name. To disable an existing policy, you
		/// must omit volume-list element, this will remove all existing
		/// list elements (all existing volume selections are removed)
		/// </summary>
		[XmlElement("volume-spec")]
		public string VolumeSpec {
			// Give the path without a minor number, for example /vol/vol1. Leaving out the volume
			// list removes all existing selections.
			get { return this.VolumeSpecField; }
			set { this.VolumeSpecField = value; }
		}
	}
}
