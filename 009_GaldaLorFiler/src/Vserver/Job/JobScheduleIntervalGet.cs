using GaldaLor.Filer.Vserver.Job;

namespace GaldaLor.Filer.Vserver.Job {
	using System = global::System;

	/// <summary>
	/// Class to use for calling JobScheduleIntervalGet.
	/// This API returns the schedule interval of the given job schedule name. 
	/// </summary>
	[System.Xml.Serialization.XmlRoot("job-schedule-interval-get")]
	public partial class JobScheduleIntervalGet : GaldaLor.NaApi<JobScheduleIntervalGetResult> {
        private Filer.Vserver.Job.JobScheduleIntervalInfo DesiredAttributesField;
        private string JobScheduleNameField;
        /// <summary>
        /// 
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("desired-attributes")]
        public Filer.Vserver.Job.JobScheduleIntervalInfo DesiredAttributes { 
            // A template whose populated fields select which interval fields are returned. A null
            // value omits the element.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }


        /// <summary>
        /// Indicates the name of the job-schedule whose interval has to be returned<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("job-schedule-name")]
        public string JobScheduleName { 
            // Required. It names the job schedule whose interval is returned.
            get { return JobScheduleNameField; }
            set { JobScheduleNameField = value; }
        }

	}
}
