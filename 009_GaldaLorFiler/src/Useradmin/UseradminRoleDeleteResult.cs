using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Useradmin
{ 
	[global::System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class UseradminRoleDeleteResult : ApiResult
	{
	}
}
