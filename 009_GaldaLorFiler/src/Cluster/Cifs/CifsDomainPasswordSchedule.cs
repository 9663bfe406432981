using GaldaLor.Filer.Cluster.Cifs;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Cifs {
    /// <summary>
    /// Cifs Domain Password Schedule.
    /// </summary>
    [XmlRoot("cifs-domain-password-schedule")]
    public partial class CifsDomainPasswordSchedule : NaSerializable {
        private bool? IsScheduleEnabledField;
        private int ScheduleDayOfWeekField;
        private int? ScheduleRandomizedMinuteField;
        private string ScheduleTimeOfDayField;
        private int? ScheduleWeeklyIntervalField;
        private string VserverField;


        /// <summary>
        /// Element is-schedule-enabled (bool) [num level:2] isScheduleEnabled
        /// </summary>
        [XmlElement("is-schedule-enabled")]
        public bool? IsScheduleEnabled { 
            get { return this.IsScheduleEnabledField;}
            set { 
				// Assigning null still sets the specified flag below, and the setter never clears
				// it, so null after a value leaves the flag true.
				this.IsScheduleEnabledField = value;
				this.IsScheduleEnabledSpecified = true;
			}
        }
		bool IsScheduleEnabledSpecified;


        /// <summary>
        /// Element schedule-day-of-week (int) [num level:2] scheduleDayOfWeek
        /// </summary>
        [XmlElement("schedule-day-of-week")]
        public int ScheduleDayOfWeek { 
            // Plain int with no specified flag: it cannot express "absent" and reads 0 until
            // assigned.
            get { return this.ScheduleDayOfWeekField;}
            set { 
				this.ScheduleDayOfWeekField = value;
			}
        }


        /// <summary>
        /// Element schedule-randomized-minute (int) [num level:2] scheduleRandomizedMinute
        /// </summary>
        [XmlElement("schedule-randomized-minute")]
        public int? ScheduleRandomizedMinute { 
            get { return this.ScheduleRandomizedMinuteField;}
            set { 
				this.ScheduleRandomizedMinuteField = value;
				this.ScheduleRandomizedMinuteSpecified = true;
			}
        }
		bool ScheduleRandomizedMinuteSpecified;


        /// <summary>
        /// Element schedule-time-of-day (string) [num level:2] scheduleTimeOfDay
        /// </summary>
        [XmlElement("schedule-time-of-day")]
        public string ScheduleTimeOfDay { 
            // A null string is left out of the XML by XmlSerializer rather than written as an
            // empty element.
            get { return this.ScheduleTimeOfDayField;}
            set { 
				this.ScheduleTimeOfDayField = value;
			}
        }


        /// <summary>
        /// Element schedule-weekly-interval (int) [num level:2] scheduleWeeklyInterval
        /// </summary>
        [XmlElement("schedule-weekly-interval")]
        public int? ScheduleWeeklyInterval { 
            get { return this.ScheduleWeeklyIntervalField;}
            set { 
				// Any assignment, null or zero included, sets the flag.
				this.ScheduleWeeklyIntervalField = value;
				this.ScheduleWeeklyIntervalSpecified = true;
			}
        }
		bool ScheduleWeeklyIntervalSpecified;


        /// <summary>
        /// Element vserver (string) [num level:2] vserver
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver { 
            get { return this.VserverField;}
            set { 
				this.VserverField = value;
			}
        }
    }
}
