/*
 * Pairs the snapshot-get-schedule request, which takes only a volume name, with a result class
 * that reads the schedule back. The result holds weeks, days, hours and minutes counts as nullable
 * longs plus the which-hours and which-minutes strings.
 */
namespace GaldaLor.Filer.Snapshot {
	using global::System;
	using global::System.Xml.Serialization;

	[XmlRoot("snapshot-get-schedule")]
	public partial class SnapshotGetSchedule : NaApi<SnapshotGetScheduleResult> {
		private string VolumeField;
		[XmlElement("volume")]
		public string Volume {
			get { return VolumeField; }
			set { VolumeField = value; }
		}
	}

	[XmlRoot("results")]
	public partial class SnapshotGetScheduleResult : ApiResult {
		/// <summary>
		/// Each count is nullable, so an element missing from the reply leaves its property null
		/// rather than zero; test HasValue before using it.
		/// </summary>
		private Nullable<long> DaysField;
		private Nullable<long> HoursField;
		private Nullable<long> MinutesField;
		private Nullable<long> WeeksField;
		/// <summary>
		/// Kept exactly as received; nothing in this class parses the contents of these two
		/// strings.
		/// </summary>
		private string WhichHoursField;
		private string WhichMinutesField;
		[XmlElement("days")]
		public Nullable<long> Days {
			get { return DaysField; }
			set { DaysField = value; }
		}

		[XmlElement("hours")]
		public Nullable<long> Hours {
			get { return HoursField; }
			set { HoursField = value; }
		}

		[XmlElement("minutes")]
		public Nullable<long> Minutes {
			get { return MinutesField; }
			set { MinutesField = value; }
		}

		[XmlElement("weeks")]
		public Nullable<long> Weeks {
			get { return WeeksField; }
			set { WeeksField = value; }
		}

		[XmlElement("which-hours")]
		public string WhichHours {
			get { return WhichHoursField; }
			set { WhichHoursField = value; }
		}

		[XmlElement("which-minutes")]
		public string WhichMinutes {
			get { return WhichMinutesField; }
			set { WhichMinutesField = value; }
		}
	}
}
