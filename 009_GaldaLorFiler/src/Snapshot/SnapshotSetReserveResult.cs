using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapshot
{ 
	[global::System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class SnapshotSetReserveResult : ApiResult
	{
	}
}
