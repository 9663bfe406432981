/*
 * Reply shape for reallocate-list-info: a results element carrying a global-status string and a
 * reallocate-jobs wrapper whose reallocate-job-info items are read into ReallocateJobInfo objects.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Reallocate
{ 
	[global::System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class ReallocateListInfoResult : ApiResult
	{
		/// <summary>
		/// Kept as raw text; no status values are parsed or checked here.
		/// </summary>
		private string GlobalStatusField;
		private GaldaLor.Filer.Reallocate.ReallocateJobInfo[] ReallocateJobsField;
		
		[global::System.Xml.Serialization.XmlElementAttribute("global-status")]
		public string GlobalStatus
		{
			get { return this.GlobalStatusField; }
			set { this.GlobalStatusField = value; }
		}
		
		[global::System.Xml.Serialization.XmlArrayAttribute("reallocate-jobs")]
		[global::System.Xml.Serialization.XmlArrayItemAttribute("reallocate-job-info")]
		public GaldaLor.Filer.Reallocate.ReallocateJobInfo[] ReallocateJobs
		{
			get { return this.ReallocateJobsField; }
			set { this.ReallocateJobsField = value; }
		}
	}
}
