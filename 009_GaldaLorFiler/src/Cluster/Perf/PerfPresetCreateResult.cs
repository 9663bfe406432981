using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Perf
{
	[XmlRoot("results")]
	public partial class PerfPresetCreateResult : GaldaLor.ApiResult
	{
	}
}
