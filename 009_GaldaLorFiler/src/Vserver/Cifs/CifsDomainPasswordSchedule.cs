namespace GaldaLor.Filer.Vserver.Cifs
{
    using global::System.Xml.Serialization;
    using global::System.Xml.Schema;
    /// <summary>
	///A configuration settings of domain account password change schedule for Vservers.
	///</summary>
	[XmlRoot("cifs-domain-password-schedule")]
	public partial class CifsDomainPasswordSchedule : NaSerializable
	{
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsScheduleEnabledSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ScheduleRandomizedMinuteSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ScheduleWeeklyIntervalSpecified;
        
        private bool? IsScheduleEnabledField;
        /// <summary>
        /// A plain int with no Specified flag, so schedule-day-of-week is always serialized. A
        /// schedule whose day was never set goes out as 0, which the 0 to 6 range reads as Sunday.
        /// </summary>
        private int ScheduleDayOfWeekField;
        private int? ScheduleRandomizedMinuteField;
        private string ScheduleTimeOfDayField;
        private int? ScheduleWeeklyIntervalField;
        private string VserverField;
		
		/// <summary>
		///The option specifies whether the domain account password change schedule is enabled or not
		///</summary>
		[XmlElement("is-schedule-enabled")]
		public bool? IsScheduleEnabled
		{
            get { return this.IsScheduleEnabledField; }
            // The setter also sets IsScheduleEnabledSpecified, even for null, so the element is
            // written once assigned and left out otherwise.
            set { this.IsScheduleEnabledField = value; this.IsScheduleEnabledSpecified = true;}
		}
		
		/// <summary>
		///The day of week to change the domain account password. Day of the week can be an integer from 0 to 6 where 0 corresponds to Sunday, 1 corresponds to Monday, 2 corresponds to Tuesday, 3 corresponds to Wednesday, 4 corresponds to Thursday, 5 correspond to Friday and 6 corresponds to Saturday. For example, specifying either 0 or 6 in this parameter will cause the domain account password to be changed on every Sunday or Saturday(depending on schedule-weekly-interval).
		///</summary>
		[XmlElement("schedule-day-of-week")]
		public int ScheduleDayOfWeek
		{
            get { return this.ScheduleDayOfWeekField; }
            set { this.ScheduleDayOfWeekField = value; }
		}
		
		/// <summary>
		///Randomized minutes of the domain account password change scheduled job. Randomized minutes is an integer from 10 to 30. This option would be used to change the domain account password randomly within the specified minutes. For example, if someone specifies this option with 15 minutes, the domain account change would be scheduled randomly between 0 to 15 minutes for the specified schedule day-of-week, time-of-day and weekly-interval.
		///</summary>
		[XmlElement("schedule-randomized-minute")]
		public int? ScheduleRandomizedMinute
		{
            get { return this.ScheduleRandomizedMinuteField; }
            // Assigning sets ScheduleRandomizedMinuteSpecified, so the element is only sent after
            // this is set. Accepted values run from 10 to 30.
            set { this.ScheduleRandomizedMinuteField = value; this.ScheduleRandomizedMinuteSpecified = true;}
		}
		
		/// <summary>
		///The time of day to change the domain account password. Time of day should be specified in the format %ld:%ld:%ld, where the first %ld specifies the hours, the second %ld specifies the minutes and third %ld specifies the seconds that has to be used for the scheduled job. The argument for the third %ld(seconds) is ignored. For example, 00:00:00 would mean that the domain account password for the SVM should change at midnight on the scheduled day. Similarly, 22:00:00 would mean that the domain account password for the SVM should changes at 10.00 PM on the scheduled day.(or) 00:15:00 would mean that the domain account password for the SVM should changes at 12.15 AM on the scheduled day.
		///</summary>
		[XmlElement("schedule-time-of-day")]
		public string ScheduleTimeOfDay
		{
            get { return this.ScheduleTimeOfDayField; }
            // Stored as given, with no format check on this side. The text must follow the
            // hours:minutes:seconds shape, for example 22:00:00.
            set { this.ScheduleTimeOfDayField = value; }
		}
		
		/// <summary>
		///The weekly interval of day of week to change the domain account password. The various intervals are 1,2,3 and 4. Interval of 1 would indicate that the domain account password should change on the specified day of every week. Interval of 2 would indicate that the domain account password would changes on the specified day of every 2nd week. Similarly, interval of 3 would indicate that the the domain account password would change on the specified day of every 3rd week and interval of 4 would mean that the domain account password would change on the specified day of every 4th week.
		///</summary>
		[XmlElement("schedule-weekly-interval")]
		public int? ScheduleWeeklyInterval
		{
            get { return this.ScheduleWeeklyIntervalField; }
            // Accepted values are 1 to 4. With interval 2 and day of week 6, the password change
            // runs every second Saturday. The setter also marks ScheduleWeeklyIntervalSpecified.
            set { this.ScheduleWeeklyIntervalField = value; this.ScheduleWeeklyIntervalSpecified = true;}
		}
		
		/// <summary>
		///SVM name.
		///</summary>
		[XmlElement("vserver")]
		public string Vserver
		{
            get { return this.VserverField; }
            set { this.VserverField = value; }
		}
	}

}
