/*
 * Request for job-private-resume carrying a decimal job id and a job node string. Its result class
 * declares no members, so only what ApiResult supplies is read back.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Job
{
	[XmlRoot("job-private-resume")]
	public partial class JobPrivateResume : NaApi<JobPrivateResumeResult>
	{
		private decimal? JobIdField;
		private string JobNodeField;
		[XmlElement("job-id")]
		public decimal? JobId
		{
			get { return JobIdField; }
			set { JobIdField = value; }
		}

		[XmlElement("job-node")]
		public string JobNode
		{
			get { return JobNodeField; }
			set { JobNodeField = value; }
		}
	}

	[XmlRoot("results")]
	public class JobPrivateResumeResult : ApiResult
	{
	}
}
