using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Job
{
	/// <summary>
	/// Gets a cron schedule entry for a cluster.
	/// </summary>
	[XmlRoot("job-schedule-cron-get")]
	public partial class JobScheduleCronGet : NaApi<JobScheduleCronGetResult>
	{
		private JobScheduleCronInfo DesiredAttributesField;
		private string JobScheduleNameField;
		/// <summary>
		/// Cron Schedule Information. 
		/// 
		/// If this field is not specified, the API will return all the
		/// fields.
		/// </summary>
		[XmlElement("desired-attributes")]
		public JobScheduleCronInfo DesiredAttributes
		{
			// Leave this null to return every field. Set only the wanted fields of
			// JobScheduleCronInfo to narrow the reply.
			get { return this.DesiredAttributesField;}
			set { this.DesiredAttributesField = value; }
		}
		
		/// <summary>
		/// Job Schedule Name
		/// </summary>
		[XmlElement("job-schedule-name")]
		public string JobScheduleName
		{
			// Selects the one schedule to fetch; this call returns a single entry, not a list.
			get { return this.JobScheduleNameField;}
			set { this.JobScheduleNameField = value; }
		}
	}
	
	/// <summary>
	/// Result of the "job-schedule-cron-get" API.
	/// </summary>
	[XmlRoot("results")]
	public partial class JobScheduleCronGetResult : ApiResult 
	{
		private JobScheduleCronInfo AttributesField;
		/// <summary>
		/// Cron schedule attributes.
		/// </summary>
		[XmlElement("attributes")]
		public JobScheduleCronInfo Attributes
		{
			get { return this.AttributesField;}
			set { this.AttributesField = value; }
		}
	}
}
