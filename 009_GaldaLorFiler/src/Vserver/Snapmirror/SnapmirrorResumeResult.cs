/*
 * Reply for snapmirror-resume: a results element whose single result-operation-id child is kept as
 * a string. The string is null when that element is absent.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Vserver.Snapmirror;

namespace GaldaLor.Filer.Vserver.Snapmirror
{
	/// <remarks/>
	[XmlRoot("results")]
	public partial class SnapmirrorResumeResult : ApiResult
	{
		private string ResultOperationIdField;

		/// <remarks/>
		[XmlElement("result-operation-id")]
		public string ResultOperationId
		{
			get
			{
				return this.ResultOperationIdField;
			}
			set
			{
			    this.ResultOperationIdField = value;
			}
		}
	}
}
