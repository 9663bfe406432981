/*
 * Request written as a snapshot-set-schedule element for one volume. The four counts Weeks, Days,
 * Hours and Minutes each pair with a Specified flag that their setter raises. So only counts
 * assigned through their properties, or flagged by hand, are sent. WhichHours and WhichMinutes are
 * plain strings.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapshot
{
	[global::System.Xml.Serialization.XmlRootAttribute("snapshot-set-schedule")]
	public partial class SnapshotSetSchedule : NaApi <GaldaLor.Filer.Snapshot.SnapshotSetScheduleResult >
	{
		private Nullable<long> DaysField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DaysSpecified;
		private Nullable<long> HoursField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HoursSpecified;
		/// <summary>
		/// Minutes and WhichMinutes are independent fields; nothing here keeps them consistent.
		/// </summary>
		private Nullable<long> MinutesField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinutesSpecified;
		private string VolumeField;
		private Nullable<long> WeeksField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool WeeksSpecified;
		/// <summary>
		/// Sent only when non-null; no flag controls it.
		/// </summary>
		private string WhichHoursField;
		private string WhichMinutesField;
		
		[global::System.Xml.Serialization.XmlElementAttribute("days")]
		public Nullable<long> Days	
		{
			get { return this.DaysField; }
			set { this.DaysField = value; this.DaysSpecified = true; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("hours")]
		public Nullable<long> Hours	
		{
			get { return this.HoursField; }
			// A value set here, null or not, flips HoursSpecified to true. To leave hours out
			// again, set HoursSpecified back to false.
			set { this.HoursField = value; this.HoursSpecified = true; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("minutes")]
		public Nullable<long> Minutes	
		{
			get { return this.MinutesField; }
			set { this.MinutesField = value; this.MinutesSpecified = true; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("volume")]
		public string Volume
		{
			get { return this.VolumeField; }
			set { this.VolumeField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("weeks")]
		public Nullable<long> Weeks	
		{
			get { return this.WeeksField; }
			// Weeks follows the same rule: any assignment marks WeeksSpecified.
			set { this.WeeksField = value; this.WeeksSpecified = true; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("which-hours")]
		public string WhichHours
		{
			get { return this.WhichHoursField; }
			set { this.WhichHoursField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("which-minutes")]
		public string WhichMinutes
		{
			get { return this.WhichMinutesField; }
			set { this.WhichMinutesField = value; }
		}
	}
}
