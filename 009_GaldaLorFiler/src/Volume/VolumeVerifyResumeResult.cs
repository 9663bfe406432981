using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Volume
{ 
	[global::System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class VolumeVerifyResumeResult : ApiResult
	{
	}
}
