using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snaplock
{ 
	[global::System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class SnaplockSetSystemComplianceClockResult : ApiResult
	{
	}
}
