/*
 * Defines a parameterless snapvault-secondary-relationship-status-list-iter-start request and a
 * result that returns a records count and a tag string.
 */
namespace GaldaLor.Filer.Snapvault {
	using global::System;
	using global::System.Xml.Serialization;

	[XmlRoot("snapvault-secondary-relationship-status-list-iter-start")]
	public class SnapvaultSecondaryRelationshipStatusListIterStart : NaApi<SnapvaultSecondaryRelationshipStatusListIterStartResult> {
	}

	[XmlRoot("results")]
	public partial class SnapvaultSecondaryRelationshipStatusListIterStartResult : ApiResult {
		/// <summary>
		/// Null when the reply has no records element, which is distinct from a count of zero.
		/// </summary>
		private Nullable<long> RecordsField;
		private string TagField;
		[XmlElement("records")]
		public Nullable<long> Records {
			get { return RecordsField; }
			set { RecordsField = value; }
		}

		[XmlElement("tag")]
		public string Tag {
			get { return TagField; }
			set { TagField = value; }
		}
	}
}
