using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Net
{
	[XmlRoot("results")]
	public partial class NetFailoverGroupAddTargetsResult : GaldaLor.ApiResult
	{
	}
}
