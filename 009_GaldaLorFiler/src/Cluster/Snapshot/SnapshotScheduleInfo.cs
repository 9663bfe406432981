using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Snapshot
{
	////
	// Contains information about a schedule.
	[XmlRoot("snapshot-schedule-info")]
	public partial class SnapshotScheduleInfo
		: GaldaLor.NaSerializable
	{
		private long? CountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CountSpecified;
		private string PrefixField;
		private string ScheduleField;
		private string SnapmirrorLabelField;
		////
		// The number of snapshots maintained by this schedule.

		[XmlElement("count")]
		public long? Count {
			// For example, a count of 6 keeps six snapshots from this schedule. Any assignment,
			// null included, raises CountSpecified so count is written.
			get { return this.CountField; }
			set {
				this.CountField = value;
				this.CountSpecified = true;
			}
		}
		
		////
		// The common prefix inserted in the names of the snapshots that are automatically
		// created using this schedule. Or in case of replication type of schedule
		// the common part of the name of Qtree on original and destination volumes.

		[XmlElement("prefix")]
		public string Prefix {
			get { return this.PrefixField; }
			set { this.PrefixField = value; }
		}
		
		////
		// Name of a schedule. This can come in one of the three basic types
		// or a generic cron time spec. There are the three basic types of
		// schedules that can be used to automatically create snapshots:
		// 1) A monthly schedule specified as 'S@d0;h1;m2'. 'S' stands for
		// 'months', 'd0;h1;m2' stands for 'day 0, hour 1 and minute 2'.
		// 'S' is an integer.
		// 2) A weekly schedule specified as 'S@d0;h1;m2'. 'S' stands for
		// 'weeks', 'd0;h1;m2' stands for 'day 0, hour 1 and minute 2'.
		// 'S' is an integer.
		// 3) A Daily schedule specified as 'S@h1;m2'. 'S' stands for 'days',
		// 'h1;m2' stands for 'hour 1 and minute 2'. 'S' is an integer.
		// A generic cron time-spec is specified as
		// 'minute hour weekday day-of-month month'.
		// 'minute' ranges between 0 and 59, 'hour' ranges between 0 and 23,
		// 'weekday' is specified by an integer that can range between 0 and 6,
		// 'month' is specified by an integer that ranges between 1 and 12.
		// The format allows for comma separated lists of values for any of the
		// fields or the value '*' for a field to indicate all possible
		// and valid values.

		[XmlElement("schedule")]
		public string Schedule {
			// In cron form, "30 2 * * *" fires at minute 30 of hour 2 on every weekday, day and
			// month, and "0,30 * * * *" fires twice an hour. The string is stored as given and its
			// format is not checked here.
			get { return this.ScheduleField; }
			set { this.ScheduleField = value; }
		}
		
		////
		// Identifier of the SnapMirror policy associated with a SnapMirror
		// schedule. This element is only valid for SnapMirror schedules.
		//
		// This is an optional element.

		[XmlElement("snapmirror-label")]
		public string SnapmirrorLabel {
			get { return this.SnapmirrorLabelField; }
			// Leave null for schedules that are not SnapMirror schedules, and the element is left
			// out of the XML.
			set { this.SnapmirrorLabelField = value; }
		}
	}
}
