using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Reallocate
{ 
	[global::System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class ReallocateQuiesceResult : ApiResult
	{
	}
}
