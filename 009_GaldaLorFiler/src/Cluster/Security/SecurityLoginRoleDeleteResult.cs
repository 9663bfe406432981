using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Security
{
	[XmlRoot("results")]
	public partial class SecurityLoginRoleDeleteResult : GaldaLor.ApiResult
	{
	}
}
