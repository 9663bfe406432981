using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Priority
{ 
	[global::System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class PrioritySetResult : ApiResult
	{
	}
}
