using GaldaLor.Filer.Vserver.Job;

namespace GaldaLor.Filer.Vserver.Job {
	using System = global::System;
	/// <summary>
	/// Construct an instance of this class to use as the results of JobScheduleIntervalGet.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("results")]
	public partial class JobScheduleIntervalGetResult : GaldaLor.ApiResult {
        private Filer.Vserver.Job.JobScheduleIntervalInfo AttributesField;
        /// <summary>
        /// Job schedule interval information<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("attributes")]
        public Filer.Vserver.Job.JobScheduleIntervalInfo Attributes { 
            // Holds the interval for the schedule named in the request. It stays null if the
            // response lacks the attributes element.
            get { return AttributesField; }
            set { AttributesField = value; }
        }
	}
}
