using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapvault
{
	/// <summary>
	/// Snapshot schedule information for snapvault relationship.
	/// </summary>
	[XmlRoot("snapvault-schedule-info")]
	public partial class SnapvaultScheduleInfo : NaSerializable
	{
		private string DaysOfWeekField;
		private string HoursOfDayField;
	
		/// <summary>
		///   Comma-separated list of day numbers selected for snapvault. Type: int31
		///  <br />
		///  
		/// </summary>		
		[XmlElement("days-of-week")]
		public string DaysOfWeek
		{
			get
			{
				return DaysOfWeekField;
			}
			set
			{
				// Comma-separated text, so "1,3" carries two days. It is not split or validated
				// here.
				DaysOfWeekField = value;
			}
		}		
		/// <summary>
		///   Comma-separated list of hour numbers selected for snapvault. Type: int24
		///  <br />
		///  
		/// </summary>		
		[XmlElement("hours-of-day")]
		public string HoursOfDay
		{
			get
			{
				return HoursOfDayField;
			}
			set
			{
				// Comma-separated text, so "8,20" carries two hours. It is not split or validated
				// here.
				HoursOfDayField = value;
			}
		}
	}
}
