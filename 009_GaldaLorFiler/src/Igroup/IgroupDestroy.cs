using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Igroup {
	/// <summary>
	/// Destroy the initiator group <br>
	/// <b>Security Controls:</b> Only users with the "write" capability
	///  on the initiator group command directory can execute this API <br>
	/// </summary>
	[XmlRoot("igroup-destroy")]
	public partial class IgroupDestroy : NaApi<IgroupDestroyResult> {
		private bool? ForceField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
		private string InitiatorGroupNameField;
	
		/// <summary>
		/// Override errors returned when iGroup is a member of another
		/// igroup.
		/// If set to true, if the igroup that is being destroyed is
		/// nested in other igroups, those igroups will become
		/// the nesting igroups.
		/// </summary>
		[XmlElement("force")]
		public bool? Force {
			get { return this.ForceField; }
			set {
				this.ForceField = value;
				// This marks Force as supplied so it gets written. Assigning null still sets the
				// flag, and nothing in this setter resets it.
				this.ForceSpecified = true;
			}
		}

		/// <summary>
		/// The name of the initiator group
		/// </summary>
		[XmlElement("initiator-group-name")]
		public string InitiatorGroupName {
			// Name of the group to destroy. It is not validated on the client.
			get { return this.InitiatorGroupNameField; }
			set { this.InitiatorGroupNameField = value; }
		}
	}
}
