/*
 * Snapshot policy record: name, owner, vserver, comment, enabled flag, schedule list and a
 * schedule count.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snapshot {
	[XmlRoot("snapshot-policy-info")]
	public partial class SnapshotPolicyInfo : NaSerializable {
		private bool? EnabledField;
		/// <summary>
		/// Enabled and TotalSchedules are written only after they have been assigned. An untouched
		/// instance used as a template therefore sends neither element.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnabledSpecified;
		private int? TotalSchedulesField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalSchedulesSpecified;
		[XmlElement("comment")]
		public string Comment { get; set; }
		[XmlElement("enabled")]
		public bool? Enabled {
			get { return EnabledField; }
			set { EnabledField = value; EnabledSpecified = true; }
		}
		[XmlElement("policy")]
		public string Policy { get; set; }
		[XmlElement("policy-owner")]
		public string PolicyOwner { get; set; }
		/// <summary>
		/// TotalSchedules arrives as its own element. Nothing here computes it from this array's
		/// length.
		/// </summary>
		[XmlArray("snapshot-policy-schedules"), XmlArrayItem("snapshot-schedule-info")]
		public SnapshotScheduleInfo[] SnapshotPolicySchedules { get; set; }
		[XmlElement("total-schedules")]
		public int? TotalSchedules {
			get { return TotalSchedulesField; }
			set { TotalSchedulesField = value; TotalSchedulesSpecified = true; }
		}
		[XmlElement("vserver-name")]
		public string VserverName { get; set; }
	}
}
