using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Lun
{
	/// <summary>
	/// Resumes a failed LUN copy operation from the point of failure.
	/// 
	/// To preserve LUN copy optimization benefits when you move a LUN to a
	/// destination volume, you must move the LUN using the command that
	/// creates the LUN, and then customize the copy relationships.
	/// 
	/// For more information about LUN copy control, consult the ONTAP
	/// documentation.
	/// </summary>
	[XmlRoot("lun-copy-resume")]
	public partial class LunCopyResume : NaApi<LunCopyResumeResult>
	{
		private string JobUuidField;
		private global::System.Nullable<long> LunIndexField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LunIndexSpecified;
		/// <summary>
		/// Job Universally Unique Identifier (UUID) associated with the LUN
		/// copy operation. You can obtain the Job UUID by using the
		/// lun-copy- status-iter API.
		/// </summary>
		[XmlElement("job-uuid")]
		public string JobUuid
		{
			// Read the UUID from the lun-copy-status-iter output for the failed copy.
			get { return this.JobUuidField;}
			set { this.JobUuidField = value; }
		}
		
		/// <summary>
		/// This is an optional parameter. The parameter lun-index is the
		/// position of LUN in the job. This parameter is not required if
		/// there is only one LUN in the job. It defaults to 0 that is also
		/// the first LUN in a job. The index can be read from output of
		/// lun-copy-status-iter API.
		/// </summary>
		[XmlElement("lun-index")]
		public global::System.Nullable<long> LunIndex
		{
			get { return this.LunIndexField;}
			// Zero-based, so 0 is the first LUN. Any assignment, null included, sets
			// LunIndexSpecified. Leave it unset when the job holds one LUN.
			set { this.LunIndexField = value;
				  this.LunIndexSpecified = true;}
		}
	}
	
	/// <summary>
	/// Result of the "lun-copy-resume" API.
	/// </summary>
	[XmlRoot("results")]
	public class LunCopyResumeResult : ApiResult 
	{
	}
}
